using UnityEngine;

/// <summary>
/// The menu intro: turns the Player toward its resting spot until it gets there.
/// </summary>
public class trans : MonoBehaviour {

	public float rotationSpeed = 3.0f;
	Vector3 restingSpot = new Vector3 (322f, -5f, -191f);

	void Update () {
		if (Vector3.Distance (transform.position, restingSpot) > 0) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (
				restingSpot - transform.position), rotationSpeed * Time.deltaTime);
		}
	}
}
