// Stand-in for UnityEngine audio: AudioSource with a playback clock (plays nothing), AudioClip sized from a WAV header.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MPEG = 13, OGGVORBIS = 14, WAV = 20 }
	public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

	public sealed class AudioClip : Object
	{
		public int samples { get; private set; }
		public int frequency { get; private set; } = 44100;
		public int channels { get; private set; } = 1;
		public float length => frequency > 0 ? (float)samples / frequency : 0;
		public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
		public bool LoadAudioData() => true;
		public bool UnloadAudioData() => true;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { objName = name, samples = lengthSamples, channels = channels, frequency = frequency };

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
					return Create(name, size / frame, ch, rate, false);
				}
				pos += 8 + size + (size & 1);
			}
			return null;
		}
		internal static AudioClip FromFile(string path) => File.Exists(path) ? FromWav(Path.GetFileNameWithoutExtension(path), File.ReadAllBytes(path)) : null;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, panStereo, spatialBlend, minDistance = 1, maxDistance = 500;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause, bypassEffects;
		public int priority = 128;
		[NonSerialized] float clock;
		[NonSerialized] bool playing, paused, woke;

		public bool isPlaying => playing && !paused;
		public float time
		{
			get => clock;
			set => clock = clip is null ? 0 : Mathf.Clamp(value, 0, clip.length);
		}
		public int timeSamples { get => clip is null ? 0 : (int)(clock * clip.frequency); set => time = clip is null ? 0 : (float)value / clip.frequency; }
		public void Play() { if (clip is null) return; if (playing && !paused) clock = 0; playing = true; paused = false; if (clock >= clip.length) clock = 0; }
		public void Play(ulong delay) => Play();
		public void PlayDelayed(float delay) => Play();
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Pause() { if (playing) paused = true; }
		public void UnPause() { if (playing) paused = false; }
		public void Stop() { playing = paused = false; clock = 0; }

		internal override void Sync(bool active)
		{
			bool on = active && enabled;
			if (on && !woke && playOnAwake && clip is not null) Play();
			if (!on && woke) Stop();
			woke = on;
		}

		internal static void Step(float dt)
		{
			if (AudioListener.pause) return;
			foreach (var s in PlayerLoop.Live<AudioSource>())
			{
				if (!s.isPlaying || s.clip is null) continue;
				float len = s.clip.length;
				s.clock += dt * Mathf.Abs(s.pitch);
				if (s.clock < len) continue;
				if (s.loop && len > 0) s.clock %= len;
				else s.Stop();
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}
}
