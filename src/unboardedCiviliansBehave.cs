/*
 * Walks this object through the wayPoints array in order at 2.5 units per second, facing the
 * current target each frame. Coming closer than Stop to a waypoint moves it on to the next one,
 * and passing the last one deactivates the object. Setting stopTransform halts all motion.
 */
using UnityEngine;

public class unboardedCiviliansBehave : MonoBehaviour
{
	public GameObject[] wayPoints;
	Transform thisTransform;
	public float rotationSpeed = 3.0f;
	public float Stop;
	int wayPointIndex;
	public bool stopTransform;
	
	void Start()
	{
		thisTransform = transform;
		wayPointIndex = 0;
		rotationSpeed = 4.0f;
	}
	
	void Update ()
	{
		float distanceToWayPoint = Vector3.Distance(thisTransform.position, wayPoints[wayPointIndex].transform.position);

		if (!stopTransform)
		{
			if (distanceToWayPoint < Stop)
			{
				if (wayPointIndex < wayPoints.Length - 1) 
				{
					wayPointIndex++;
				} 
				else 
				{
					gameObject.SetActive(false);
				}
				thisTransform.LookAt (wayPoints [wayPointIndex].transform.position);
				// Start forces rotationSpeed to 4, and Slerp clamps t to 1, so the result is
				// exactly the look rotation toward the waypoint.
				thisTransform.rotation = Quaternion.Slerp (thisTransform.rotation, Quaternion.LookRotation (
					wayPoints [wayPointIndex].transform.position - thisTransform.position), rotationSpeed);
				thisTransform.position += thisTransform.forward * 2.5f * Time.deltaTime;
				
			}
			else 
			{
				thisTransform.LookAt (wayPoints [wayPointIndex].transform.position);
				thisTransform.rotation = Quaternion.Slerp (thisTransform.rotation, Quaternion.LookRotation (
					wayPoints [wayPointIndex].transform.position - thisTransform.position), rotationSpeed);
				thisTransform.position += thisTransform.forward * 2.5f * Time.deltaTime;
			}
		}
	}
}
