/*
 * Enables this object's Animator seven seconds of scaled time after Start, delaying its animation.
 */
using UnityEngine;
using System.Collections;

public class Snowhilldestroy : MonoBehaviour 
{
	void Start () 
	{
		StartCoroutine (SnowHill ());
	}

	void Update () 
	{
	
	}

	IEnumerator SnowHill()
	{
		yield return new WaitForSeconds (7);
		gameObject.GetComponent<Animator> ().enabled = true;
	}
}
