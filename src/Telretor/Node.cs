// The maker's framework: Node, the base of every entity, screen, popup, button and text, with its shown state,
// its set-up hook, its tweens (built on DOTween) and its visual state (position, scale, rotation, colour, fade,
// progress, size, sprite and texture, written through to the node's own transform and components).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The engine components of a node, looked up when asked for.
/// </summary>
public class NodeComponents
{
	public Renderer renderer;
	public Renderer __ne1e67873857195566771f061;
	public Rigidbody __nfd5c25ccb290ed17dc452412;
}

/// <summary>
/// Gives access to a node's engine components.
/// </summary>
public class Base : MonoBehaviour
{
	public NodeComponents GetComponents()
	{
		Renderer renderer = GetComponent<Renderer>();
		return new NodeComponents
		{
			renderer = renderer,
			__ne1e67873857195566771f061 = renderer,
			__nfd5c25ccb290ed17dc452412 = GetComponent<Rigidbody>()
		};
	}
}

/// <summary>
/// Runs a node's tweens. Every tween and sequence made through a node belongs to it: StopTweens kills them,
/// GetTween finds a running one by the name given with Name, Pause and Resume hold and release them.
/// </summary>
public class Tweener : Base
{
	// What a marker tween stands for when it is passed to Sequence: loops or a name for the sequence.
	sealed class Marker
	{
		public int loops;
		public LoopType loopType;
		public string name;
	}

	static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Tween, Marker> markers =
		new System.Runtime.CompilerServices.ConditionalWeakTable<Tween, Marker>();

	readonly List<Tween> running = new List<Tween>();

	/// <summary>
	/// Registers a tween made for this node, so StopTweens and GetTween reach it.
	/// </summary>
	protected internal T Own<T>(T tween) where T : Tween
	{
		tween.SetTarget(this);
		running.Add(tween);
		return tween;
	}

	/// <summary>
	/// Plays the tweens one after the other as one sequence; null entries are skipped. Loops and Name
	/// entries set the sequence's loops and name.
	/// </summary>
	public Tween Sequence(params Tween[] tweens)
	{
		Sequence sequence = DOTween.Sequence();
		if (tweens != null)
		{
			foreach (Tween tween in tweens)
			{
				if (tween == null)
				{
					continue;
				}
				if (markers.TryGetValue(tween, out Marker marker))
				{
					if (marker.name != null)
					{
						sequence.SetId(marker.name);
					}
					else
					{
						sequence.SetLoops(marker.loops, marker.loopType);
					}
					continue;
				}
				Tweener maker = tween.target as Tweener;
				if (maker != null)
				{
					maker.running.Remove(tween);
				}
				sequence.Append(tween);
			}
		}
		return Own(sequence);
	}

	/// <summary>
	/// Plays the tweens side by side; null entries are skipped.
	/// </summary>
	public void Spawn(params Tween[] tweens)
	{
		if (tweens == null)
		{
			return;
		}
		foreach (Tween tween in tweens)
		{
			if (tween == null || markers.TryGetValue(tween, out _))
			{
				continue;
			}
			if (!running.Contains(tween))
			{
				Own(tween);
			}
			tween.Play();
		}
	}

	/// <summary>
	/// Kills the node's running tweens. With sequences false, the sequences that loop for ever go on.
	/// </summary>
	public void StopTweens(bool sequences = true)
	{
		foreach (Tween tween in running.ToArray())
		{
			if (!sequences && tween is Sequence && tween.IsActive() && tween.Duration() == float.PositiveInfinity)
			{
				continue;
			}
			running.Remove(tween);
			tween.Kill();
		}
	}

	/// <summary>
	/// The running tween or sequence of this node with the given name, or null.
	/// </summary>
	public Tween GetTween(string name)
	{
		Prune();
		foreach (Tween tween in running)
		{
			if (Equals(tween.id, name))
			{
				return tween;
			}
		}
		return null;
	}

