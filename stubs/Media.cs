// Stand-in for the Unity engine's sound, animation, coroutine waits and editor attribute.
// A clip that starts prints "sound NAME".
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float until;

		public bool isPlaying { get { return Time.time < until; } }

		public void Play()
		{
			if (!enabled)
				return;
			Console.WriteLine("sound " + clip.name);
			until = Time.time + clip.length;
		}

		/// <summary>
		/// The position is ignored here, unlike Unity, which plays the clip from a temporary source
		/// placed there.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class Animation : Behaviour
	{
		AnimationClip[] clips = new AnimationClip[0];
		float until;

		public bool isPlaying { get { return Time.time < until; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			clips = Array.FindAll(clips, c => c.name != newName);
			Array.Resize(ref clips, clips.Length + 1);
			clips[clips.Length - 1] = new AnimationClip(newName, clip.length);
		}

		public bool Play(string animation)
		{
			var clip = Array.Find(clips, c => c.name == animation);
			if (clip != null)
				until = Time.time + clip.length;
			return clip != null;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped here; Unity shows it in the editor's component menu.
		/// </summary>
		public AddComponentMenu(string menuName)
		{
		}
	}
}
