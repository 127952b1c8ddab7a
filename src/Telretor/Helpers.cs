// The maker's framework: global helpers (Math, ColorHSL, Storage over PlayerPrefs, Times in whole seconds of the
// wall clock, List<T>.Random()).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random draws over the engine's seedable Random, and small number helpers.
/// </summary>
public static class Math
{
	/// <summary>
	/// A whole number from min to max, both included.
	/// </summary>
	public static int Random(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}

	/// <summary>
	/// A number from min to max.
	/// </summary>
	public static float Random(double min, double max)
	{
		return UnityEngine.Random.Range((float)min, (float)max);
	}

	/// <summary>
	/// True with the given chance in percent (50 is even odds).
	/// </summary>
	public static bool Probably(double percent)
	{
		return UnityEngine.Random.Range(0f, 100f) < percent;
	}

	public static float Abs(float value)
	{
		return value < 0 ? -value : value;
	}

	public static float Min(float a, float b)
	{
		return a < b ? a : b;
	}
}

/// <summary>
/// A colour as hue, saturation and lightness (each 0 to 1) and alpha.
/// </summary>
public struct ColorHSL
{
	public float h;
	public float s;
	public float l;
	public float a;

	public static ColorHSL FromColor(Color color)
	{
		float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
		float min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
		ColorHSL hsl = new ColorHSL { l = (max + min) / 2f, a = color.a };
		float d = max - min;
		if (d <= 0f)
		{
			return hsl;
		}
		hsl.s = hsl.l > 0.5f ? d / (2f - max - min) : d / (max + min);
		if (max == color.r)
		{
			hsl.h = (color.g - color.b) / d + (color.g < color.b ? 6f : 0f);
		}
		else if (max == color.g)
		{
			hsl.h = (color.b - color.r) / d + 2f;
		}
		else
		{
			hsl.h = (color.r - color.g) / d + 4f;
		}
		hsl.h /= 6f;
		return hsl;
	}

	public static Color ToColor(ColorHSL hsl)
	{
		if (hsl.s <= 0f)
		{
			return new Color(hsl.l, hsl.l, hsl.l, hsl.a);
		}
		float q = hsl.l < 0.5f ? hsl.l * (1f + hsl.s) : hsl.l + hsl.s - hsl.l * hsl.s;
		float p = 2f * hsl.l - q;
		return new Color(Hue(p, q, hsl.h + 1f / 3f), Hue(p, q, hsl.h), Hue(p, q, hsl.h - 1f / 3f), hsl.a);
	}

	static float Hue(float p, float q, float t)
	{
		if (t < 0f) t += 1f;
		if (t > 1f) t -= 1f;
		if (t < 1f / 6f) return p + (q - p) * 6f * t;
		if (t < 1f / 2f) return q;
		if (t < 2f / 3f) return p + (q - p) * (2f / 3f - t) * 6f;
		return p;
	}
}

/// <summary>
/// The game's stored values, kept in PlayerPrefs.
/// </summary>
public static class Storage
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) != 0;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}

/// <summary>
/// Times in whole seconds of the wall clock.
/// </summary>
public static class Times
{
	/// <summary>
	/// Now, in seconds since 1970.
	/// </summary>
	public static int Now()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public static int Hours(int hours)
	{
		return hours * 3600;
	}

	public static int Minutes(int minutes)
	{
		return minutes * 60;
	}

	/// <summary>
	/// Whole hours left until the time; below zero once it has passed.
	/// </summary>
	public static int HoursLeft(int time)
	{
		return (time - Now()) / 3600;
	}

	/// <summary>
	/// The minutes part (0 to 59) of the time left until the time; below zero once it has passed.
	/// </summary>
	public static int MinutesLeft(int time)
	{
		return (time - Now()) / 60 % 60;
	}

	/// <summary>
	/// The seconds part (0 to 59) of the time left until the time; below zero once it has passed.
	/// </summary>
	public static int SecondsLeft(int time)
	{
		return (time - Now()) % 60;
	}

	/// <summary>
	/// Two digits, as clocks show them: 5 gives "05".
	/// </summary>
	public static string Decorate(int value)
	{
		return value.ToString("00");
	}

	/// <summary>
	/// Whether at least the hours have passed since the time stored under the key.
	/// </summary>
	public static bool HoursElapsedSince(string key, int hours)
	{
		return Now() - Storage.GetInt(key) >= Hours(hours);
	}
}

public static class ListExtensions
{
	/// <summary>
	/// An entry of the list drawn at random.
	/// </summary>
	public static T Random<T>(this List<T> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}
}

namespace Telretor.Application
{
	/// <summary>
	/// The global Storage under the name the game's code uses; declared here because the namespace
	/// Telretor.Storage would otherwise catch the name inside Telretor.
	/// </summary>
	public static class Storage
	{
		public static int GetInt(string key)
		{
			return global::Storage.GetInt(key);
		}

		public static void SetInt(string key, int value)
		{
			global::Storage.SetInt(key, value);
		}

		public static bool GetBool(string key)
		{
			return global::Storage.GetBool(key);
		}

		public static void SetBool(string key, bool value)
		{
			global::Storage.SetBool(key, value);
		}

		public static void Save()
		{
			global::Storage.Save();
		}
	}
}

namespace Telretor.Storage
{
}
