using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the Player's boat and holds the oil gauge that each OilCounter of the level fills.
/// </summary>
public class oilCleaner : MonoBehaviour {

	public Slider OilCarrey;
}
