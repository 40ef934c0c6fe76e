// Stand-in for the game engine (not on these machines): sound and animation keep their state and
// log what plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip : Object
	{
		public float length;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1f, pitch = 1f;
		public AudioRolloffMode rolloffMode;
		float playingUntil = -1f;

		public bool isPlaying { get { return playingUntil < 0 ? false : loop || Time.unscaledTime < playingUntil; } }

		public void Play() { PlayDelayed(0); }

		public void PlayDelayed(float delay)
		{
			if (clip == null)
				return;
			playingUntil = Time.unscaledTime + delay + clip.length;
			Debug.Log("Sound: " + clip.name + " on " + name + (delay > 0 ? " after " + delay + " s" : "") + (loop ? ", looping" : ""));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null)
				Debug.Log("Sound: " + oneShot.name + " on " + name);
		}

		public void Stop() { playingUntil = -1f; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public string playing;

		/// <summary>
		/// In this stub, Play() with no argument plays an animation named after the object; Unity
		/// plays the component's default clip.
		/// </summary>
		public void Play() { Play(name); }

		public void Play(string animation)
		{
			playing = animation;
			Debug.Log("Animation: " + animation + " on " + name);
		}

		public void Stop() { playing = null; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public int state;

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

		public void Play(int stateNameHash)
		{
			state = stateNameHash;
			Debug.Log("Animator: state " + stateNameHash + " on " + name);
		}
	}
}
