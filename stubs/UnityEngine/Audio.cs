// Stand-in for UnityEngine audio: AudioSource with a playback clock (plays nothing), AudioClip sized from a WAV header.
using System;
using System.Text;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		int samples, frequency;
		public float length => frequency > 0 ? (float)samples / frequency : 0;
		internal static AudioClip Create(string name, int lengthSamples, int frequency) =>
			new AudioClip { objName = name, samples = lengthSamples, frequency = frequency };

		/// <summary>Reads a RIFF/WAVE header; null when the bytes are not a WAV file.</summary>
		internal static AudioClip FromWav(string name, byte[] b)
		{
			if (b == null || b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE") return null;
			int ch = 1, rate = 44100, bits = 16, pos = 12;
			while (pos + 8 <= b.Length)
			{
				string id = Encoding.ASCII.GetString(b, pos, 4);
				int size = BitConverter.ToInt32(b, pos + 4);
				if (id == "fmt " && pos + 24 <= b.Length) { ch = BitConverter.ToInt16(b, pos + 10); rate = BitConverter.ToInt32(b, pos + 12); bits = BitConverter.ToInt16(b, pos + 22); }
				if (id == "data")
				{
					size = Math.Min(size < 0 ? int.MaxValue : size, b.Length - pos - 8);
					int frame = Math.Max(1, ch * bits / 8);
					return Create(name, size / frame, rate);
				}
				pos += 8 + size + (size & 1);
			}
			return null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute;
		[NonSerialized] float clock;
		[NonSerialized] bool playing, paused, woke;

		public bool isPlaying => playing && !paused;
		public float time
		{
			get => clock;
			set => clock = clip is null ? 0 : Mathf.Clamp(value, 0, clip.length);
		}
		public void Play() { if (clip is null) return; if (playing && !paused) clock = 0; playing = true; paused = false; if (clock >= clip.length) clock = 0; }
		public void Pause() { if (playing) paused = true; }
		public void Stop() { playing = paused = false; clock = 0; }

		// play on awake
		internal override void Sync(bool active)
		{
			bool on = active && enabled;
			// Plays on every activation that finds a clip; this stub has no playOnAwake switch,
			// unlike Unity, where turning that setting off keeps a source silent on activation.
			if (on && !woke && clip is not null) Play();
			if (!on && woke) Stop();
			woke = on;
		}

		internal static void Step(float dt)
		{
			foreach (var s in PlayerLoop.Live<AudioSource>())
			{
				if (!s.isPlaying || s.clip is null) continue;
				s.clock += dt * Mathf.Abs(s.pitch);
				if (s.clock >= s.clip.length) s.Stop();
			}
		}
	}
}
