using UnityEngine;

/// <summary>
/// The Loading scene's script. It loads GamePlay at once: Next comes here with timeScale still 0, so a
/// wait would never end.
/// </summary>
public class loadingManager : MonoBehaviour {

	void Start () {
		Application.LoadLevel ("GamePlay");
	}
}
