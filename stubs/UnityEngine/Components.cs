// Stands in for the Unity engine: built-in components and assets, with blank art and a recorded sound device.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Adds the force straight to velocity, with no mass or time step, unlike Unity's default
		/// force mode.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		/// <summary>
		/// Plays nothing, unlike Unity: the clip's name is recorded in Engine.sounds and
		/// volumeScale is ignored.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			Engine.sounds.Add(clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		internal static string pressed;
		static Stack<float> groups = new Stack<float>();

		public static bool Button(Rect position, string text)
		{
			Draw(text);
			if (text != pressed)
				return false;
			pressed = null;
			return true;
		}

		public static bool Button(Rect position, Texture image) { return Button(position, image.name); }
		public static void Label(Rect position, Texture image) { Draw(image.name); }
		public static void Box(Rect position, string text) { Draw(text); }
		public static void Box(Rect position, Texture image, GUIStyle style = null) { Draw(image.name); }
		public static void BeginGroup(Rect position) { groups.Push(position.width); }
		public static void EndGroup() { groups.Pop(); }

		static void Draw(string content)
		{
			drawn.Add(groups.Count > 0 ? content + ":" + groups.Peek() : content);
		}
	}
}
