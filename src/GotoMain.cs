/*
 * Loads scene index 0 when its public method is called.
 */
using UnityEngine;

public class GotoMain : MonoBehaviour {
	public void GotoMainScene() {
		Application.LoadLevel(0);
	}
}
