/*
 * Uses the saved level number to pick which of ten inspector arrays becomes Points. Update does
 * nothing, so the choice is made only once, at Start.
 */
using UnityEngine;

public class PlayerAI : MonoBehaviour {
    /// <summary>
    /// Keeps its inspector value when the level number is 0 or above 10, because no branch matches.
    /// </summary>
    public GameObject[] Points;
    public GameObject[] LevelOne;
    public GameObject[] Level2;
    public GameObject[] Level3;
    public GameObject[] Level4;
    public GameObject[] Level5;
    public GameObject[] Level6;
    public GameObject[] Level7;
    public GameObject[] Level8;
    public GameObject[] Level9;
    public GameObject[] Level10;
    Transform Arrow;
    Transform targetobj;
    public float moveSpeed = 3;
    public int rotationSpeed = 3;
    public float range = 10.0f;
    public float range2 = 10.0f;
    public float stop;
    public float distance;
    int index;
    public GameObject currentPoint;
	// Use this for initialization
	void Start () {
        LevelSettings();
	}
	
	void Update () 
    {
        }

    void LevelSettings()
    {
        // Each saved number n maps to the array named for n. Level 0, which gameManager treats as
        // the first level, matches no branch.
        if (PlayerPrefs.GetInt("Level Number") == 1)
        {Points = LevelOne;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 2)
        {
            Points = Level2;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 3)
        {
            Points = Level3;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 4)
        {
            Points = Level4;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 5)
        {
            Points = Level5;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 6)
        {
            Points = Level6;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 7)
        {
            Points = Level7;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 8)
        {
            Points = Level8;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 9)
        {
            Points = Level9;
        }
        else if (PlayerPrefs.GetInt("Level Number") == 10)
        {
            Points = Level10;
        }
    }


}