	/// <summary>
	/// Holds the node's running tweens where they are.
	/// </summary>
	public void PauseTweens()
	{
		Prune();
		foreach (Tween tween in running)
		{
			tween.Pause();
		}
	}

	/// <summary>
	/// Lets the tweens held by PauseTweens run on.
	/// </summary>
	public void ResumeTweens()
	{
		Prune();
		foreach (Tween tween in running)
		{
			tween.Play();
		}
	}

	void Prune()
	{
		running.RemoveAll(tween => !tween.IsActive());
	}

	/// <summary>
	/// A tween that does nothing on its own; Sequence reads the loops from it.
	/// </summary>
	protected static Tween LoopsMarker(int loops, LoopType type)
	{
		Tween marker = DOTween.Sequence();
		marker.Kill();
		markers.Add(marker, new Marker { loops = loops, loopType = type });
		return marker;
	}

	/// <summary>
	/// A tween that does nothing on its own; Sequence names itself with it.
	/// </summary>
	protected static Tween NameMarker(string name)
	{
		Tween marker = DOTween.Sequence();
		marker.Kill();
		markers.Add(marker, new Marker { name = name ?? string.Empty });
		return marker;
	}
}

/// <summary>
/// The shown state of a node, under the names the code reads it by.
/// </summary>
public class NodeVisibility
{
	internal bool shown;

	public bool isActive
	{
		get { return shown; }
	}

	public bool visible
	{
		get { return shown; }
	}

	public bool __n5d33f2e50b3ab41c2d30840f
	{
		get { return shown; }
	}
}

public partial class Node : Tweener
{
	readonly NodeVisibility shownState = new NodeVisibility();
	bool touched;
	int setUps;
	Color ownColor = UnityEngine.Color.white;
	float ownProgress = 1f;
	Vector2 ownSize;
	float ownValue;
	Vector3 pausedVelocity;
	bool velocityHeld;
	bool pausedKinematic;

	/// <summary>
	/// Called with the node when Destroy hides it, by the pool it came from; the pool takes it back.
	/// </summary>
	public Action<Node> returnToPool { get; set; }

	/// <summary>
	/// Whether the node is shown: Create shows it and Destroy hides it.
	/// </summary>
	public bool IsShown
	{
		get { return shownState.shown; }
	}

	public NodeVisibility visibility
	{
		get { return shownState; }
	}

	public NodeVisibility __n558d9523be58fe1e0b70a2ab
	{
		get { return shownState; }
	}

	public NodeVisibility state
	{
		get { return shownState; }
	}

	// ---- life cycle

	/// <summary>
	/// Shows the node: its running tweens stop (a node shown again starts afresh), its GameObject becomes
	/// active and its set-up hook runs once. The flag changes nothing here.
	/// </summary>
	public Node Create(bool remove_on_hide = true)
	{
		touched = true;
		shownState.shown = true;
		StopTweens();
		int before = setUps;
		gameObject.SetActive(true);
		// OnEnable has run the set-up when the GameObject has just become active.
		if (setUps == before)
		{
			SetUp();
		}
		return this;
	}

	/// <summary>
	/// Hides the node: its teardown hook runs and its GameObject becomes inactive; a pooled node goes back
	/// to its pool. The flag changes nothing here.
	/// </summary>
	public void Destroy(bool remove = true)
	{
		if (this == null)
		{
			return;
		}
		touched = true;
		bool wasShown = shownState.shown;
		shownState.shown = false;
		OnDestroy();
		gameObject.SetActive(false);
		if (wasShown && returnToPool != null)
		{
			returnToPool(this);
		}
	}

	/// <summary>
	/// Hides the node, then runs the callback.
	/// </summary>
	public virtual void Hide(Action callback = null)
	{
		Destroy(true);
		if (callback != null)
		{
			callback();
		}
	}

	void SetUp()
	{
		setUps++;
		RunSetUpHooks();
	}

	/// <summary>
	/// The set-up hooks: the classes set themselves up under one of these names.
	/// </summary>
	private protected virtual void RunSetUpHooks()
	{
		__n7d6209bf69cac27641d58d59();
		OnCreate();
	}

