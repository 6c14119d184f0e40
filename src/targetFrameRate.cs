using UnityEngine;

public class targetFrameRate : MonoBehaviour {
	
	public int targetFrames;
	
	void Start ()
	{
		// Also needed before the Update loop below applies targetFrames.
		QualitySettings.vSyncCount = 0; // vsync should be disabled for Application.targetFrameRate to work.
	}
	
	void Update()
	{
		// Reapplied whenever the two differ, so runtime changes to targetFrames take effect.
		if( targetFrames != Application.targetFrameRate )
		{
			Application.targetFrameRate = targetFrames;
		}
	}
}
