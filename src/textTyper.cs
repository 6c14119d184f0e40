/*
 * Types a message into this object's Text one character at a time, playing a typing clip per
 * character when sound is on. The message is either the Text's existing content or the scripted
 * objective set by SetObjectiveText, which starts the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour {

    public float letterPause;
    string message;
    string objective_text= string.Empty;


    Text textComp;

    public bool scriptedText;
    public bool AssignedText;

    public AudioClip typingSound;
    void Start()
    {
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			// Adds the AudioSource that TypeText later reuses; if Sound is neither 0 nor 1, none
			// is added.
			gameObject.AddComponent<AudioSource>().Play();
		}

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			gameObject.AddComponent<AudioSource>().Stop();
		}
    }

    IEnumerator TypeText()
    {
        textComp = GetComponent<Text>();
        if (AssignedText)
        {
            message = textComp.text;
        }
        else
        {
            message = objective_text;
        }

        textComp.text = string.Empty;

        // Each character waits letterPause seconds of scaled time, so e.g. 300 characters at 0.05
        // take 15 s.
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;

            if (PlayerPrefs.GetInt("Sound")==1)
            {gameObject.GetComponent<AudioSource>().clip = typingSound;
                GetComponent<AudioSource>().Play();
            }
            if (PlayerPrefs.GetInt("Sound")==0)
            {
                gameObject.GetComponent<AudioSource>().clip = typingSound;
                GetComponent<AudioSource>().Stop();
            }

            yield return new WaitForSeconds(letterPause);
        }
    }

    public void SetObjectiveText()
    {
        // When both scriptedText and AssignedText are false, the message is empty and nothing is
        // typed.
        if (scriptedText)
        {
            objective_text = "An oil tanker ship struck to rocks due to \n negligence of Captain and drowned in the open\n deep sea. Crude oil was spilled over the sea surface.\n The sea has been polluted with crude oil which\n endangers the sea life of animal.\n An urgent rescue mission\n ‘Clean Sea Surface’ \nwas given to you, so hurry-up to prove your experties,\n Good Luck!.";
        }

        StartCoroutine(TypeText());

    }
}