	protected virtual void __n7d6209bf69cac27641d58d59()
	{
	}

	protected virtual void OnCreate()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void LateUpdate()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnApplicationFocus()
	{
	}

	protected virtual void Awake()
	{
		if (!touched)
		{
			shownState.shown = gameObject.activeSelf;
		}
	}

	private void OnEnable()
	{
		SetUp();
	}

	private void Start()
	{
		OnStart();
	}

	// ---- tweens

	Tween Value(Func<float> get, Action<float> set, double to, double duration)
	{
		return Own(DOTween.To(() => get(), v => set(v), (float)to, (float)duration));
	}

	public Tween Delay(double duration = 0)
	{
		return Own(DOTween.Sequence().AppendInterval((float)duration));
	}

	public Tween Delay(double min, double max)
	{
		return Delay(Math.Random(min, max));
	}

	public Tween Finish(TweenCallback callback)
	{
		return Own(DOTween.Sequence().AppendCallback(callback));
	}

	public Tween Loops()
	{
		return LoopsMarker(-1, LoopType.Restart);
	}

	public Tween Loops(LoopType type)
	{
		return LoopsMarker(-1, type);
	}

	public Tween Loops(int count, LoopType type)
	{
		return LoopsMarker(count, type);
	}

	public Tween Name(string name)
	{
		return NameMarker(name);
	}

	public Tween Fade(double duration, double to)
	{
		return Value(GetFade, v => SetFade(v), to, duration);
	}

	public Tween Color(double duration, double r, double g, double b, double a)
	{
		return Color(duration, new Color((float)r, (float)g, (float)b, (float)a));
	}

	public Tween Color(double duration, Color to)
	{
		return Own(DOTween.To(() => GetColor(), c => SetColor(c), to, (float)duration));
	}

	public Tween Color(double duration, string property, Color to)
	{
		Renderer renderer = GetComponent<Renderer>();
		if (renderer == null)
		{
			return Delay(duration);
		}
		return Own(DOTween.To(() => renderer.material.GetColor(property), c => renderer.material.SetColor(property, c), to, (float)duration));
	}

	public Tween Scale(double duration, double to)
	{
		return Scale(duration, to, to, to);
	}

	public Tween Scale(double duration, double x, double y, double z)
	{
		return Own(DOTween.To(() => transform.localScale, v => transform.localScale = v, new Vector3((float)x, (float)y, (float)z), (float)duration));
	}

	public Tween Move(double duration, double x, double y, double z = 0)
	{
		return Own(DOTween.To(() => transform.localPosition, v => transform.localPosition = v, new Vector3((float)x, (float)y, (float)z), (float)duration));
	}

	public Tween MoveBy(double duration, double x, double y = 0, double z = 0)
	{
		return Own(DOTween.To(() => transform.localPosition, v => transform.localPosition = v, new Vector3((float)x, (float)y, (float)z), (float)duration).SetRelative());
	}

	public Tween Rotate(double duration, double x, double y, double z)
	{
		return Own(DOTween.To(() => transform.localRotation, q => transform.localRotation = q, new Vector3((float)x, (float)y, (float)z), (float)duration));
	}

	public Tween Rotate(double duration, double x, double y)
	{
		return Rotate(duration, x, y, transform.localEulerAngles.z);
	}

	public Tween RotateBy(double duration, double angle)
	{
		return RotateBy(duration, 0, 0, angle);
	}

	public Tween RotateBy(double duration, double x, double y, double z)
	{
		Vector3 start = Vector3.zero;
		return Own(DOTween.To(() => Vector3.zero, v => transform.localEulerAngles = start + v, new Vector3((float)x, (float)y, (float)z), (float)duration)
			.OnStart(() => start = transform.localEulerAngles));
	}

	public Tween Progress(double duration, double to)
	{
		return Value(GetProgress, v => SetProgress(v), to, duration);
	}

