/*
 * Drives the level selection screen through two panels: Selection_Panel[0] for choosing a scene
 * and Selection_Panel[1] for choosing a level. Choices are stored in PlayerPrefs as Scene Number
 * and Level Number before the Loading scene opens, and level buttons are enabled from the stored
 * Level Completed count.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelManager : MonoBehaviour 
{
	public Button [] levelButton;
	public AudioClip btnClickSound;
	public GameObject[] Selection_Panel;
	private bool isback;
	
	void Awake()
	{
		// GetInt returns 0 for a missing key, so a first visit defaults to level 1 and to Level
		// Completed 2.
		if ((PlayerPrefs.GetInt ("Level Number")) == 0) 
		{
			PlayerPrefs.SetInt ("Level Number", 1);
		}
		if ((PlayerPrefs.GetInt ("Level Completed")) == 0) 
		{
			PlayerPrefs.SetInt ("Level Completed", 2);
		}
		Selection_Panel [0].SetActive (true);
		Selection_Panel [1].SetActive (false);
		PlayerPrefs.SetInt ("0_LevelLock_0", 1);
	}

	void Start()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			gameObject.AddComponent<AudioSource>();
		}
		LevelsUnlocking ();

	}

	void Update()
	{
		if(Input.GetKey (KeyCode.Escape))
		{
			if(!isback)
			{
				Application.LoadLevel("MainMenu");
				isback = true;
			}
		}
	}

	public void levelSetting(int levelNum)
	{
		buttonClick ();
		PlayerPrefs.SetInt("Level Number",levelNum);
		Application.LoadLevel ("Loading");
	}

	public void SceneSetting(int sceneNum)
	{
		buttonClick ();
		PlayerPrefs.SetInt("Scene Number",sceneNum);
		Selection_Panel [1].SetActive(true);
		Selection_Panel [0].SetActive (false);
	}

	void LevelsUnlocking()
	{
		// Enables the first (Level Completed minus one) buttons: a value of 2 enables only button
		// 0, and a value of 5 enables buttons 0 to 3.
		for (int i = 0; i < ((PlayerPrefs.GetInt ("Level Completed")) - 1); i++) 
		{
			levelButton [i].interactable = true; 
		}
	}

	public void buttonClick()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			GetComponent<AudioSource>().clip = btnClickSound;
			GetComponent<AudioSource>().Play();
		}
	}

	public void BackToSceneSelection()
	{
		buttonClick();
		Selection_Panel [0].SetActive (true);
		Selection_Panel [1].SetActive (false);
	}

	public void BackToMainMenu ()
	{
		buttonClick();
		Application.LoadLevel ("MainMenu");
	}

	public void Next ()
	{
		buttonClick();
		Selection_Panel [1].SetActive (true);
		Selection_Panel [0].SetActive (false);
	}
}
