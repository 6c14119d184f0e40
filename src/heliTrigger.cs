/*
 * Runs a timed helicopter sequence once, when a collider tagged FollowCivilian first enters this
 * trigger. The coroutine plays the camp clip. After 17 seconds it swaps from the first animated
 * camera to the second, then plays two helicopter clips and finally enables the Animator on the
 * object tagged Chopper.
 */
using UnityEngine;
using System.Collections;

public class heliTrigger : MonoBehaviour
{
	public AudioClip campSound;
	public AudioClip heliSound;
	public AudioClip heliFlyingSound;
	public GameObject animCam1;
	public GameObject animCam2;
	private bool sequenceStarted;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	IEnumerator playSounds()
	{

		// The whole sequence, including the camera swap and the chopper, runs only when Sound is
		// 1.
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = campSound;
			GetComponent<AudioSource>().Play ();

			yield return new WaitForSeconds (17);
			animCam1.SetActive (false);
			animCam2.SetActive (true);
			
			yield return new WaitForSeconds (2);
			GetComponent<AudioSource>().clip = heliSound;
			GetComponent<AudioSource>().Play ();

			yield return new WaitForSeconds (0.5f);
			GetComponent<AudioSource>().clip = heliFlyingSound;
			GetComponent<AudioSource>().Play ();

			yield return new WaitForSeconds (5);
			GameObject.FindWithTag ("Chopper").GetComponent<Animator> ().enabled = true;
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		// The first collider tagged FollowCivilian starts the sequence; it runs once.
		if (other.tag == "FollowCivilian" && !sequenceStarted) 
		{
			sequenceStarted = true;
			StartCoroutine( playSounds());
		}
	}
}
