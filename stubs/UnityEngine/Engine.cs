// Stand-in for Unity's engine: objects, components, screen, application and the player that runs
// them. Player is not Unity's: it is the least that the start needs to play the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			Player.toDestroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : MonoBehaviour
		{
			var component = Activator.CreateInstance<T>();
			component.gameObject = this;
			Serialize(component);
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach (var component in components.ToArray())
				component.Call(methodName);
		}

		// What Unity's serializer gives a component in a scene: empty strings, and new styles and
		// serializable classes, these filled in the same way.
		static void Serialize(object target)
		{
			foreach (var field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var type = field.FieldType;
				if (type == typeof(string))
					field.SetValue(target, "");
				else if (type == typeof(GUIStyle) || (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)))
				{
					var value = Activator.CreateInstance(type);
					Serialize(value);
					field.SetValue(target, value);
				}
			}
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.invokes.Add(new Player.Invocation { target = this, method = methodName, at = Player.time + time, every = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Player.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		// Unity calls a script's private Start, OnGUI and messages by name.
		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Player.isPlaying = false;
		}
	}

	/// <summary>
	/// The frame loop, simulated time and the user's input. Each Frame first lets the given time pass,
	/// calling what InvokeRepeating set up as it falls due, then calls Start once on each component of
	/// an active object before its first OnGUI, and OnGUI every frame; what the GUI calls draw is
	/// recorded in screen. Destroyed objects go at the end of the frame, and so does pending input.
	/// </summary>
	public static class Player
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double at;
			public float every;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static double time;
		internal static Vector2? click, dragFrom, dragTo;
		internal static string typed;

		public static bool isPlaying { get; internal set; } = true;
		/// <summary>What the last frame drew, in order.</summary>
		public static readonly List<Drawn> screen = new List<Drawn>();

		/// <summary>An empty scene, a playing player, time zero.</summary>
		public static void Reset()
		{
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			screen.Clear();
			time = 0;
			click = dragFrom = dragTo = null;
			typed = null;
			isPlaying = true;
		}

		/// <summary>A click at a screen point, taken by the next frame.</summary>
		public static void Click(Vector2 at)
		{
			click = at;
		}

		/// <summary>A click at a screen point and text typed there, replacing the text.</summary>
		public static void Type(Vector2 at, string text)
		{
			click = at;
			typed = text;
		}

		public static void Drag(Vector2 from, Vector2 to)
		{
			dragFrom = from;
			dragTo = to;
		}

		public static void Frame(float seconds = 0f)
		{
			screen.Clear();
			if (!isPlaying)
				return;
			double end = time + seconds;
			for (Invocation next; (next = Due(end)) != null; )
			{
				time = next.at;
				next.at += next.every;
				next.target.Call(next.method);
			}
			time = end;

			foreach (var obj in objects.ToArray())
				foreach (var component in obj.components.ToArray())
				{
					if (!obj.activeSelf)
						break;
					if (!component.started)
					{
						component.started = true;
						component.Call("Start");
					}
					component.Call("OnGUI");
				}

			foreach (var obj in toDestroy)
				if (obj is GameObject gameObject)
				{
					objects.Remove(gameObject);
					invokes.RemoveAll(i => i.target.gameObject == gameObject);
				}
			toDestroy.Clear();
			click = dragFrom = dragTo = null;
			typed = null;
		}

		// The earliest call that falls due by the given time; a small margin absorbs float rounding.
		static Invocation Due(double end)
		{
			Invocation first = null;
			foreach (var i in invokes)
				if (i.at <= end + 1e-4 && (first == null || i.at < first.at))
					first = i;
			return first;
		}
	}
}