	public Tween Size(double duration, double width, double height)
	{
		return Own(DOTween.To(() => GetSize(), v => SetSize(v.x, v.y), new Vector2((float)width, (float)height), (float)duration));
	}

	/// <summary>
	/// Tweens the node's value from one number to another.
	/// </summary>
	public Tween To(double from, double to, double duration)
	{
		ownValue = (float)from;
		return Value(() => ownValue, v => ownValue = v, to, duration);
	}

	/// <summary>
	/// Shakes the node about where it stands, less and less towards the end.
	/// </summary>
	public Tween Shake(double duration, double strength, double randomness = 90, int vibrato = 10, bool fadeOut = true)
	{
		Vector3 origin = Vector3.zero;
		return Own(DOTween.To(() => 0f, p =>
		{
			float amount = (float)strength * (fadeOut ? 1f - p : 1f);
			float angle = p * vibrato * 2f * Mathf.PI;
			transform.localPosition = p >= 1f ? origin : origin + new Vector3(Mathf.Sin(angle) * amount, Mathf.Cos(angle * 1.3f) * amount, 0f);
		}, 1f, (float)duration).SetEase(Ease.Linear).OnStart(() => origin = transform.localPosition));
	}

	// ---- visual state

	public float GetFade()
	{
		return GetColor().a;
	}

	public void SetFade(double alpha)
	{
		Color color = GetColor();
		color.a = (float)alpha;
		SetColor(color);
	}

