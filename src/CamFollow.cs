/*
 * Keeps the camera a set distance behind the target and a set height above it. It eases toward the
 * target's yaw and height each frame, after movement has run, then aims at the target.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {

	public Transform target;
    public float distance = 10f;
    public float height =5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
   
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damping times deltaTime is the share of the gap closed per frame; e.g. rotationDamping 3
        // at 60 fps closes about 5% of the angle gap. LerpAngle takes the short way across 0/360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(target);
	}
}
