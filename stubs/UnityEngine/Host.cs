// Stand-in for the Unity engine (not Unity itself): the host side that Unity would be. It runs
// frames over the scene's components, holds touches, passes taps to the GUI and records what the
// scripts draw and log; the example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Berøring
		{
			public int id;
			public Vector2 pos;
			public Vector2 fart;
			public float tid;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		/// What the last Repaint pass drew, in drawing order.
		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// Sounds, prints, PlayerPrefs writes, levels asked for and exceptions, in order.
		public static readonly List<string> log = new List<string>();
		public static string loadedLevel;
		public static int frameCount;

		static readonly List<Berøring> holdte = new List<Berøring>();
		static Vector2? tap;
		static int nesteFinger;

		/// The labels with text that the last Repaint drew visibly.
		public static List<string> labels => drawn.Where(d => !string.IsNullOrEmpty(d.text) && d.color.a > 0).Select(d => d.text).ToList();

		/// A GameObject built as a prefab: kept for Instantiate, not run in the scene.
		public static void prefab(GameObject go)
		{
			objects.Remove(go);
		}

		/// A touch held for the given seconds, moving dx, dy in all; all in fractions of the screen
		/// from its top-left corner.
		public static void touch(float x, float y, float seconds, float dx = 0, float dy = 0)
		{
			holdte.Add(new Berøring
			{
				id = nesteFinger++,
				pos = new Vector2(x * Screen.width, (1 - y) * Screen.height),
				fart = new Vector2(dx * Screen.width / seconds, -dy * Screen.height / seconds),
				tid = seconds,
			});
		}

		/// A short touch, then a GUI tap released there in the next frame.
		public static void tapAt(float x, float y)
		{
			touch(x, y, 0.1f);
			tap = new Vector2(x * Screen.width, y * Screen.height);
		}

		public static void frame(float dt)
		{
			Time.deltaTime = dt;
			frameCount++;
			Input.touches = holdte.Select(b => new Touch { position = b.pos, deltaPosition = new Vector2(b.fart.x * dt, b.fart.y * dt), fingerId = b.id, deltaTime = dt }).ToArray();
			foreach (Berøring b in holdte)
			{
				b.pos = new Vector2(b.pos.x + b.fart.x * dt, b.pos.y + b.fart.y * dt);
				b.tid -= dt;
			}
			holdte.RemoveAll(b => b.tid <= 0.0001f);

			foreach (MonoBehaviour mb in scripts().Where(m => !m.started))
			{
				mb.started = true;
				call(mb, "Start");
			}
			foreach (MonoBehaviour mb in scripts().Where(m => m.started))
				call(mb, "Update");
			if (tap != null)
			{
				Event.current.mousePosition = tap.Value;
				tap = null;
				gui(EventType.MouseUp);
			}
			drawn.Clear();
			gui(EventType.Repaint);
		}

		public static void clear()
		{
			objects.Clear();
			drawn.Clear();
			log.Clear();
			holdte.Clear();
			tap = null;
			loadedLevel = null;
			Input.touches = new Touch[0];
		}

		/// As in Unity, every event's OnGUI pass is preceded by a Layout pass.
		static void gui(EventType type)
		{
			foreach (EventType t in new[] { EventType.Layout, type })
			{
				Event.current.type = t;
				foreach (MonoBehaviour mb in scripts().Where(m => m.started))
				{
					GUI.color = GUI.contentColor = GUI.backgroundColor = Color.white;
					call(mb, "OnGUI");
				}
			}
		}

		static List<MonoBehaviour> scripts()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// Calls a message as Unity does; an exception is logged and the frame goes on.
		static void call(MonoBehaviour mb, string message)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m == null)
					continue;
				try
				{
					m.Invoke(mb, null);
				}
				catch (TargetInvocationException e)
				{
					log.Add("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		}
	}
}
