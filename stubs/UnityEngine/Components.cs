// A plain stand-in for the Unity engine, not an engine: animation, particles, sprites and sound with no output.
// They keep what the scripts set and what they play, so the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		string name;

		public AnimatorStateInfo(string name) { this.name = name; }

		public bool IsName(string stateName) { return name == stateName; }
	}

	// No state machine: the host sets the current state's name.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string currentState = "";

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(currentState); }
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1, startLifetime = 1;
		public bool enableEmission = true;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public string sortingLayerName = "Default";
		public bool enabled = true;
	}

	public class Canvas : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }

		internal override Component Copy()
		{
			AudioSource copy = (AudioSource)base.Copy();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}
}
