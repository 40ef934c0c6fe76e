/*
 * Builds a fresh engine with the scenes, loads scene 0, then turns typed commands into touches,
 * key presses, tilt, waits and printed object states. A touch finds its screen point by projecting
 * a named object through a camera, or from a rect that OnGUI drew. Each press, move and release
 * gets its own frame. Blank lines, lines starting with "#" and unknown commands do nothing beyond
 * a log line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: registers the scenes, loads scene 0 and plays the typed commands, one a line.
/// </summary>
public class Host
{
	public Host()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		// Two frames run before the first command, so that command meets a scene that has already
		// updated.
		Engine.Frame();
		Engine.Frame();
	}

	public void Wait(float seconds)
	{
		// The frame count is rounded: if Step were 0.02, wait 0.5 would run 25 frames. Zero or
		// negative seconds run none.
		for (int i = 0; i < Math.Round(seconds / Engine.Step); i++)
			Engine.Frame();
	}

	/// <summary>The object of that name, active or not.</summary>
	public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(g => g.name == name); }

	/// <summary>Where the player sees the object: through "hcamera" where the scene has it, else the main camera; or what OnGUI drew by that name.</summary>
	static Vector2? ScreenPoint(string name)
	{
		GameObject target = Find(name);
		if (target == null)
		{
			if (!GUI.Drawn.TryGetValue(name, out Rect r))
				return null;
			// GUI rects count from the top left and the screen from the bottom left. On a
			// 480-pixel screen, rect (100, 50, 200, 60) gives centre (200, 400).
			return new Vector2(r.x + r.width / 2, UnityEngine.Screen.height - r.y - r.height / 2);
		}
		// Only the level builds a camera named hcamera, so other scenes project through
		// Camera.main.
		Camera camera = Camera.allCameras.FirstOrDefault(c => c.name == "hcamera") ?? Camera.main;
		return camera.WorldToScreenPoint(target.transform.position);
	}

	public void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		string name = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "tap":
			case "hold":
			case "drag":
				if (words[0] == "drag")
					name = string.Join(" ", words.Skip(1).Take(words.Length - 3));
				Vector2? point = ScreenPoint(name);
				if (point == null)
				{
					Debug.Log("No object named " + name);
					return;
				}
				int finger = Input.Press(point.Value);
				Engine.Frame();
				if (words[0] == "tap")
				{
					Input.Release(finger);
					Engine.Frame();
				}
				else if (words[0] == "drag")
				{
					float dx = Number(words[words.Length - 2]), dy = Number(words[words.Length - 1]);
					for (int i = 1; i <= 5; i++)
					{
						// Five equal steps of one frame each: dx 40 puts the finger 8, 16, 24, 32,
						// then 40 pixels right. The finger stays down afterwards.
						Input.Move(finger, new Vector2(point.Value.x + dx * i / 5, point.Value.y + dy * i / 5));
						Engine.Frame();
					}
				}
				break;
			case "release":
				// Hold and drag leave their finger pressed; this command lifts it.
				Input.Release();
				Engine.Frame();
				break;
			case "back":
				Input.KeyUp(KeyCode.Escape);
				Engine.Frame();
				break;
			case "tilt":
				// Only x is set and no frame runs, so scripts read it on the next wait or touch.
				Input.acceleration = new Vector3(Number(words[1]), 0, 0);
				break;
			case "wait":
				Wait(Number(words[1]));
				break;
			case "show":
				Debug.Log(Show(name));
				break;
			case "prefs":
				foreach (string pref in PlayerPrefs.All())
					Debug.Log(pref);
				break;
			default:
				Debug.Log("Unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// With the invariant culture, "0.5" parses the same in every locale. A malformed number throws
	/// out of Run and ends the command loop.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>One line: active or not, position, rotation, and what the object shows.</summary>
	public static string Show(string name)
	{
		GameObject g = Find(name);
		// Objects take precedence over names drawn by OnGUI; a name that matches neither is
		// reported rather than thrown.
		if (g == null)
			return GUI.Drawn.TryGetValue(name, out Rect drawn) ? name + ": drawn at " + drawn : "No object named " + name;
		string line = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.position + ", rotation " + g.transform.eulerAngles;
		if (g.GetComponent<TextMesh>())
			line += ", text \"" + g.GetComponent<TextMesh>().text + "\"";
		if (g.GetComponent<SpriteRenderer>() && g.GetComponent<SpriteRenderer>().sprite != null)
			line += ", sprite " + g.GetComponent<SpriteRenderer>().sprite.name;
		if (g.renderer && g.renderer.materials.Any(m => m.mainTexture != null))
			line += ", texture " + string.Join(" ", g.renderer.materials.Where(m => m.mainTexture != null).Select(m => m.mainTexture.name));
		if (g.GetComponent<GUITexture>() && g.GetComponent<GUITexture>().texture != null)
			line += ", texture " + g.GetComponent<GUITexture>().texture.name;
		if (g.audio)
			line += ", volume " + g.audio.volume;
		WheelCollider wheel = g.GetComponent<WheelCollider>();
		if (wheel)
			line += ", motor " + wheel.motorTorque + ", brake " + wheel.brakeTorque + ", steer " + wheel.steerAngle.ToString("0.0");
		return line;
	}
}
