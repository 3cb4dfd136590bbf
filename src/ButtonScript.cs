/*
 * Opens a fixed web page in the system browser when invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {

	public void LoadPageOnClick() {
		Application.OpenURL("http://www.studio.example");
	}
}
