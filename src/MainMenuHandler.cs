/*
 * Decides from a saved flag whether the menu is being shown for the first time. On later visits it
 * moves the player to a fixed spot, shows the oil object and switches sound. In both cases it
 * enables or disables two components on the Player-tagged object.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour {
    public bool firstTimeMenu;
    public transformPlaye t1;
    public trans t2;
	public GameObject player;
	public GameObject oil;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("First Time Menu") == 0)
        {
            firstTimeMenu = true;
            PlayerPrefs.SetInt("First Time Menu", 1);
        }
        else
        {
            firstTimeMenu = false;
			player.transform.position= new Vector3(322f,-5f,-191f);
			oil.SetActive (true);
			player.GetComponent<AudioSource> ().Stop ();
			if (PlayerPrefs.GetInt ("Sound")==1) {
				GameObject.Find ("BGS").GetComponent<AudioSource> ().Play ();
			}
			Debug.Log ("oil");
        }
        if (firstTimeMenu)
        {
            // These act on the object found by tag, not on the t1 and t2 fields.
            GameObject.FindWithTag("Player").GetComponent<transformPlaye>().enabled = true;
            GameObject.FindWithTag("Player").GetComponent<trans>().enabled = true;
        }
        else
        {
            GameObject.FindWithTag("Player").GetComponent<transformPlaye>().enabled = false;
            GameObject.FindWithTag("Player").GetComponent<trans>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnApplicationQuit()
    {
        firstTimeMenu = true;
    }


}
