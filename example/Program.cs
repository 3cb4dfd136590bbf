// The start: it does the engine's part for the game's scripts on the engine's stand-in
// (stubs/UnityEngine): it makes each scene's objects, runs the frames and loads the scene asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Geometry;
using Assets.Scripts.TrackData;

/// <summary>
/// dotnet run --project example -- BUTTON [KEY:SECONDS ...]
/// </summary>
public static class Program
{
	/// <summary>
	/// A run ends after 15 simulated minutes.
	/// </summary>
	private const float timeLimit = 15 * 60;
	// The scene values.
	private const float playerMass = 0.2f;
	private const float shipMass = 4f;
	private static readonly float[] shipSpeeds = { 18f, 20f, 22f };

	/// <summary>
	/// The scene loaded now.
	/// </summary>
	public static int scene;
	private static int frames;
	private static readonly Dictionary<Text, string> textsShown = new Dictionary<Text, string>();

	public static void Main(string[] args)
	{
		Run(args);
	}

	/// <summary>
	/// Loads the menu and clicks BUTTON; then runs frames, holding each KEY for its SECONDS in turn
	/// once a race scene is loaded, until the menu loads again or the game quits.
	/// </summary>
	public static void Run(string[] args)
	{
		Begin();
		Click(args[0]);
		Queue<string> keys = new Queue<string>(args.Skip(1));
		float keyReleased = 0;
		bool sceneAsked = Application.levelRequested >= 0;
		while (sceneAsked && !Application.quitRequested && Time.time < timeLimit)
		{
			if (scene >= 1 && scene <= 3 && Time.time >= keyReleased)
			{
				Input.keysHeld.Clear();
				if (keys.Count > 0)
				{
					string[] hold = keys.Dequeue().Split(':');
					Input.keysHeld.Add(hold[0]);
					keyReleased = Time.time + float.Parse(hold[1], CultureInfo.InvariantCulture);
				}
			}
			if (RunFrame() == 0)
			{
				break;
			}
		}
		if (Application.quitRequested)
		{
			Console.WriteLine("quit");
		}
	}

	/// <summary>
	/// Time, keys and axes back at their start, and the menu loaded.
	/// </summary>
	public static void Begin()
	{
		frames = 0;
		Time.time = 0;
		Input.keysHeld.Clear();
		Input.axes.Clear();
		Application.quitRequested = false;
		LoadScene(0);
	}

	/// <summary>
	/// Calls a menu button's handler, as the button does.
	/// </summary>
	public static void Click(string button)
	{
		GameObject.Find("Menu").SendMessage(button);
	}

	/// <summary>
	/// Moves time on by the fixed step, sends FixedUpdate, runs the physics and sends Update; prints
	/// each new text shown, then loads the scene asked for. Returns that scene, or -1.
	/// </summary>
	public static int RunFrame()
	{
		frames++;
		Time.time = frames * Time.fixedDeltaTime;
		Send("FixedUpdate");
		Physics.Simulate(Time.fixedDeltaTime);
		Send("Update");
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			string shown;
			if (!string.IsNullOrEmpty(text.text) && (!textsShown.TryGetValue(text, out shown) || shown != text.text))
			{
				Console.WriteLine(text.text);
				textsShown[text] = text.text;
			}
		}
		int asked = Application.levelRequested;
		if (asked >= 0)
		{
			Console.WriteLine("scene " + asked);
			LoadScene(asked);
		}
		return asked;
	}

	/// <summary>
	/// Destroys the scene's objects, makes those of scene index and sends them Start.
	/// </summary>
	public static void LoadScene(int index)
	{
		Application.levelRequested = -1;
		foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		textsShown.Clear();
		scene = index;
		if (index == 0)
		{
			GameObject menu = new GameObject("Menu");
			menu.AddComponent<LoadLevelBridge>();
			menu.AddComponent<ButtonScript>();
			menu.AddComponent<GotoMain>();
		}
		else if (index == 4)
		{
			GameObject countDown = new GameObject("CountDown");
			countDown.AddComponent<Text>();
			countDown.AddComponent<CountDownScript>();
		}
		else
		{
			MakeRace(index);
		}
		Send("Start");
	}

	private static void MakeRace(int index)
	{
		GameObject trackObject = new GameObject("Track");
		Track track;
		if (index == 1)
		{
			trackObject.AddComponent<TrackBridge1>();
			track = TrackBridge1.track;
		}
		else if (index == 2)
		{
			trackObject.AddComponent<TrackBridge2>();
			track = TrackBridge2.track;
		}
		else
		{
			trackObject.AddComponent<TrackBridge3>();
			track = TrackBridge3.track;
		}
		trackObject.AddComponent<MeshFilter>();
		trackObject.AddComponent<MeshCollider>();

		// The player waits on the centreline just behind the finish line, facing along the track;
		// the ships wait side by side just past it.
		PositionTangent finish = track.initialPositionTangents[0];
		Vector3 along = Vector3.Normalize(finish.tangent);
		Vector3 side = Vector3.Normalize(Vector3.Cross(Vector3.up, along));
		GameObject player = new GameObject("Player");
		player.transform.position = finish.position - along * 3;
		player.transform.rotation = Quaternion.Euler((float)(-Math.Asin(along.y) * 180 / Math.PI), (float)(Math.Atan2(along.x, along.z) * 180 / Math.PI), 0);
		player.AddComponent<Rigidbody>().mass = playerMass;
		player.AddComponent<FlyPlayerScript>();
		for (int ship = 0; ship < shipSpeeds.Length; ship++)
		{
			GameObject shipObject = new GameObject("Ship1 (" + ship + ")");
			shipObject.transform.position = finish.position + along * 2 + side * (3 * (ship - 1));
			shipObject.AddComponent<Rigidbody>().mass = shipMass;
			shipObject.AddComponent<Ship>().targetVelocityAlongPath = shipSpeeds[ship];
		}
		new GameObject("FinishedText").AddComponent<Text>();
		new GameObject("Main Camera").AddComponent<MouseLook>();
	}

	private static void Send(string message)
	{
		foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			gameObject.SendMessage(message);
		}
	}
}
