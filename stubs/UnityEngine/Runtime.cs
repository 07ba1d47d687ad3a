// Stand-in for the Unity engine (not Unity itself): screen, time, touches, maths, random numbers,
// saved settings, level loading and resources, as far as the game's scripts call them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}

	/// As in Unity, reading the size while a component is being built (a field initializer) throws.
	public static class Screen
	{
		static int bredde = 800, hoyde = 480;
		internal static bool iKonstruktor;

		public static int width { get => les(bredde); set => bredde = value; }
		public static int height { get => les(hoyde); set => hoyde = value; }

		static int les(int verdi)
		{
			if (iKonstruktor)
				throw new UnityException("Screen may not be read from a MonoBehaviour constructor or field initializer; read it in Awake or Start.");
			return verdi;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Touch
	{
		/// Pixels from the bottom-left corner, as Unity counts touches.
		public Vector2 position;
		public Vector2 deltaPosition;
		public int fingerId;
		public float deltaTime;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
		public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();

		public static void InitState(int seed)
		{
			rnd = new System.Random(seed);
		}

		/// An int from min up to, not including, max.
		public static int Range(int min, int max) => rnd.Next(min, max);

		public static float Range(float min, float max) => min + (float)rnd.NextDouble() * (max - min);
	}

	/// Kept in memory: empty at the start of every process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> verdier = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => verdier.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			verdier[key] = value;
			Host.log.Add("PlayerPrefs " + key + " = " + value);
		}

		public static void DeleteAll()
		{
			verdier.Clear();
		}
	}

	public static class Application
	{
		public static bool isEditor => false;

		public static void LoadLevel(string name)
		{
			Host.loadedLevel = name;
			Host.log.Add("LoadLevel " + name);
		}
	}

	public class ResourceRequest
	{
		internal int ferdigFrame;
		internal Object lastet;

		public bool isDone => Host.frameCount >= ferdigFrame;
		public Object asset => isDone ? lastet : null;
	}

	/// No art ships: every texture asked for is a blank opaque placeholder named by its path.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return new Texture2D(64, 64) { name = path };
		}

		/// Finishes after a frame.
		public static ResourceRequest LoadAsync(string path)
		{
			return new ResourceRequest { ferdigFrame = Host.frameCount + 1, lastet = Load(path) };
		}
	}
}
