// Stand-in for UnityEngine data access: PlayerPrefs (persisted to a JSON file), JsonUtility (System.Text.Json, public
// fields), Resources (the output's Resources folder), TextAsset, WWW (local files only; an
// Android package entry jar:file://…!/assets/X reads X from the streaming assets folder, as the player ships it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
		}
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		static string path = "playerprefs.json";
		static Store store;
		/// <summary>Stand-in only: the file where the prefs persist (Save and every Set write it).</summary>
		public static string FilePath { get => path; set { path = value; store = null; } }
		static Store S => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options) : new Store();
		public static void SetInt(string key, int value) { S.ints[key] = value; Save(); }
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void Save()
		{
			var dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllText(path, JsonSerializer.Serialize(S, options));
		}
	}

	public static class JsonUtility
	{
		// Unity's rules: public fields and [SerializeField] fields; no properties, no [NonSerialized]
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { Fields } },
		};
		static void Fields(JsonTypeInfo ti)
		{
			if (ti.Kind != JsonTypeInfoKind.Object) return;
			for (int i = ti.Properties.Count - 1; i >= 0; i--)
				if (ti.Properties[i].AttributeProvider is PropertyInfo || ti.Properties[i].AttributeProvider is FieldInfo f && f.IsDefined(typeof(NonSerializedAttribute)))
					ti.Properties.RemoveAt(i);
			foreach (var f in ti.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.IsDefined(typeof(SerializeField)))
				{
					var p = ti.CreateJsonPropertyInfo(f.FieldType, f.Name);
					p.Get = f.GetValue; p.Set = f.SetValue;
					ti.Properties.Add(p);
				}
		}
		public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(string name, byte[] bytes) { objName = name; data = bytes; }
		public string text => Encoding.UTF8.GetString(data);
	}

	public static class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		/// <summary>A text asset from the file; blank art for a sprite or texture.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(Root, path);
			string name = Path.GetFileName(path);
			if (systemTypeInstance == typeof(TextAsset)) return File.Exists(file) ? new TextAsset(name, File.ReadAllBytes(file)) : null;
			if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = name };
			if (systemTypeInstance == typeof(Texture)) return new Texture { name = name };
			return null;
		}
	}

	/// <summary>Reads local files only: a path, a file:// URL, or an Android package entry jar:file://…!/assets/X.
	/// Other URLs read nothing. A coroutine that yields it goes on in the next frame.</summary>
	public class WWW : IDisposable
	{
		readonly string url;
		byte[] data;
		public WWW(string url)
		{
			this.url = url;
			string path = url;
			int entry = url.IndexOf("!/assets/");
			if (url.StartsWith("jar:file://") && entry >= 0) path = Path.Combine(Application.streamingAssetsPath, url.Substring(entry + 9));
			else if (url.StartsWith("file://")) path = Uri.UnescapeDataString(url.Substring(7));
			else if (url.Contains("://")) return;
			if (File.Exists(path)) data = File.ReadAllBytes(path);
		}
		public AudioClip GetAudioClip()
		{
			if (data is null) return null;
			var name = Path.GetFileNameWithoutExtension(url);
			return AudioClip.FromWav(name, data) ?? AudioClip.Create(name, 0, 44100);
		}
		// releases the read bytes; a clip taken before keeps its own samples
		public void Dispose() { data = null; }
	}
}
