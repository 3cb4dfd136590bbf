// Stand-in for the Unity engine, which cannot be had here: the objects of a scene and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in a scene; it tests true while it is alive.
	/// </summary>
	public class Object
	{
		internal static readonly List<GameObject> liveObjects = new List<GameObject>();
		private bool destroyed;

		public string name;

		public static implicit operator bool(Object exists)
		{
			return exists != null && exists.IsAlive();
		}

		internal virtual bool IsAlive()
		{
			return !destroyed;
		}

		/// <summary>
		/// Takes the object out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			liveObjects.Remove(obj as GameObject);
		}

		/// <summary>
		/// The live objects of type T, and the components of type T of the live objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject gameObject in liveObjects)
			{
				if (gameObject is T self)
				{
					found.Add(self);
				}
				found.AddRange(gameObject.components.OfType<T>());
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			liveObjects.Add(this);
		}

		public Transform transform { get; private set; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// The live object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return liveObjects.Find(gameObject => gameObject.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private or public, on each MonoBehaviour of the object that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override bool IsAlive()
		{
			return base.IsAlive() && gameObject.IsAlive();
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine to its first yield, as the engine does before the frame goes on. Nothing
		/// resumes it here: each call in the scripts is followed by a scene change, which ends it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			routine.MoveNext();
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// The rotation as Euler angles; with no parent, local is the world's.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Turns about the object's own axes, by degrees.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	/// <summary>
	/// A body that Physics.Simulate moves: no drag, unit inertia, no collisions.
	/// </summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		/// <summary>
		/// In radians a second, about the world's axes.
		/// </summary>
		public Vector3 angularVelocity;
		public bool freezeRotation;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// Acts over the fixed step: velocity grows by force / mass x fixedDeltaTime.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity += force / mass * Time.fixedDeltaTime;
		}

		public void AddTorque(Vector3 torque)
		{
			angularVelocity += torque * Time.fixedDeltaTime;
		}
	}

	/// <summary>
	/// Keeps the arrays it is given.
	/// </summary>
	public class Mesh
	{
		public Vector3[] vertices;
		public Vector3[] normals;
		public Vector2[] uv;
		public int[] triangles;

		/// <summary>
		/// Nothing to do without a renderer.
		/// </summary>
		public void RecalculateBounds()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	/// <summary>
	/// Only holds its mesh: there are no collisions here.
	/// </summary>
	public class MeshCollider : Component
	{
		public Mesh sharedMesh;
	}
}
