// Plain stand-in for the Unity engine, which can't run here and is not rebuilt: only the members
// the project calls, the lifecycle calls made by name as Unity makes them, and Time.Advance, the
// stand-in's own call with which a host runs the clock in place of Unity's player loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		internal bool awoken, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Time.pending.Add(new KeyValuePair<float, Action>(Time.time + time, () => Call(methodName)));
		}

		/// <summary>
		/// Calls a parameterless method of this name, private ones too, if the class has one.
		/// </summary>
		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(this, null);
			}
		}

		internal void Destroy()
		{
			enabled = false;
			live.Remove(this);
			gameObject.components.Remove(this);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					Wake(behaviour);
				}
			}
		}

		/// <summary>
		/// Awake on the first activation, then OnEnable or OnDisable as the object's state now is.
		/// </summary>
		void Wake(MonoBehaviour behaviour)
		{
			if (activeSelf && !behaviour.awoken)
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			if (behaviour.awoken && behaviour.enabled)
			{
				behaviour.Call(activeSelf ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				MonoBehaviour.live.Add(behaviour);
				if (activeSelf)
				{
					Wake(behaviour);
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					behaviour.Call(methodName);
				}
			}
		}
	}

	/// <summary>
	/// No parent-child position math: the world position is the local one.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Vector3 position
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class Time
	{
		const int framesPerSecond = 60;
		static int frame;
		internal static readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

		public static float time
		{
			get { return (float)frame / framesPerSecond; }
		}

		/// <summary>
		/// The stand-in's own call for the host: runs the given seconds as frames of 1/60 s, each
		/// calling Start once and then Update on enabled components of active objects, then the
		/// Invokes whose time has come.
		/// </summary>
		public static void Advance(float seconds)
		{
			for (int frames = (int)Math.Round(seconds * framesPerSecond); frames > 0; frames--)
			{
				frame++;
				foreach (MonoBehaviour behaviour in MonoBehaviour.live.ToArray())
				{
					if (behaviour.gameObject.activeSelf && behaviour.enabled)
					{
						if (!behaviour.started)
						{
							behaviour.started = true;
							behaviour.Call("Start");
						}
						behaviour.Call("Update");
					}
				}
				foreach (KeyValuePair<float, Action> due in pending.FindAll(entry => entry.Key <= time))
				{
					pending.Remove(due);
					due.Value();
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : UnityEngine.Behaviour
	{
		public string text = "";
	}

	public class Button : UnityEngine.Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
}
