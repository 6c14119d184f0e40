/*
 * Shows or hides one dialog from MenuList by index. While a dialog is open it hides the HUD and
 * disables the audio source on the object named Player, when that object exists.
 */
using UnityEngine;

public class menuManager : MonoBehaviour 
{
	public GameObject [] MenuList;
	public GameObject Hud;
	
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update () 
	{

	}

	public void LoadDialogBox( int index )
	{

		Hud.SetActive (false);
		if (GameObject.Find ("Player"))
		{
			GameObject.Find("Player").GetComponent<AudioSource>().enabled = false;
		}
		MenuList [ index ].SetActiveRecursively ( true ) ; 
	}
	
	public void UnLoadDialogBox( int index )
	{
		if (GameObject.Find ("Player")) 
		{
			GameObject.Find ("Player").GetComponent<AudioSource>().enabled =true;
		}
		Hud.SetActive (true);
		MenuList [ index ].SetActiveRecursively ( false )  ;
	}
}
