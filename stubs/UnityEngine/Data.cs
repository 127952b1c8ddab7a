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
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		static string path = "playerprefs.json";
		static Store store;
		/// <summary>Stand-in only: the file where the prefs persist (Save and every Set write it).</summary>
		public static string FilePath { get => path; set { path = value; store = null; } }
		static Store S => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options) : new Store();
		static void Set<T>(Dictionary<string, T> d, string key, T value) { DeleteKey(key, false); d[key] = value; Save(); }
		public static void SetInt(string key, int value) => Set(S.ints, key, value);
		public static void SetFloat(string key, float value) => Set(S.floats, key, value);
		public static void SetString(string key, string value) => Set(S.strings, key, value);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
		public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
		public static void DeleteKey(string key) => DeleteKey(key, true);
		static void DeleteKey(string key, bool save) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); if (save) Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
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
		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		public static object FromJson(string json, Type type) => string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize(json, type, options);
		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) =>
			obj is null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			var ti = options.GetTypeInfo(objectToOverwrite.GetType());
			using var doc = JsonDocument.Parse(json);
			foreach (var e in doc.RootElement.EnumerateObject())
				foreach (var p in ti.Properties)
					if (p.Name == e.Name && p.Set != null) p.Set(objectToOverwrite, e.Value.Deserialize(p.PropertyType, options));
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(string name, byte[] bytes) { objName = name; data = bytes; }
		public string text => Encoding.UTF8.GetString(data);
		public byte[] bytes => data;
		public override string ToString() => text;
	}

	public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

	public static class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(Root, path);
			string name = Path.GetFileName(path);
			var t = systemTypeInstance ?? typeof(Object);
			if (t.IsAssignableFrom(typeof(TextAsset)))
				foreach (var ext in new[] { "", ".txt", ".json", ".bytes", ".xml", ".csv" })
					if (File.Exists(file + ext)) return new TextAsset(name, File.ReadAllBytes(file + ext));
			if (t.IsAssignableFrom(typeof(AudioClip)))
			{
				var clip = AudioClip.FromFile(file + ".wav");
				if (clip is not null) return clip;
			}
			if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
			if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			return null;
		}
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var l = new List<T>();
			var dir = Path.Combine(Root, path);
			if (Directory.Exists(dir))
				foreach (var f in Directory.GetFiles(dir))
					if (Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f))) is T o) l.Add(o);
			return l.ToArray();
		}
		public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { asset = Load(path, type) };
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	/// <summary>Reads local files only: a path, a file:// URL, or an Android jar:file://ARCHIVE!/ENTRY URL (read as ARCHIVE/ENTRY).
	/// Other URLs fail with an error.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly byte[] data;
		public WWW(string url)
		{
			this.url = url;
			string path = url;
			if (url.StartsWith("jar:file://")) { var parts = url.Substring(11).Split('!', 2); path = parts.Length > 1 && parts[1].StartsWith("/assets/") ? Path.Combine(Application.streamingAssetsPath, parts[1].Substring(8)) : parts[0] + (parts.Length > 1 ? parts[1] : ""); }
			else if (url.StartsWith("file://")) path = Uri.UnescapeDataString(url.Substring(7));
			else if (url.Contains("://")) { error = "Cannot resolve destination host"; return; }
			if (File.Exists(path)) data = File.ReadAllBytes(path);
			else error = "Couldn't open file " + path;
		}
		public string url { get; }
		public string error { get; }
		public bool isDone => true;
		public float progress => 1;
		public float uploadProgress => 1;
		public int bytesDownloaded => data?.Length ?? 0;
		public byte[] bytes => data ?? new byte[0];
		public string text => data is null ? "" : Encoding.UTF8.GetString(data);
		public Dictionary<string, string> responseHeaders => new Dictionary<string, string>();
		public Texture2D texture => new Texture2D(2, 2);
		public AudioClip audioClip => GetAudioClip();
		public AudioClip GetAudioClip() => GetAudioClip(true, false, AudioType.UNKNOWN);
		public AudioClip GetAudioClip(bool threeD) => GetAudioClip(threeD, false, AudioType.UNKNOWN);
		public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD, stream, AudioType.UNKNOWN);
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
		{
			if (data is null) return null;
			var name = Path.GetFileNameWithoutExtension(url);
			return AudioClip.FromWav(name, data) ?? AudioClip.Create(name, 0, 1, 44100, stream);
		}
		public override bool keepWaiting => false;
		public void Dispose() { }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
		public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
	}
}
