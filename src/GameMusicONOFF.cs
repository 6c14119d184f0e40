/*
 * On first launch this turns the saved sound setting on, then starts or stops this object's audio
 * source to match it.
 */
using UnityEngine;

public class GameMusicONOFF : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        // The flag reads 0 until it is stored, so sound is forced on only once and later changes
        // to the Sound key are kept.
        if (PlayerPrefs.GetInt("Sound Start First") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Sound Start First", 1);
        }
    }

	void Start () {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().enabled = true;
            MusicOn();
        }

        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            MusicOff();
        }
	}

    void MusicOn()
    {
        GetComponent<AudioSource>().Play();
    }
    void MusicOff()
    {
        GetComponent<AudioSource>().Stop();

    }
}
