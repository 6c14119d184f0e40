/*
 * Sets the slider's range from the saved level number. When a Player-tagged collider enters this
 * trigger, it adds one unit to the slider and hides a marker object.
 */
using UnityEngine;
using UnityEngine.UI;

public class OilCounter : MonoBehaviour {

    public Slider OilCarrey;
	public oilCleaner oilcleaner;
	public GameObject oilCountCube;
    // Use this for initialization
    void Start ()
    {
        SetLevelValuesForSlider();
	}
 
    // Update is called once per frame
    void Update () {
	}

    void SetLevelValuesForSlider()
    {
        // Level numbers outside 0 to 9 fall to default and keep the slider's editor range; e.g.
        // level 4 needs 17 pickups to fill the bar.
        switch (PlayerPrefs.GetInt("Level Number",0))
        {
            case 0:OilCarrey.minValue = 0;OilCarrey.maxValue =10;
                break;
            case 1:OilCarrey.minValue = 0;OilCarrey.maxValue =10;
                break;
            case 2:OilCarrey.minValue = 0;OilCarrey.maxValue =13;
                break;
            case 3:OilCarrey.minValue = 0;OilCarrey.maxValue =13;
                break;
            case 4:OilCarrey.minValue = 0;OilCarrey.maxValue =17;
                break;
            case 5:OilCarrey.minValue = 0; OilCarrey.maxValue = 18;
                break;
            case 6:OilCarrey.minValue = 0; OilCarrey.maxValue =20;
                break;
            case 7:OilCarrey.minValue = 0; OilCarrey.maxValue = 20;
                break;
            case 8:OilCarrey.minValue = 0; OilCarrey.maxValue =25;
                break;
            case 9:OilCarrey.minValue = 0; OilCarrey.maxValue = 30;
                break;
            default:
                break;
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.tag=="Player")
        {
            // The slider clamps value at maxValue, so entries after the bar is full add nothing.
            OilCarrey.value += 1;
			oilCountCube.SetActive (false);
        }
    }


}
