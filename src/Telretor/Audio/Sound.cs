using UnityEngine;

namespace Telretor.Audio
{
	/// <summary>Sound effects, with their on/off state kept in Storage (ON unless turned off).</summary>
	public static class Sound
	{
		/// <summary>On or off.</summary>
		public enum __n0c8365de06ea0623a402b4ef
		{
			ON = 0,
			OFF = 1
		}

		const string StateKey = "telretor.audio.sound.state";

		public static __n0c8365de06ea0623a402b4ef __ne168ea6028c828bb161e532e
		{
			get { return (__n0c8365de06ea0623a402b4ef)global::Storage.GetInt(StateKey); }
		}

		/// <summary>Turns sound off when it is on, and on when it is off.</summary>
		public static void ChangeState()
		{
			var state = __ne168ea6028c828bb161e532e == __n0c8365de06ea0623a402b4ef.ON ? __n0c8365de06ea0623a402b4ef.OFF : __n0c8365de06ea0623a402b4ef.ON;
			global::Storage.SetInt(StateKey, (int)state);
			global::Storage.Save();
		}

		/// <summary>
		/// Plays the source from its start while sound is on. A volume or pitch of 0 or more is set first; a
		/// negative one keeps the source's own.
		/// </summary>
		public static void Play(AudioSource source, double volume = -1, double pitch = -1)
		{
			if (source == null || __ne168ea6028c828bb161e532e != __n0c8365de06ea0623a402b4ef.ON)
			{
				return;
			}

			if (volume >= 0)
			{
				source.volume = (float)volume;
			}

			if (pitch >= 0)
			{
				source.pitch = (float)pitch;
			}

			source.Stop();
			source.Play();
		}

		public static void Stop(AudioSource source)
		{
			if (source != null)
			{
				source.Stop();
			}
		}
	}
}
