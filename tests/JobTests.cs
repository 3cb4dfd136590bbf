using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Geometry;
using Assets.Scripts.TrackData;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Runs the start's frames until done or for that many seconds of game time.
	/// </summary>
	internal static void RunFor(float seconds, Func<bool> done = null)
	{
		// The end is counted from the current time, so calls add up. With the 0.02 s step,
		// RunFor(1) runs about 50 frames, and done is checked before each one.
		float end = Time.time + seconds;
		while (Time.time < end && (done == null || !done()))
		{
			Program.RunFrame();
		}
	}

	/// <summary>
	/// Clicks the menu's button for the race scene and runs the countdown.
	/// </summary>
	internal static void StartRace(int scene)
	{
		Program.Begin();
		Program.Click("CatchLoadLevel" + scene);
		// The click only asks for the countdown. Its frames then load the race about 3.5 s later,
		// so 5 s is enough, and the loop stops on the first frame that has the race loaded.
		RunFor(5, () => Program.scene == scene);
	}

	private static void Hold(string key, float seconds)
	{
		Input.keysHeld.Add(key);
		RunFor(seconds);
		// This releases every held key, not only this one.
		Input.keysHeld.Clear();
	}

	private static string[] Printed(Action action)
	{
		StringWriter writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			// Restoring in finally keeps a failing action from leaving output captured for later
			// tests.
			Console.SetOut(console);
		}
		// TrimEntries strips the '\r' of Windows line ends, and RemoveEmptyEntries drops the empty
		// piece after the last newline.
		return writer.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	}

	[Fact]
	public void StartingARaceBuildsTheChosenTrackAndAsksForTheCountdown()
	{
		Program.Begin();
		// Clearing the track means a track left by an earlier test cannot satisfy the checks
		// below.
		TrackBridge2.track = null;
		Program.Click("CatchLoadLevel2");
		Assert.Same(TrackBridge2.track, LoadLevelBridge.track);
		// Race scene 2 uses track index 1, because scenes 1 to 3 map to tracks 0 to 2.
		Assert.Equal(new TrackSelector().BuildTrack(1).InterpolatedPositions(), LoadLevelBridge.track.InterpolatedPositions());
		Assert.Equal(2, CountDownScript.levelIndex);
		// No frame has run yet, so the request for countdown scene 4 is still pending.
		Assert.Equal(4, Application.levelRequested);
	}

	[Fact]
	public void LeavingGoesBackToTheMenuOrQuits()
	{
		Program.Begin();
		Assert.Equal(0, AudioListener.volume);
		Program.RunFrame();
		Assert.Equal(0.005f, AudioListener.volume);
		Program.Click("CatchQuit");
		Assert.True(Application.quitRequested);

		foreach (string button in new[] { "CatchLoadLevel0", "GotoMainScene" })
		{
			Program.Begin();
			Program.Click(button);
			// RunFrame returns the scene it loaded, so 0 means the menu was asked for.
			Assert.Equal(0, Program.RunFrame());
		}

		StartRace(1);
		Input.keysHeld.Add("escape");
		Assert.Equal(0, Program.RunFrame());
	}

	[Fact]
	public void TheStudiosPageOpens()
	{
		Program.Begin();
		Assert.Equal(new[] { "http://www.studio.example" }, Printed(() => Program.Click("LoadPageOnClick")));
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneThenLoadsTheRace()
	{
		Program.Begin();
		Program.Click("CatchLoadLevel3");
		// This first frame loads the countdown, and the times below are measured from it.
		Program.RunFrame();
		float start = Time.time;
		Text text = GameObject.Find("CountDown").GetComponent<Text>();
		List<string> shown = new List<string>();
		while (Program.scene == 4)
		{
			string before = text.text;
			Program.RunFrame();
			if (text.text != before)
			{
				shown.Add(text.text + " at " + Math.Round(Time.time - start, 1));
			}
		}
		shown.Add("scene " + Program.scene + " at " + Math.Round(Time.time - start, 1));
		Assert.Equal(new[] { "3 at 1", "2 at 2", "1 at 3", "scene 3 at 3.5" }, shown);
	}

	[Fact]
	public void TheRaceShowsThePlayersPlaceInWhiteThenFadesToTheMenu()
	{
		StartRace(1);
		GameObject trackObject = GameObject.Find("Track");
		Assert.Same(TrackBridge1.track.mesh, trackObject.GetComponent<MeshFilter>().sharedMesh);
		Assert.Same(TrackBridge1.track.mesh, trackObject.GetComponent<MeshCollider>().sharedMesh);

		RunFor(4);
		Transform player = GameObject.Find("Player").transform;
		PositionTangent finish = TrackBridge1.track.initialPositionTangents[0];
		Vector3 along = Vector3.Normalize(finish.tangent);
		for (int crossing = 0; crossing < 5; crossing++)
		{
			// Each pair of frames puts the player one unit behind the finish point and then one
			// unit past it, which counts as one crossing of the line. The ships have had only a
			// few seconds, so none has finished and the place is 1st.
			player.position = finish.position - along;
			Program.RunFrame();
			player.position = finish.position + along;
			Program.RunFrame();
		}
		Text finishedText = GameObject.Find("FinishedText").GetComponent<Text>();
		Assert.Equal("You came in 1st.", finishedText.text);
		Assert.Equal(new Color(1, 1, 1, 1), finishedText.color);

		float finished = Time.time;
		RunFor(10, () => Program.scene == 0);
		// Going back to the menu takes about 4 s, and the range allows a few frames of slack.
		Assert.InRange(Time.time - finished, 3.9f, 4.1f);
	}

	[Fact]
	public void KeysPushThePlayerAlongItsFacingTurnItAndLiftIt()
	{
		StartRace(3);
		Rigidbody player = GameObject.Find("Player").GetComponent<Rigidbody>();
		Vector3 facing = player.transform.rotation * Vector3.forward;
		Hold("w", 1);
		Assert.True(player.velocity.magnitude > 1);
		Assert.True(Vector3.Angle(facing, player.velocity) < 0.1f);

		Hold("d", 1);
		Vector3 turned = player.transform.rotation * Vector3.forward;
		// The y of the cross product is positive when the facing swung from +z toward +x, the way
		// "d" turns it.
		Assert.True(Vector3.Cross(facing, turned).y > 0);

		Hold("i", 1);
		Assert.True(player.velocity.y > 1);
	}

	[Fact]
	public void MouseLookStopsThePitchAtMaximumY()
	{
		StartRace(1);
		Transform camera = GameObject.Find("Main Camera").transform;
		Input.axes["Mouse Y"] = 7;
		RunFor(0.2f);
		// The getter gives 0 to 360, so a pitch held at -60 reads as 300.
		Assert.Equal(360 - 60, camera.localEulerAngles.x, 0.01f);
	}

	[Fact]
	public void TheStartRunsARaceFromTheCommandLine()
	{
		// Run holds each key in turn once the race loads, and it stops when RunFrame returns scene
		// 0.
		string[] printed = Printed(() => Program.Run("CatchLoadLevel2 w:2 s:4 w:4 s:4 w:4 s:4 w:4 s:4 w:4 s:2".Split(' ')));
		Assert.Equal(new[] { "scene 4", "3", "2", "1", "scene 2", "You came in 1st.", "scene 0" }, printed);
	}
}
