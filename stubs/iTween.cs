// Stand-in for the iTween animation plug-in (not served by any registry): the tweens the scripts
// use, eased linearly on the scaled clock. A finished tween sends "oncomplete" to
// "oncompletetarget", or to its own object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	public enum EaseType { linear, easeInOutBack }

	/// <summary>
	/// Seeded, so every run shakes by the same offsets, unlike iTween's random ones.
	/// </summary>
	static readonly System.Random shake = new System.Random(1);
	string kind;
	Hashtable args;
	float time, delay, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shakeRotation", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakePosition", args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punchPosition", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
	}

	float Number(string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	void Begin()
	{
		begun = true;
		switch (kind)
		{
			case "move":
				from = transform.position;
				// Only x is taken: y, z and a position target are ignored, where iTween's MoveTo
				// moves on all three axes.
				to = new Vector3(Number("x"), from.y, from.z);
				break;
			case "scale":
				from = transform.localScale;
				to = (Vector3)args["scale"];
				break;
			case "fade":
				from = new Vector3(renderer ? renderer.material.color.a : 1f, 0, 0);
				to = new Vector3(Number("alpha"), 0, 0);
				break;
			case "shakeRotation":
				from = transform.localEulerAngles;
				to = new Vector3(Number("x"), Number("y"), Number("z"));
				break;
			default:
				from = transform.localPosition;
				to = args.ContainsKey("amount") ? (Vector3)args["amount"] : new Vector3(Number("x"), Number("y"), Number("z"));
				break;
		}
	}

	void Apply(float p)
	{
		Vector3 jitter = new Vector3((float)shake.NextDouble() * 2 - 1, (float)shake.NextDouble() * 2 - 1, (float)shake.NextDouble() * 2 - 1);
		switch (kind)
		{
			case "move":
				transform.position = Vector3.Lerp(from, to, p);
				break;
			case "scale":
				transform.localScale = Vector3.Lerp(from, to, p);
				break;
			case "fade":
				if (renderer)
					foreach (Material m in renderer.materials)
						m.color = new Color(m.color.r, m.color.g, m.color.b, Mathf.Lerp(from.x, to.x, p));
				break;
			case "shakeRotation":
				transform.localEulerAngles = p < 1 ? from + Vector3.Scale(to, jitter) * (1 - p) : from;
				break;
			case "shakePosition":
				transform.localPosition = p < 1 ? from + Vector3.Scale(to, jitter) * (1 - p) : from;
				break;
			default:
				transform.localPosition = from + to * (float)Math.Sin(p * Math.PI) * (1 - p);
				break;
		}
	}

	void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!begun)
			Begin();
		elapsed += Time.deltaTime;
		float p = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(p);
		if (p < 1)
			return;
		// Only pingPong repeats; loop ends and fires oncomplete like none, where iTween restarts a
		// loop.
		if (args.ContainsKey("looptype") && args["looptype"].ToString() == "pingPong")
		{
			(from, to) = (to, from);
			elapsed = 0;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
