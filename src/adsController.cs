/*
 * Forwards banner and interstitial requests, and the interstitial display, to the
 * GoogleMobileAdsDemoScript on the object named Admob, which is looked up by name on every call.
 */
using UnityEngine;

public class adsController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void requestBanner()
	{
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestBanner ();
	}
	public void requestInterstitial()
	{
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
	}
	public void showInterstitial()
	{
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}
}
