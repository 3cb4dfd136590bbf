/*
 * Handles menu choices by fading out the audio and switching scenes. Each level handler builds its
 * track through the matching TrackBridge and stores it in the static track, which Ship.Start
 * reads. It also sets CountDownScript.levelIndex, then loads countdown scene 4, which later opens
 * that level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.TrackData;

public class LoadLevelBridge : MonoBehaviour {

    public static Track track;
    public bool doneWaiting;

	public void CatchLoadLevel0() {
        StartCoroutine(FadeAudio());
		Application.LoadLevel(0);
	}

	public void CatchLoadLevel1() {
        StartCoroutine(FadeAudio());
        TrackBridge1.BuildTrack();
        track = TrackBridge1.track;
        CountDownScript.levelIndex = 1;
        Application.LoadLevel(4);
	}

	private void LoadLevel1() {
		Application.LoadLevel(1);
	}

    public IEnumerator Level1() {
        Application.LoadLevel(4);
        yield return new WaitForSeconds(4);
        Application.LoadLevel(1);
    }

    public void CatchLoadLevel2() {
        StartCoroutine(FadeAudio());
        TrackBridge2.BuildTrack();
        track = TrackBridge2.track;
        CountDownScript.levelIndex = 2;
        Application.LoadLevel(4);
    }
	
	public void CatchLoadLevel3() {
        StartCoroutine(FadeAudio());
        TrackBridge3.BuildTrack();
        track = TrackBridge3.track;
        CountDownScript.levelIndex = 3;
        Application.LoadLevel(4);
	}
	
	public void CatchQuit() {
        StartCoroutine(FadeAudio());
		Application.Quit();
	}

    /// <summary>
    /// Lowers the volume by 0.1 every 0.1 s, from 1 toward 0, over about a second.
    /// </summary>
    IEnumerator FadeAudio() {
        for (float i = 1; i >= 0; i -= .1f)
        {
            // Set volume
            AudioListener.volume = i;
            // Wait
            yield return new WaitForSeconds(.1f);
        }
    }

	public void Start() {
        AudioListener.volume = 0;
    }

    /// <summary>
    /// Fades the audio in from the 0 set in Start at 0.005 per frame, which reaches 1 after 200
    /// frames.
    /// </summary>
    public void Update() {
        if (AudioListener.volume < 1) {
            AudioListener.volume += .005f;
        }
    }
}