	public Color GetColor()
	{
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			return graphic.color;
		}
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
		{
			return sprite.color;
		}
		Renderer renderer = GetComponent<Renderer>();
		if (renderer != null)
		{
			return renderer.material.color;
		}
		return ownColor;
	}

	public void SetColor(Color color)
	{
		ownColor = color;
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			graphic.color = color;
		}
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
		{
			sprite.color = color;
		}
		else
		{
			Renderer renderer = GetComponent<Renderer>();
			if (renderer != null)
			{
				renderer.material.color = color;
			}
		}
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group != null)
		{
			group.alpha = color.a;
		}
	}

	public void SetColor(double r, double g, double b, double a)
	{
		SetColor(new Color((float)r, (float)g, (float)b, (float)a));
	}

	/// <summary>
	/// Sets the colour from a hex string such as "FFB900" and an alpha.
	/// </summary>
	public void SetColor(string hex, double a)
	{
		int rgb = Convert.ToInt32(hex.TrimStart('#'), 16);
		SetColor(((rgb >> 16) & 255) / 255.0, ((rgb >> 8) & 255) / 255.0, (rgb & 255) / 255.0, a);
	}

	/// <summary>
	/// Sets a colour property of the node's material.
	/// </summary>
	public void SetColor(string property, Color color)
	{
		Renderer renderer = GetComponent<Renderer>();
		if (renderer != null)
		{
			renderer.material.SetColor(property, color);
		}
	}

	public float GetProgress()
	{
		Image image = GetComponent<Image>();
		return image != null ? image.fillAmount : ownProgress;
	}

	public void SetProgress(double progress)
	{
		ownProgress = (float)progress;
		Image image = GetComponent<Image>();
		if (image != null)
		{
			image.fillAmount = ownProgress;
		}
	}

	public Vector2 GetSize()
	{
		RectTransform rect = transform as RectTransform;
		return rect != null ? rect.sizeDelta : ownSize;
	}

	public void SetSize(double width, double height)
	{
		ownSize = new Vector2((float)width, (float)height);
		RectTransform rect = transform as RectTransform;
		if (rect != null)
		{
			rect.sizeDelta = ownSize;
		}
	}

	public void SetPosition(double x, double y)
	{
		SetPosition(x, y, transform.localPosition.z);
	}

	public void SetPosition(double x, double y, double z)
	{
		SetPosition(new Vector3((float)x, (float)y, (float)z));
	}

	public void SetPosition(Vector3 position)
	{
		transform.localPosition = position;
	}

	public void SetPositionX(double x)
	{
		SetPosition(x, GetPositionY(), GetPositionZ());
	}

	public void SetPositionY(double y)
	{
		SetPosition(GetPositionX(), y, GetPositionZ());
	}

	public void SetPositionZ(double z)
	{
		SetPosition(GetPositionX(), GetPositionY(), z);
	}

	public float GetPositionX()
	{
		return transform.localPosition.x;
	}

	public float GetPositionY()
	{
		return transform.localPosition.y;
	}

	public float GetPositionZ()
	{
		return transform.localPosition.z;
	}

	public void SetScale(double scale)
	{
		transform.localScale = new Vector3((float)scale, (float)scale, (float)scale);
	}

	public float GetScale()
	{
		return transform.localScale.x;
	}

	public void SetRotation(double angle)
	{
		Vector3 e = GetRotation();
		SetRotation(e.x, e.y, angle);
	}

	public void SetRotation(double x, double y, double z)
	{
		SetRotation(new Vector3((float)x, (float)y, (float)z));
	}

	public void SetRotation(Vector3 rotation)
	{
		transform.localEulerAngles = rotation;
	}

	public void SetRotationY(double y)
	{
		Vector3 e = GetRotation();
		SetRotation(e.x, y, e.z);
	}

	public Vector3 GetRotation()
	{
		return transform.localEulerAngles;
	}

	public void SetParent(Node parent, bool worldPositionStays)
	{
		transform.SetParent(parent != null ? parent.transform : null, worldPositionStays);
	}

	public void SetSprite(Sprite sprite)
	{
		Image image = GetComponent<Image>();
		if (image != null)
		{
			image.sprite = sprite;
		}
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		if (renderer != null)
		{
			renderer.sprite = sprite;
		}
	}

	/// <summary>
	/// Sets the sprite loaded from Resources at the path.
	/// </summary>
	public void SetSprite(string path)
	{
		SetSprite(Resources.Load<Sprite>(path));
	}

	public void SetTexture(Texture texture)
	{
		RawImage image = GetComponent<RawImage>();
		if (image != null)
		{
			image.texture = texture;
		}
		Renderer renderer = GetComponent<Renderer>();
		if (renderer != null)
		{
			renderer.material.mainTexture = texture;
		}
	}

	/// <summary>
	/// Sets the texture loaded from Resources at the path.
	/// </summary>
	public void SetTexture(string path)
	{
		SetTexture(Resources.Load<Texture>(path));
	}

	/// <summary>
	/// Sets a texture property of the node's material to the texture loaded from Resources at the path.
	/// </summary>
	public void SetTexture(string property, string path)
	{
		Renderer renderer = GetComponent<Renderer>();
		if (renderer != null)
		{
			renderer.material.SetTexture(property, Resources.Load<Texture>(path));
		}
	}

	public void ResetVelocity()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null)
		{
			body.velocity = Vector3.zero;
		}
	}

	public void SetVelocityY(double y)
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null)
		{
			Vector3 v = body.velocity;
			v.y = (float)y;
			body.velocity = v;
		}
	}

	public void ClearTrail()
	{
		TrailRenderer trail = GetComponent<TrailRenderer>();
		if (trail != null)
		{
			trail.Clear();
		}
	}

	// ---- pause

	/// <summary>
	/// Holds the node: its tweens stop where they are and its body stops moving.
	/// </summary>
	internal void HoldForPause()
	{
		PauseTweens();
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null && !velocityHeld)
		{
			velocityHeld = true;
			pausedVelocity = body.velocity;
			pausedKinematic = body.isKinematic;
			body.velocity = Vector3.zero;
			body.isKinematic = true;
		}
	}

	/// <summary>
	/// Lets the node held by Pause go on.
	/// </summary>
	internal void ReleaseFromPause()
	{
		ResumeTweens();
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null && velocityHeld)
		{
			velocityHeld = false;
			body.isKinematic = pausedKinematic;
			body.velocity = pausedVelocity;
		}
	}
}
