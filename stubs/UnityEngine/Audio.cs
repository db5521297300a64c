// Stand-in of Unity's audio: nothing is heard, but a source plays for its clip's length (in real time, paused
// with AudioListener.pause) and every sound started is noted in Engine.Sounds.
using System;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		float volumeLevel = 1, played;
		bool playing;
		public AudioClip clip { get; set; }
		public float volume { get => volumeLevel; set => volumeLevel = Mathf.Clamp01(value); }
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float dopplerLevel { get; set; } = 1;
		public float spread { get; set; }
		public float minDistance { get; set; } = 1;
		public bool isPlaying => playing && !destroyed;

		public void Play()
		{
			if (!clip) return;
			playing = true;
			played = 0;
			Engine.Sounds.Add($"{name}: {clip.name}");
		}
		public void Stop() => playing = false;
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		/// <summary>
		/// PlayOneShot only records the clip in this stub and ignores volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip) Engine.Sounds.Add($"{name}: {clip.name} (one shot)"); }

		internal static void AdvanceAll(float realSeconds)
		{
			foreach (var a in Engine.Live.SelectMany(go => go.components.OfType<AudioSource>()).Where(a => a.playing && !a.destroyed))
			{
				a.played += realSeconds * Math.Abs(a.pitch);
				if (a.played >= a.clip.length) { if (a.loop) a.played -= a.clip.length; else a.playing = false; }
			}
		}
		internal override Component CloneComponent() { var a = (AudioSource)base.CloneComponent(); a.playing = false; a.played = 0; return a; }
	}

	public static class AudioListener
	{
		static float level = 1;
		public static bool pause { get; set; }
		public static float volume { get => level; set => level = value; }
	}
}
