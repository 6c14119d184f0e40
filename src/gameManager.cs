/*
 * Runs one level of play. Start takes the level's countdown time and level object from saved
 * prefs, then either shows a typed briefing on the first run or starts play at once. Each frame,
 * Update checks the oil slider and the timer: a full slider starts the completion coroutine and
 * may unlock the next level, and the timer reaching zero starts the failure coroutine. Both
 * coroutines show a dialog, switch music, show an ad and freeze time. Play is the button path that
 * leaves the briefing and starts the timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.Impl;

public class gameManager : MonoBehaviour {

    public Text gamePlayTime;
    public Text reason;
    public Text speed;
	public float gameTime;
	public float miliseconds;
	public float seconds,minutes;
	public bool stopTimer=false;
	public bool TimeStart;
	public bool gameOver;
	public bool missionCompleted;
    public GameObject FollowCam;
    public GameObject MainCam;

    public GameObject hud;
	public GameObject HintText;
    public GameObject topBar;
    public GameObject BoatControl;
    public GameObject boatControls;
    public GameObject Steering;
    public GameObject player;
	public AudioClip btnClickSound;

    public menuManager dialogManager;
    public oilCleaner oilclean;

    /// <summary>
    /// Static, so it is shared by all instances and survives scene reloads; Start resets it to
    /// false.
    /// </summary>
    public static bool isgamePause=false;

    public GameObject[] Levels;

    public bool ShowText;
    public TextTyper TT;

	// Use this for initialization
    void Start()
    {
        gameOver = false;
        missionCompleted = false;
        isgamePause = false;
        TimeStart = false;
        // Time.timeScale may still be 0 from a level that the coroutines froze, so it is reset
        // here.
        Time.timeScale = 1;

        stopTimer = false;

		if (PlayerPrefs.GetInt ("First Time") == 0) {

			ShowText = true;
			PlayerPrefs.SetInt ("First Time", 1);
		} else
			ShowText = false;
		
		// The key was just set to 1, so this is also true on a first run; the ShowText branch
		// below then undoes this setup.
		if (PlayerPrefs.GetInt ("First Time") == 1) {

			HintText.SetActive (false);
			player.SetActive (true);
			Steering.SetActive (true);
			BoatControl.SetActive (true);
			topBar.SetActive (true);
			TimeStart = true;
		}


        Debug.Log("level num" + PlayerPrefs.GetInt("Level Number"));
		SettingsOfLevels ();
        // Indexed directly by level number, so the number must be within Levels' length; a missing
        // key gives level 0.
        Levels[PlayerPrefs.GetInt("Level Number",0)].SetActive(true);
        
        if (PlayerPrefs.GetInt("Sound") == 1)
       {
           gameObject.AddComponent<AudioSource>();
       }



        if (ShowText)
        {
            HintText.SetActive(true);
            TT.SetObjectiveText();
            player.SetActive(false);
            Steering.SetActive(false);
            BoatControl.SetActive(false);
            topBar.SetActive(false);
            TimeStart = false;
            GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Stop();
        }
        else
        {
            HintText.SetActive(false);
            GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Play();

        }

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }
	
	// Update is called once per frame
	void Update() 
    {
		
        // The missionCompleted guard keeps the coroutine from starting again on later frames.
        if (oilclean.OilCarrey.value == oilclean.OilCarrey.maxValue && !missionCompleted)
        {
			StartCoroutine(MissionCompleted());
			missionCompleted=true;
			Debug.Log("Mission Completed");

            // Unlocks the next level only when this level is the latest unlocked one; e.g. Level
            // Number 2 with Level Completed 3 gives 4, while replaying level 1 with 3 leaves it at
            // 3.
            if (PlayerPrefs.GetInt("Level Number") < PlayerPrefs.GetInt("Level Completed") && PlayerPrefs.GetInt("Level Completed") - PlayerPrefs.GetInt("Level Number") == 1)
            {
                PlayerPrefs.SetInt("Level Completed", PlayerPrefs.GetInt("Level Completed") + 1);
            }

			missionCompleted=true;
			
		}

		if(!gameOver &&  !isgamePause && TimeStart)
		{
            gameTime = gameTime - Time.deltaTime;
			// E.g. gameTime 125.4 gives minutes 2 and seconds 5. The third field does not come
			// from gameTime; it cycles from 0 to 99 with elapsed frame time.
			minutes = Mathf.Floor (gameTime / 60);
			seconds=Mathf.Floor(gameTime-minutes*60);
			miliseconds+=Time.deltaTime*100;
			if(miliseconds>99)
			{
				miliseconds=0;
			}
            gamePlayTime.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, miliseconds);
		}


		// gameOver makes this run only once, and TimeStart keeps the briefing screen from timing
		// out.
		if(gameTime<=0&& !gameOver && TimeStart)
		{
            gamePlayTime.text = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);
			gameOver=true;
			reason.text="Time Up";
			
			StartCoroutine(MissionFailed());

        }

	}

	/// <summary>
	/// The ad and sound start at once; the 1.05 s wait uses scaled time, which is still running,
	/// before the game is frozen.
	/// </summary>
	IEnumerator MissionFailed()
	{
        dialogManager.LoadDialogBox(2);
        GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Stop();
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("Game Over").GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("Game Over").GetComponent<AudioSource>().Stop();
        }
        Advertisement.Show();
        yield return new WaitForSeconds(1.05f);
        Time.timeScale = 0;
	}

	IEnumerator MissionCompleted()
	{
        yield return new WaitForSeconds(0f);
        dialogManager.LoadDialogBox(1);
        GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(1f);
        // The sound and ad calls after this still run, since only the wait above depends on scaled
        // time.
        Time.timeScale = 0;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("Level Completed").GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("Level Completed").GetComponent<AudioSource>().Stop();
        }
        Advertisement.Show();
		
    }

    /// <summary>
    /// Sets the countdown in seconds for levels 0 to 9; other numbers keep gameTime's inspector
    /// value. The label shows raw seconds until Update formats it.
    /// </summary>
    void SettingsOfLevels()
    {
        switch (PlayerPrefs.GetInt("Level Number",0))
        {
            case 0: gameTime = 150;
                break;
            case 1: gameTime = 180;
                break;
            case 2: gameTime = 210;
                break;
            case 3: gameTime = 300;
                break;
            case 4: gameTime = 300;
                break;
            case 5: gameTime = 300;
                break;
            case 6: gameTime = 360;
                break;
            case 7: gameTime = 360;
                break;
            case 8: gameTime = 390;
                break;
            case 9: gameTime = 360;
                break;
        }
        gamePlayTime.text = gameTime.ToString();
    }

    public void buttonClick()
    {
        // Relies on the AudioSource that Start adds when sound is on.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().clip = btnClickSound;
            GetComponent<AudioSource>().Play();
        }
    }

    public void Play()
    {
		 buttonClick();

        TimeStart = true;
        ShowText = true;
        HintText.SetActive(false);
        hud.SetActive(true);
        player.SetActive(true);
        Steering.SetActive(true);
        BoatControl.SetActive(true);
        topBar.SetActive(true);
        GameObject.Find("GamePlayBG").GetComponent<AudioSource>().enabled = true;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("GamePlayBG").GetComponent<AudioSource>().Stop();
        }
    }
    void OnApplicationQuit()
    {
        ShowText = true;
    }


}
