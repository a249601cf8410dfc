// Stands in for the Unity engine: the player loop that a host drives, and the static services the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> sounds = new List<string>();
		public static List<string> log = new List<string>();
		internal static string level;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(GameObject go, float time)> doomed = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string name)
		{
			level = null;
			foreach (GameObject o in objects.ToList())
				DestroyNow(o);
			coroutines.Clear();
			doomed.Clear();
			touching.Clear();
			scene = name;
			scenes[name]();
		}

		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject o in Tree(go))
				objects.Remove(o);
			return go;
		}

		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
			Act();
		}

		public static bool Click(string name)
		{
			GameObject go = objects.FirstOrDefault(o => o.name == name && o.collider != null && o.collider.enabled);
			if (go == null)
				return false;
			go.Send("OnMouseDown");
			go.Send("OnMouseUp");
			Act();
			return true;
		}

		public static bool Button(string label)
		{
			if (!GUI.drawn.Contains(label))
				return false;
			GUI.pressed = label;
			Act();
			return true;
		}

		static void Act()
		{
			Frame();
			Frame();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !quit; t += step)
				Frame();
		}

		public static void Frame()
		{
			// Each frame advances a fixed 0.02 seconds times timeScale, unlike Unity, whose
			// deltaTime follows the real time between frames.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
				Awake(b);
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			Physics();
			Send("Update");
			foreach (Coroutine c in coroutines.ToList().Where(c => Time.time >= c.until))
				if (c.owner.destroyed)
					coroutines.Remove(c);
				else
					c.Next();
			if (GUI.pressed != null)
				Send("OnGUI");
			GUI.pressed = null;
			GUI.drawn.Clear();
			Send("OnGUI");
			Input.down.Clear();
			foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.go);
			}
			if (level != null)
				Load(level);
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (var pair in map)
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(pair.Value, Copy(f.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
				Awake(b);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Skip(1))
				map[c] = copy.AddComponent(c.GetType());
			copy.transform.parent = parent;
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(list.GetType());
				foreach (object item in list)
					copy.Add(Copy(item, map));
				return copy;
			}
			return value;
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
		}

		static void DestroyNow(GameObject go)
		{
			foreach (GameObject o in Tree(go))
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			b.Send("Awake");
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
				b.Send(message);
		}

		static void Physics()
		{
			foreach (Rigidbody r in objects.Select(o => o.rigidbody).Where(r => r != null))
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
				foreach (Collider b in colliders)
					if (a.id < b.id && a.transform.root != b.transform.root
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
			foreach (var (a, b) in now.Except(touching))
				Touch(a, b, "OnTriggerEnter");
			foreach (var (a, b) in touching.Except(now))
				Touch(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Touch(Collider a, Collider b, string message)
		{
			if (!a.destroyed)
				a.gameObject.Send(message, b);
			if (!b.destroyed)
				b.gameObject.Send(message, a);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;

		internal void Next()
		{
			if (!routine.MoveNext())
				Engine.coroutines.Remove(this);
			else
				until = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		None,
		Return,
		Escape,
		Space
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// True only in the frame the key was pressed, the same as GetKeyDown, unlike Unity, where
		/// GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		/// <summary>
		/// Messages go to Engine.log, which the host prints, rather than to Unity's console.
		/// </summary>
		public static void Log(object message) { Engine.log.Add(message.ToString()); }
	}

	public static class Random
	{
		public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, where these report the actual screen or window
		/// size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}
}
