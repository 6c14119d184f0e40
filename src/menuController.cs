/*
 * Runs the main menu. It seeds first-launch preferences, shows the stored Sound, Steering and Tilt
 * settings on toggles and writes them back when they change. Buttons switch between the main,
 * settings and hint panels and freeze the Player object's animation while settings or hint are
 * shown. Play opens the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class menuController : MonoBehaviour 
{
	public Image[] Logo;
	public Toggle btnSound;
	public Toggle btnSteering;
	public Toggle btnTilt;
	public GameObject MainMenu;
	public GameObject SettingPanel;
	public GameObject mainCamera;
	public AudioClip btnClickSound;
	public AudioClip MainMenuBg;
	public GameObject hint;
	public Animator mainMenuAnim;
	public TextTyper TT;
	public TextTyper HT;
	public bool isback;

	void Awake()
	{
		// A missing key reads 0, so this block runs only on the first launch, storing steering on,
		// sound on and sensitivity 0.5.
		if (PlayerPrefs.GetInt ("Game Start First") == 0) 
		{
			PlayerPrefs.SetInt ("Steering", 1);
			PlayerPrefs.SetInt ("Game Start First", 1);
			PlayerPrefs.SetFloat ("Sensitivity", 0.5f);
			PlayerPrefs.SetInt ("Sound", 1);
			mainMenuAnim = GameObject.FindWithTag ("Player").GetComponent<Animator> ();
		}
	
	}

	void Start()
	{
		isback = false;
		// Stored values are mirrored onto the toggles, and a value other than 0 or 1 leaves a
		// toggle as set in the scene. Tilt gets no first-launch default, so it reads 0 and starts
		// off.
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			btnSound.isOn = true;
		} 
		else if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			btnSound.isOn = false;
		}

		if (PlayerPrefs.GetInt ("Steering") == 1) 
		{
			btnSteering.isOn = true;
		} 
		else if (PlayerPrefs.GetInt ("Steering") == 0) 
		{
			btnSteering.isOn = false;
		}

		if (PlayerPrefs.GetInt ("Tilt") == 1) 
		{
			btnTilt.isOn = true;
		}
		else if (PlayerPrefs.GetInt ("Tilt") == 0) 
		{
			btnTilt.isOn = false;
		}
	}

	void Update()
	{
		// Escape quits while isback is false, and this class only ever sets isback false, in
		// Start.
		if(Input.GetKey (KeyCode.Escape))
		{
			if(!isback)
			{
				Application.Quit ();
			}
		}
	}
	
	public void buttonClick()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			gameObject.GetComponent<AudioSource>().clip = btnClickSound;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
	
	public void Play()
	{
		buttonClick ();
		Application.LoadLevel ("LevelSelection");
	}
	
	public void Rate()
	{
		buttonClick ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=com.examplegames.oil.spill.cleaning.ship");
	}

	public void More()
	{
		buttonClick ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleGames&hl=en");
	}
	
	public void Setting()
	{
		SettingPanel.SetActive (true);
		MainMenu.SetActive (false);
		// Freezes the Player's animation while settings are open; Ok sets its speed back to 1.
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().speed = 0;
		buttonClick ();
	}
	
	public void Ok()
	{
		buttonClick();
		SettingPanel.SetActive(false);
		MainMenu.SetActive (true);
		TT.SetObjectiveText ();
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().speed = 1;
	}

	public void ToggleSound()
	{
		// The WaterProDaytime, Player and BGS sources are started or stopped here, so the new
		// Sound setting is heard at once.
		if (btnSound.isOn) 
		{
			PlayerPrefs.SetInt ("Sound", 1);
			GameObject.Find ("WaterProDaytime").GetComponent<AudioSource> ().Play ();
			GameObject.FindWithTag ("Player").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("BGS").GetComponent<AudioSource> ().Play ();
			buttonClick ();
		}
		else 
		{
			PlayerPrefs.SetInt ("Sound", 0);
			GameObject.Find ("WaterProDaytime").GetComponent<AudioSource> ().Stop ();
			GameObject.FindWithTag ("Player").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("BGS").GetComponent<AudioSource> ().Stop ();
		}
	}

	public void ToggleSteering()
	{
		// Keeps steering and tilt opposite, so turning steering on turns tilt off and the reverse.
		// Only the Steering key is written here, and ToggleTilt writes the Tilt key.
		if( btnSteering.isOn )
		{
			btnTilt.isOn = false;
			PlayerPrefs.SetInt ("Steering", 1);
		}
		else if (!btnSteering.isOn ) 
		{
			PlayerPrefs.SetInt ("Steering", 0);
			btnTilt.isOn = true;
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			buttonClick ();
		}
	}

	public void ToggleTilt()
	{
		// Mirrors ToggleSteering but writes only the Tilt key.
		if (btnTilt.isOn) 
		{
			btnSteering.isOn = false;
			PlayerPrefs.SetInt ("Tilt", 1);
		}
		else if (!btnTilt.isOn ) 
		{
			PlayerPrefs.SetInt ("Tilt", 0);
			btnSteering.isOn = true;
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			buttonClick ();
		}
	}

	public void HintObj()
	{
		hint.SetActive (true);
		MainMenu.SetActive (false);
		buttonClick ();
		HT.SetObjectiveText ();
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().speed = 0;
		// Pauses rather than stops the Player audio. HintObjClz restarts it with Play only when
		// Sound is 1.
		GameObject.FindWithTag ("Player").GetComponent<AudioSource> ().Pause ();
	}

	public void HintObjClz()
	{
		hint.SetActive (false);
		MainMenu.SetActive (true);
		buttonClick ();
		TT.SetObjectiveText ();
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().speed = 1;
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			GameObject.FindWithTag ("Player").GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			GameObject.FindWithTag ("Player").GetComponent<AudioSource> ().Stop ();
		}
	}
}
