using UnityEngine;

public class boatUnloaded : MonoBehaviour {

	/// <summary>
	/// Public so Unity serializes it and lets it be linked in the Inspector.
	/// </summary>
	public BoatController boatcontroller;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
