/*
 * Handles the in-game pause dialog and the buttons that leave or restart a level. Escape or Pause
 * open dialog 0 through dialogManager and set gameManager.isgamePause, and Resume undoes both and
 * restores Time.timeScale. Retry, Menu and Next load other scenes, and Next first advances the
 * stored Level Number. Clicks sound only when the Sound preference is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class gameplayUIController : MonoBehaviour 
{
	public menuManager dialogManager;
	public AudioClip btnClickSound;
	/// <summary>
	/// Latched by Escape so that holding the key, which GetKey reports every frame, pauses only
	/// once; Resume clears it.
	/// </summary>
	private bool isPause;

	void Start()
	{
		isPause = false;
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
	}

	void Update()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			if (!isPause) 
			{
				dialogManager.LoadDialogBox (0);
				gameManager.isgamePause = true;
				Time.timeScale = 0;
				isPause = true;
			}
		}
	}

	public void Next()
	{
		buttonClick ();
		// With Level Number 3 stored, this writes 4 before the Loading scene opens.
		PlayerPrefs.SetInt ("Level Number",PlayerPrefs.GetInt("Level Number") + 1);
		Application.LoadLevel ("Loading");
	}
	
	public void Retry()
	{
		buttonClick ();
		// timeScale is global and survives scene loads, so it is reset to 1 before leaving a
		// paused game.
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}

	public void Resume()
	{
		buttonClick ();
		// This stops a pending gamePause, so resuming within its 1.5 second wait skips the freeze
		// and the ad.
		StopAllCoroutines ();
		Time.timeScale = 1;
		gameManager.isgamePause = false;
		isPause = false;
		dialogManager.UnLoadDialogBox (0);
	}

	public void Menu()
	{
		buttonClick ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void Pause()
	{
		buttonClick ();
		gameManager.isgamePause = true;
		StartCoroutine(gamePause ());
		Debug.Log ("ads");
	}

	IEnumerator gamePause()
	{
		buttonClick ();
		dialogManager.LoadDialogBox (0);
		GameObject.Find ("GamePlayBG").GetComponent<AudioSource> ().Stop ();
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			GameObject.Find ("Game Pause").GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			GameObject.Find ("Game Pause").GetComponent<AudioSource> ().Stop ();
		}
		yield return new WaitForSeconds(1.5f);
		Time.timeScale = 0;
		
		if(Heyzap.HZVideoAd.IsAvailable())
		{
			Heyzap.HZVideoAd.Show();
		} else
		{
			Heyzap.HZInterstitialAd.Show();
		}
	}

	public void buttonClick()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			gameObject.GetComponent<AudioSource>().Play();
		} 
		else
			gameObject.GetComponent<AudioSource>().Stop();
	}
}
