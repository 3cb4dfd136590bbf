/*
 * Shows 3, 2 and 1 in the attached Text one second apart. At 3.5 seconds after Start it sets the
 * static done flag and loads scene levelIndex, which LoadLevelBridge sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownScript : MonoBehaviour {
	public static int levelIndex = 1;

	private double startTime;
	public static bool done;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > startTime + 3.5) {
			done = true;
			Application.LoadLevel(levelIndex);
		}
		else if (Time.time > startTime + 3) {
			text.text = "1";
		}
		else if (Time.time > startTime + 2) {
			text.text = "2";
		}
		else if (Time.time > startTime + 1) {
			text.text = "3";
		}
	}
	
	private Text text;
}
