// Stand-in for the game engine (not on these machines): cameras with one plain projection, and
// drawing parts that keep their state only. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Every camera looks down its world +Z with this many pixels a unit, the screen centre on its axis.</summary>
		public const float PixelsPerUnit = 40f;

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		public static Camera[] allCameras
		{
			get { return Engine.all.OfType<Camera>().Where(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy).ToArray(); }
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x - Screen.width / 2f) / PixelsPerUnit, c.y + (s.y - Screen.height / 2f) / PixelsPerUnit, c.z + s.z);
		}

		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class GUIStyleState
	{
		public Texture2D background = new Texture2D();
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		public static bool enabled = true;

		/// <summary>What this frame's OnGUI drew: textures by name, buttons by text, for the host to find.</summary>
		public static readonly Dictionary<string, Rect> Drawn = new Dictionary<string, Rect>();

		internal static void Reset()
		{
			Drawn.Clear();
			enabled = true;
		}

		public static void DrawTexture(Rect position, Texture image) { Drawn[image.name] = position; }
		public static void Label(Rect position, string text) { }

		/// <summary>True when the finger is lifted inside the rect (top-left origin) during this OnGUI.</summary>
		public static bool Button(Rect position, string text)
		{
			Drawn[text] = position;
			Vector3 m = Input.mousePosition;
			return enabled && Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Debug
	{
		/// <summary>Where everything logged goes; the console unless the host says otherwise.</summary>
		public static Action<string> Output = Console.WriteLine;

		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
