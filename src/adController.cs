using UnityEngine;
using ChartboostSDK;

public class adController : MonoBehaviour {

	public GoogleMobileAdsDemoScript adscontroller;

	// Use this for initialization
	void Awake () {
	}

	void Start () {
		Chartboost.showInterstitial (CBLocation.HomeScreen);
		// Needs the Inspector link set; if empty this throws after the interstitial call.
		adscontroller.RequestBanner();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
