/*
 * Draws a small red sphere at this object's position in the Scene view.
 */
using UnityEngine;

public class drawGizmos : MonoBehaviour 
{

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.05f);
    }

	}
