using UnityEngine;

/// <summary>
/// The menu intro: moves the Player to its resting spot, then ends the intro as a later menu visit
/// begins (see MainMenuHandler).
/// </summary>
public class transformPlaye : MonoBehaviour {

	public float speed = 5f;
	public GameObject oil;
	Vector3 restingSpot = new Vector3 (322f, -5f, -191f);

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, restingSpot, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, restingSpot) == 0) {
			oil.SetActive (true);
			GetComponent<AudioSource> ().Stop ();
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				GameObject.Find ("BGS").GetComponent<AudioSource> ().Play ();
			}
			enabled = false;
		}
	}
}
