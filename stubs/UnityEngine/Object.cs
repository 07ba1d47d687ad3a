// Stand-in for the Unity engine (not Unity itself): objects, components and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// Copies the original's GameObject with all its components; fields that pointed at that
		/// object or its components point at the copies. Returns the copy of the original.
		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject kilde = original is Component k ? k.gameObject : (GameObject)original;
			GameObject kopi = new GameObject { name = kilde.name + "(Clone)" };
			var map = new Dictionary<object, object> { [kilde] = kopi };
			foreach (Component c in kilde.components)
				map[c] = kopi.Add(c.GetType());
			// Copies every instance field of the script types, whereas Unity copies only
			// serialized ones.
			foreach (Component c in kilde.components)
				for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						f.SetValue(map[c], v != null && map.TryGetValue(v, out object ny) ? ny : v);
					}
			return (Object)map[original];
		}

		/// <summary>
		/// Unity destroys the object after the current frame's update loop, whereas this stub
		/// removes it at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				Host.objects.Remove(go);
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject()
		{
			Host.objects.Add(this);
		}

		internal Component Add(Type type)
		{
			Screen.iKonstruktor = true;
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type);
			}
			finally
			{
				Screen.iKonstruktor = false;
			}
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return Add(t);
			}
			throw new ArgumentException("No component class named " + className);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Add(typeof(T));
		}

		public Component GetComponent(string className)
		{
			return components.Find(c => c.GetType().Name == className);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Host.log.Add("print " + message);
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Host.log.Add("sound " + name);
		}
	}
}
