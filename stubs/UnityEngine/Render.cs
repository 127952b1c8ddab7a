// Stand-in for UnityEngine rendering: renderers, materials, textures, sprites, particles, animator, camera. They hold
// state only; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1 }
}

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with the given name. Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { objName = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { objName = shader?.name ?? ""; }
		public Material(Material source) { objName = source.objName; props = new Dictionary<string, object>(source.props); }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
		public void SetTexture(string name, Texture value) => props[name] = value;
		public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? v as Texture : null;
	}

	public class Texture : Object { }
	public class RenderTexture : Texture { }
	public class Sprite : Object { }

	public class Renderer : Component
	{
		Material mat;
		[NonSerialized] bool own;
		public bool receiveShadows = true;
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		// like Unity: reading material gives this renderer its own copy of the shared one
		public Material material
		{
			get { if (!own) { mat = mat is null ? new Material((Shader)null) : new Material(mat); own = true; } return mat; }
			set { mat = value; own = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	public class TrailRenderer : Renderer
	{
		public Gradient colorGradient = new Gradient();
		public void Clear() { }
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
		public GradientColorKey[] colorKeys;
		public GradientAlphaKey[] alphaKeys;
		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
	}

	public class ParticleSystem : Component
	{
		[Serializable]
		public struct MinMaxGradient
		{
			public Color color, colorMin, colorMax;
			public MinMaxGradient(Color color) : this() { this.color = colorMin = colorMax = color; }
			public MinMaxGradient(Color min, Color max) : this() { colorMin = min; colorMax = max; }
			public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
		}
		[Serializable]
		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}
		// The modules are views onto the system's state, as in Unity: a copy of one writes to its system.
		[Serializable]
		public sealed class MainModule
		{
			public MinMaxGradient startColor = Color.white;
			public MinMaxCurve startSpeed = 5;
			public float startSpeedMultiplier => startSpeed.constant;
		}
		[Serializable]
		public sealed class EmissionModule
		{
			public MinMaxCurve rateOverTime = 10;
		}

		// the module state (Instantiate gives a copy its own)
		public MainModule main { get; } = new MainModule();
		public EmissionModule emission { get; } = new EmissionModule();
		// nothing is emitted
		public void Play() { }
		public void Stop() { }
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		public static Camera main { get { foreach (var c in PlayerLoop.Live<Camera>()) if (c.CompareTag("MainCamera")) return c; return null; } }
	}
}
