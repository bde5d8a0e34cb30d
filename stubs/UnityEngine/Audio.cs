// Stand-in for the Unity engine: audio clips and sources, legacy Animation (no sound, no pose: only play timing).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class AudioClip : Object {
		// Seconds; set by the host or by Create.
		public float length { get; set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	// Playback runs in unscaled time (Time.realtimeSinceStartup), at |pitch| times the clip's speed.
	public sealed class AudioSource : Behaviour {
		AudioClip current;
		float pitchValue = 1f;
		bool playing;
		float startedAt;      // realtime when playback last (re)started
		float startPosition;  // clip position at startedAt, or the position Play starts from
		float oneShotsEnd = float.NegativeInfinity;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }

		// Changing the clip stops the one playing.
		public AudioClip clip {
			get { return current; }
			set {
				current = value;
				playing = false;
				startPosition = 0f;
			}
		}

		public float pitch {
			get { return pitchValue; }
			set {
				if (ClipRunning) Seek(Position);
				pitchValue = value;
			}
		}

		// Playback position in the current clip, in seconds; setting it seeks.
		public float time {
			get {
				if (!ClipRunning) return startPosition;
				return loop && current.length > 0f ? Position % current.length : Position;
			}
			set { Seek(value); }
		}

		public bool isPlaying { get { return Time.realtimeSinceStartup < oneShotsEnd || ClipRunning; } }

		float Position { get { return startPosition + (Time.realtimeSinceStartup - startedAt) * Math.Abs(pitchValue); } }

		bool ClipRunning {
			get {
				if (playing && !loop && Position >= current.length) {
					playing = false;
					startPosition = 0f;
				}
				return playing;
			}
		}

		void Seek(float position) {
			startPosition = position;
			startedAt = Time.realtimeSinceStartup;
		}

		// Plays clip from time (from the start when it is already playing).
		public void Play() {
			if (current == null) return;
			Seek(ClipRunning ? 0f : startPosition);
			playing = true;
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (clip == null) return;
			float end = Time.realtimeSinceStartup + clip.length / Math.Abs(pitchValue);
			if (end > oneShotsEnd) oneShotsEnd = end;
		}
	}

	public sealed class AnimationClip : Object {
		// Seconds; set by the host.
		public float length { get; set; }
	}

	// Legacy Animation: a played clip runs for its length in scaled time (Time.time).
	public sealed class Animation : Behaviour {
		List<AnimationClip> clips = new List<AnimationClip>();
		List<string> names = new List<string>();
		float playingUntil = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void AddClip(AnimationClip clip, string newName) {
			int i = names.IndexOf(newName);
			if (i >= 0) clips[i] = clip;
			else {
				clips.Add(clip);
				names.Add(newName);
			}
		}

		// False when no clip has that name.
		public bool Play(string animation) {
			int i = names.IndexOf(animation);
			if (i < 0 || clips[i] == null) return false;
			playingUntil = Time.time + clips[i].length;
			return true;
		}
	}
}
