using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Audio
{
	/// <summary>
	/// Music, with its on/off state kept in Storage (ON unless turned off). Music that is off keeps playing
	/// muted, so the song's clock runs on. Fade changes the volume over time; Play, Stop and a new Fade end
	/// the fade running on the same source.
	/// </summary>
	public static class Music
	{
		/// <summary>On or off.</summary>
		public enum __n5ab1085b4aff56b020824608
		{
			ON = 0,
			OFF = 1
		}

		const string StateKey = "telretor.audio.music.state";

		static readonly List<AudioSource> sources = new List<AudioSource>();
		static readonly Dictionary<AudioSource, object> fades = new Dictionary<AudioSource, object>();

		public static __n5ab1085b4aff56b020824608 __ne168ea6028c828bb161e532e
		{
			get { return (__n5ab1085b4aff56b020824608)global::Storage.GetInt(StateKey); }
		}

		/// <summary>Turns music off when it is on, and on when it is off; the music sources follow at once.</summary>
		public static void ChangeState()
		{
			var state = __ne168ea6028c828bb161e532e == __n5ab1085b4aff56b020824608.ON ? __n5ab1085b4aff56b020824608.OFF : __n5ab1085b4aff56b020824608.ON;
			global::Storage.SetInt(StateKey, (int)state);
			global::Storage.Save();

			sources.RemoveAll(source => source == null);

			foreach (var source in sources)
			{
				source.mute = state == __n5ab1085b4aff56b020824608.OFF;
			}
		}

		/// <summary>
		/// Plays the source on from where it is (a source already playing carries on), at the volume and pitch.
		/// </summary>
		public static void Play(AudioSource source, double volume, double pitch)
		{
			if (source == null)
			{
				return;
			}

			Prepare(source);
			source.volume = (float)volume;
			source.pitch = (float)pitch;
			Start(source);
		}

		public static void Stop(AudioSource source)
		{
			if (source == null)
			{
				return;
			}

			fades.Remove(source);
			source.Stop();
		}

		/// <summary>
		/// Moves the volume from `from` to `to` over duration seconds, then calls done with the source. A
		/// rising fade starts a source that is not playing.
		/// </summary>
		public static void Fade(AudioSource source, double duration, double from, double to, Action<AudioSource> done)
		{
			if (source == null)
			{
				return;
			}

			Prepare(source);

			source.volume = (float)from;

			if (to > from)
			{
				Start(source);
			}

			var fade = new object();
			fades[source] = fade;

			double elapsed = 0;

			Telretor.Platform.Dispatcher.Run((deltaTime)=> {
				object current;

				if (source == null || !fades.TryGetValue(source, out current) || current != fade)
				{
					return false;
				}

				elapsed += deltaTime;

				double t = duration > 0 ? System.Math.Min(1.0, elapsed / duration) : 1.0;
				source.volume = (float)(from + (to - from) * t);

				if (t < 1.0)
				{
					return true;
				}

				fades.Remove(source);

				if (done != null)
				{
					done(source);
				}

				return false;
			});
		}

		/// <summary>Ends the fade running on the source and mutes it when music is off.</summary>
		static void Prepare(AudioSource source)
		{
			fades.Remove(source);

			if (!sources.Contains(source))
			{
				sources.Add(source);
			}

			source.mute = __ne168ea6028c828bb161e532e == __n5ab1085b4aff56b020824608.OFF;
		}

		static void Start(AudioSource source)
		{
			if (!source.isPlaying)
			{
				float time = source.time;
				source.Play();
				source.time = time;
			}
		}
	}
}
