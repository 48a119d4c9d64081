// Stand-in for the Unity engine's drawing, sound and UI (not the engine): renderers, art and UI
// parts hold their values, and the typed command "screen" prints what would be shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		/// <summary>
		/// Does nothing in this stub; Unity recomputes the normals from the vertices and triangles.
		/// </summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		/// <summary>
		/// Prints the texture name and rectangle in this stub instead of drawing, as Unity does.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) =>
			Console.WriteLine($"draw {image?.name} at {position.x},{position.y} size {position.width}x{position.height}");
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;

		// What the player sees: texts, buttons, images and drawn objects, in the order they were made.
		public static void Print()
		{
			Console.WriteLine("scene " + Engine.sceneName);
			GameObject[] shown = Engine.Active().ToArray();
			foreach (GameObject g in shown)
			{
				Text text = g.GetComponent<Text>();
				Button button = g.GetComponent<Button>();
				Image image = g.GetComponent<Image>();
				if (text && text.enabled) Console.WriteLine($"text {g.name}: {text.text}");
				if (button && button.enabled) Console.WriteLine("button " + g.name + (button.interactable ? "" : " (not interactable)"));
				if (image && image.enabled) Console.WriteLine($"image {g.name}: {(image.overrideSprite ?? image.sprite)?.name}");
			}
			foreach (var drawn in shown.Select(g => g.GetComponent<Renderer>()).Where(r => r && r.enabled).GroupBy(r => (r.gameObject.name, r.material?.name)))
				Console.WriteLine($"drawn {drawn.Key.Item1} x{drawn.Count()}: {drawn.Key.Item2}");
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() => calls.ForEach(c => c());
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}
}
