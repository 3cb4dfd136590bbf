// Stand-in for the Unity engine, which cannot be had here: input, time, the application, sound and physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// The keys held now, by the names the scripts read ("w", "escape"); the start and the tests set them.
		/// </summary>
		public static readonly HashSet<string> keysHeld = new HashSet<string>();
		/// <summary>
		/// The axes' values now ("Mouse X", "Mouse Y"); the start and the tests set them.
		/// </summary>
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string name)
		{
			return keysHeld.Contains(name);
		}

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key.ToString().ToLowerInvariant());
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Game time in seconds; the start moves it on each frame.
		/// </summary>
		public static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Application
	{
		/// <summary>
		/// The scene asked for by LoadLevel, for the start to load at the frame's end; -1 while none is.
		/// </summary>
		public static int levelRequested = -1;
		public static bool quitRequested;

		public static void LoadLevel(int index)
		{
			levelRequested = index;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		/// <summary>
		/// There is no browser here: the address is written to standard output.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Physics
	{
		/// <summary>
		/// Moves every live Rigidbody by its velocity, and turns it by its angular velocity unless
		/// freezeRotation is set.
		/// </summary>
		public static void Simulate(float step)
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				body.position += body.velocity * step;
				float degrees = body.angularVelocity.magnitude * step * 180 / (float)Math.PI;
				if (!body.freezeRotation && degrees > 0)
				{
					body.transform.rotation = Quaternion.AngleAxis(degrees, body.angularVelocity) * body.transform.rotation;
				}
			}
		}
	}
}
