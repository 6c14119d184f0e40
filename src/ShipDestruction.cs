/*
 * Holds a reference to a Slider; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipDestruction : MonoBehaviour 
{
	public Slider destructionSlider;

	void Start () {
	
	}

	void Update () {
	
	}
}
