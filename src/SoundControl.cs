using UnityEngine;

public class SoundControl : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {

    }
	void Start () {

        // Plays only when Sound is 1. Any other value, including an unset key, stops the source.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            gameObject.GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().Play();
        }
        else
        {
            gameObject.GetComponent<AudioSource>().Stop();
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
