// Stand-in for UnityEngine rendering: renderers, materials, textures, sprites, particles, animator, camera. They hold
// state only; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { objName = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = -1;
		public Material(Shader shader) { this.shader = shader; objName = shader?.name ?? ""; }
		public Material(Material source) { shader = source.shader; objName = source.objName; props = new Dictionary<string, object>(source.props); renderQueue = source.renderQueue; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => props.TryGetValue("_MainTex_ST", out var v) ? (Vector2)v : Vector2.zero; set => props["_MainTex_ST"] = value; }
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
		public void SetFloat(string name, float value) => props[name] = value;
		public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0;
		public void SetInt(string name, int value) => props[name] = (float)value;
		public int GetInt(string name) => (int)GetFloat(name);
		public void SetTexture(string name, Texture value) => props[name] = value;
		public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? v as Texture : null;
		public void SetVector(string name, Vector4 value) => props[name] = value;
		public bool HasProperty(string name) => props.ContainsKey(name);
		public void EnableKeyword(string keyword) { }
		public void DisableKeyword(string keyword) { }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { base.width = width; base.height = height; this.format = format; pixels = new Color[width * height]; }
		public static Texture2D whiteTexture => new Texture2D(4, 4);
		public static Texture2D blackTexture => new Texture2D(4, 4);
		public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool Resize(int width, int height) { base.width = width; base.height = height; pixels = new Color[width * height]; return true; }
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;
		/// <summary>Stand-in: a fixed 8-byte PNG signature (no image is encoded).</summary>
		public byte[] EncodeToPNG() => new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
		public byte[] EncodeToJPG() => new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 };
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { base.width = width; base.height = height; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public static RenderTexture active { get; set; }
		public bool Create() => true;
		public void Release() { }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100;
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, objName = texture?.name ?? "" };
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
	}
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class Renderer : Component
	{
		Material mat;
		Material[] mats;
		[NonSerialized] bool own;
		bool on = true;
		public bool enabled { get => on; set => on = value; }
		public bool isVisible => on && gameObject.activeInHierarchy;
		public bool receiveShadows = true;
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public int sortingOrder, sortingLayerID;
		public string sortingLayerName = "Default";
		public Material sharedMaterial { get => mat; set { mat = value; mats = null; } }
		// like Unity: reading material gives this renderer its own copy of the shared one
		public Material material
		{
			get { if (!own) { mat = mat is null ? new Material((Shader)null) : new Material(mat); mats = null; own = true; } return mat; }
			set { mat = value; mats = null; own = true; }
		}
		public Material[] sharedMaterials { get => mats ?? (mat is null ? new Material[0] : new[] { mat }); set { mats = value; mat = value.Length > 0 ? value[0] : null; } }
		public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }
	public class TrailRenderer : Renderer
	{
		public float time = 5, startWidth = 1, endWidth = 1, minVertexDistance = 0.1f;
		public bool emitting = true, autodestruct;
		public Gradient colorGradient = new Gradient();
		public Color startColor = Color.white, endColor = Color.white;
		public void Clear() { }
	}
	public class LineRenderer : Renderer
	{
		public int positionCount;
		public float startWidth = 1, endWidth = 1;
		public Color startColor = Color.white, endColor = Color.white;
		public void SetPosition(int index, Vector3 position) { }
	}

	public struct GradientColorKey
	{
		public Color color; public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}
	public struct GradientAlphaKey
	{
		public float alpha, time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}
	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
		public Color Evaluate(float t)
		{
			Color c = Key(colorKeys.Length, i => colorKeys[i].time, i => (Vector4)colorKeys[i].color, t);
			c.a = Key(alphaKeys.Length, i => alphaKeys[i].time, i => new Vector4(alphaKeys[i].alpha, 0, 0, 0), t).x;
			return c;
		}
		static Vector4 Key(int n, Func<int, float> time, Func<int, Vector4> val, float t)
		{
			if (n == 0) return Vector4.one;
			if (t <= time(0)) return val(0);
			for (int i = 1; i < n; i++)
				if (t <= time(i)) { float k = (t - time(i - 1)) / Math.Max(1e-6f, time(i) - time(i - 1)); return val(i - 1) + (val(i) - val(i - 1)) * k; }
			return val(n - 1);
		}
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
	}
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int length => keys.Length;
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) => Linear(t0, v0, t1, v1);
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / Math.Max(1e-6f, keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
	public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
	public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }

	public class ParticleSystem : Component
	{
		[Serializable]
		public struct MinMaxGradient
		{
			public ParticleSystemGradientMode mode;
			public Color color, colorMin, colorMax;
			public Gradient gradient, gradientMin, gradientMax;
			public MinMaxGradient(Color color) : this() { this.color = colorMin = colorMax = color; mode = ParticleSystemGradientMode.Color; }
			public MinMaxGradient(Color min, Color max) : this() { colorMin = min; colorMax = max; color = max; mode = ParticleSystemGradientMode.TwoColors; }
			public MinMaxGradient(Gradient gradient) : this() { this.gradient = gradient; mode = ParticleSystemGradientMode.Gradient; }
			public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
			public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
		}
		[Serializable]
		public struct MinMaxCurve
		{
			public ParticleSystemCurveMode mode;
			public float constant, constantMin, constantMax, curveMultiplier;
			public MinMaxCurve(float constant) : this() { this.constant = constantMin = constantMax = constant; }
			public MinMaxCurve(float min, float max) : this() { constantMin = min; constantMax = constant = max; mode = ParticleSystemCurveMode.TwoConstants; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}
		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value; }
			public MinMaxCurve startSpeed { get => ps.startSpeed; set => ps.startSpeed = value; }
			public float startSpeedMultiplier { get => ps.startSpeed.constant; set => ps.startSpeed.constant = value; }
			public MinMaxCurve startSize { get => ps.startSize; set => ps.startSize = value; }
			public float startSizeMultiplier { get => ps.startSize.constant; set => ps.startSize.constant = value; }
			public MinMaxCurve startLifetime { get => ps.startLifetime; set => ps.startLifetime = value; }
			public MinMaxCurve gravityModifier { get => ps.gravityModifier; set => ps.gravityModifier = value; }
			public float duration { get => ps.duration; set => ps.duration = value; }
			public bool loop { get => ps.loop; set => ps.loop = value; }
			public bool playOnAwake { get => ps.playOnAwake; set => ps.playOnAwake = value; }
			public int maxParticles { get => ps.maxParticles; set => ps.maxParticles = value; }
			public float simulationSpeed { get => ps.simulationSpeed; set => ps.simulationSpeed = value; }
		}
		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public bool enabled { get => ps.emissionEnabled; set => ps.emissionEnabled = value; }
			public MinMaxCurve rateOverTime { get => ps.rateOverTime; set => ps.rateOverTime = value; }
			public float rateOverTimeMultiplier { get => ps.rateOverTime.constant; set => ps.rateOverTime.constant = value; }
			public MinMaxCurve rateOverDistance { get => ps.rateOverDistance; set => ps.rateOverDistance = value; }
		}

		// module state (serialized, so Instantiate copies it)
		public MinMaxGradient startColor = new MinMaxGradient(Color.white);
		public MinMaxCurve startSpeed = 5, startSize = 1, startLifetime = 5, gravityModifier = 0, rateOverTime = 10, rateOverDistance = 0;
		public float duration = 5, simulationSpeed = 1;
		public bool loop = true, playOnAwake = true, emissionEnabled = true;
		public int maxParticles = 1000;
		[NonSerialized] bool playing, paused, woke;
		[NonSerialized] float clock;

		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);
		public bool isPlaying => playing && !paused;
		public bool isPaused => paused;
		public bool isStopped => !playing;
		public bool isEmitting => playing && !paused && emissionEnabled;
		public int particleCount => 0;
		public float time { get => clock; set => clock = value; }
		public void Play() => Play(true);
		public void Play(bool withChildren) { playing = true; paused = false; Children(withChildren, p => p.Play(false)); }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { playing = paused = false; clock = 0; Children(withChildren, p => p.Stop(false, stopBehavior)); }
		public void Pause() => Pause(true);
		public void Pause(bool withChildren) { if (playing) paused = true; Children(withChildren, p => p.Pause(false)); }
		public void Clear() => Clear(true);
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { clock += t; }
		public void Simulate(float t, bool withChildren, bool restart) { clock = restart ? t : clock + t; }
		public bool IsAlive() => playing;
		public bool IsAlive(bool withChildren) => playing;
		void Children(bool with, Action<ParticleSystem> a)
		{
			if (!with) return;
			foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (!ReferenceEquals(p, this)) a(p);
		}
		internal override void Sync(bool active)
		{
			if (active && !woke && playOnAwake) Play(false);
			woke = active;
		}
	}

	public class ParticleSystemRenderer : Renderer { }

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;
		public void Play(string stateName) => Play(stateName, -1, 0);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0);
		public void Play(string stateName, int layer, float normalizedTime) => parameters["state"] = stateName;
		public void SetTrigger(string name) => parameters[name] = true;
		public void ResetTrigger(string name) => parameters.Remove(name);
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
		public void Rebind() { }
		public void Update(float deltaTime) { }
	}
	public class RuntimeAnimatorController : Object { }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth, aspect = Screen.width / (float)Screen.height;
		public bool orthographic;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main { get { foreach (var c in PlayerLoop.Live<Camera>()) if (c.CompareTag("MainCamera")) return c; return null; } }
		public static Camera current => main;
		public void Render() { }
		// perspective projection about the camera's transform (x right, y up, z forward)
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = transform.InverseTransformPoint(p);
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Max(l.z, 1e-6f);
			return new Vector3((l.x / (h * aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * s.z;
			return transform.TransformPoint(new Vector3((s.x / Screen.width * 2 - 1) * h * aspect, (s.y / Screen.height * 2 - 1) * h, s.z));
		}
		public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public class Light : Behaviour
	{
		public LightType type = LightType.Directional;
		public Color color = Color.white;
		public float intensity = 1, range = 10;
		public LightShadows shadows;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = Color.gray;
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
	}
}
