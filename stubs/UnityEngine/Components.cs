// Stand-in for the Unity engine: sound, animation, renderers, text and UI images. Nothing is drawn
// or heard; each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		bool playing;

		/// <summary>Host part: every clip this source has played, in order, for the tests.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Plays one named state at a time; a state plays until it is stopped or replaced.</summary>
	public class Animation : Behaviour
	{
		string current;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public bool IsPlaying(string name) { return playing && current == name; }

		public bool Play() { playing = true; return true; }
		public bool Play(string animation) { current = animation; playing = true; return true; }
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop(string name) { if (current == name) playing = false; }
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts import this namespace and call nothing in it; scenes load through Application.</summary>
	internal static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>GunSelection imports this namespace and calls nothing in it.</summary>
	internal static class Social { }
}
