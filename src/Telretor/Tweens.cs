// The maker's framework: the static forms of Node's setters (Node_*) and tweens (Tweener_*), the node first.
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Static forms of the sprite, texture and parenting setters; each method calls the Node member of
/// the same name with its arguments unchanged and adds no checks of its own.
/// </summary>
public static class Node_Misc
{
	public static void SetParent(Node node, Node parent, bool worldPositionStays)
	{
		node.SetParent(parent, worldPositionStays);
	}

	public static void SetSprite(Node node, Sprite sprite)
	{
		node.SetSprite(sprite);
	}

	public static void SetSprite(Node node, string path)
	{
		node.SetSprite(path);
	}

	/// <summary>
	/// ChangeSprite makes the same node.SetSprite(sprite) call as the Sprite overload of SetSprite,
	/// so the two act alike.
	/// </summary>
	public static void ChangeSprite(Node node, Sprite sprite)
	{
		node.SetSprite(sprite);
	}

	public static void SetTexture(Node node, Texture texture)
	{
		node.SetTexture(texture);
	}

	public static void SetTexture(Node node, string path)
	{
		node.SetTexture(path);
	}

	/// <summary>
	/// Passes the property name ahead of the path to node.SetTexture; the shorter forms pass no
	/// property, so the choice of one is left to Node.
	/// </summary>
	public static void SetTexture(Node node, string property, string path)
	{
		node.SetTexture(property, path);
	}
}

/// <summary>
/// Position setters take doubles and pass them on as doubles; GetPositionY returns the node's float
/// as it is.
/// </summary>
public static class Node_Position
{
	public static void SetPosition(Node node, double x, double y)
	{
		node.SetPosition(x, y);
	}

	public static void SetPosition(Node node, double x, double y, double z)
	{
		node.SetPosition(x, y, z);
	}

	public static void SetPositionX(Node node, double x)
	{
		node.SetPositionX(x);
	}

	public static void SetPositionY(Node node, double y)
	{
		node.SetPositionY(y);
	}

	public static float GetPositionY(Node node)
	{
		return node.GetPositionY();
	}
}

/// <summary>
/// A rotation can be set as one angle, three angles or a Vector3; each overload reaches the Node
/// overload with the same parameters, and GetRotation returns the node's Vector3.
/// </summary>
public static class Node_Rotation
{
	public static void SetRotation(Node node, double angle)
	{
		node.SetRotation(angle);
	}

	public static void SetRotation(Node node, double x, double y, double z)
	{
		node.SetRotation(x, y, z);
	}

	public static void SetRotation(Node node, Vector3 rotation)
	{
		node.SetRotation(rotation);
	}

	public static Vector3 GetRotation(Node node)
	{
		return node.GetRotation();
	}
}

/// <summary>
/// SetFade passes a single alpha, while SetColor passes all four channels; GetColor returns the
/// node's Color.
/// </summary>
public static class Node_Color
{
	public static void SetFade(Node node, double alpha)
	{
		node.SetFade(alpha);
	}

	public static void SetColor(Node node, double r, double g, double b, double a)
	{
		node.SetColor(r, g, b, a);
	}

	public static Color GetColor(Node node)
	{
		return node.GetColor();
	}
}

public static class Node_Scale
{
	public static void SetScale(Node node, double scale)
	{
		node.SetScale(scale);
	}
}

public static class Node_Size
{
	public static void SetSize(Node node, double width, double height)
	{
		node.SetSize(width, height);
	}
}

/// <summary>
/// Passes progress on unchanged, with no clamping here.
/// </summary>
public static class Node_Progress
{
	public static void SetProgress(Node node, double progress)
	{
		node.SetProgress(progress);
	}
}

/// <summary>
/// Holds a node where it is (its tweens and its body) and lets it go on.
/// </summary>
public static class Node_Pause
{
	/// <summary>
	/// Pause calls HoldForPause and Resume calls ReleaseFromPause; this class keeps no count or
	/// state of its own, so pairing the calls is up to the caller and Node.
	/// </summary>
	public static void Pause(Node node)
	{
		node.HoldForPause();
	}

	public static void Resume(Node node)
	{
		node.ReleaseFromPause();
	}
}

/// <summary>
/// The Tweener_* methods return the DOTween Tween the node gives back, so callers can chain
/// settings such as SetEase or OnComplete on it. Delay takes either a fixed duration or a min and
/// max pair.
/// </summary>
public static class Tweener_Delay
{
	public static Tween Delay(Node node, double duration)
	{
		return node.Delay(duration);
	}

	public static Tween Delay(Node node, double min, double max)
	{
		return node.Delay(min, max);
	}
}

/// <summary>
/// Finish, Loops and Name each return the node's Tween; Loops has one form without a LoopType and
/// one that passes it on.
/// </summary>
public static class Tweener_Misc
{
	public static Tween Finish(Node node, TweenCallback callback)
	{
		return node.Finish(callback);
	}

	public static Tween Loops(Node node)
	{
		return node.Loops();
	}

	public static Tween Loops(Node node, LoopType type)
	{
		return node.Loops(type);
	}

	public static Tween Name(Node node, string name)
	{
		return node.Name(name);
	}
}

/// <summary>
/// Fade passes one target alpha, Color passes a duration and four target channels.
/// </summary>
public static class Tweener_Color
{
	public static Tween Fade(Node node, double duration, double to)
	{
		return node.Fade(duration, to);
	}

	public static Tween Color(Node node, double duration, double r, double g, double b, double a)
	{
		return node.Color(duration, r, g, b, a);
	}
}

/// <summary>
/// Move passes x, y and z to node.Move, while MoveBy passes only x and y.
/// </summary>
public static class Tweener_Move
{
	public static Tween Move(Node node, double duration, double x, double y, double z)
	{
		return node.Move(duration, x, y, z);
	}

	/// <summary>
	/// y defaults to 0, so MoveBy(node, d, x) passes 0 for y.
	/// </summary>
	public static Tween MoveBy(Node node, double duration, double x, double y = 0)
	{
		return node.MoveBy(duration, x, y);
	}
}

/// <summary>
/// Scale takes either one value for all axes or separate x, y and z values.
/// </summary>
public static class Tweener_Scale
{
	public static Tween Scale(Node node, double duration, double to)
	{
		return node.Scale(duration, to);
	}

	public static Tween Scale(Node node, double duration, double x, double y, double z)
	{
		return node.Scale(duration, x, y, z);
	}
}

/// <summary>
/// Rotate has two-angle and three-angle forms; RotateBy has only the three-angle form.
/// </summary>
public static class Tweener_Rotate
{
	public static Tween Rotate(Node node, double duration, double x, double y)
	{
		return node.Rotate(duration, x, y);
	}

	public static Tween Rotate(Node node, double duration, double x, double y, double z)
	{
		return node.Rotate(duration, x, y, z);
	}

	public static Tween RotateBy(Node node, double duration, double x, double y, double z)
	{
		return node.RotateBy(duration, x, y, z);
	}
}

public static class Tweener_Progress
{
	public static Tween Progress(Node node, double duration, double to)
	{
		return node.Progress(duration, to);
	}
}

public static class Tweener_Size
{
	public static Tween Size(Node node, double duration, double width, double height)
	{
		return node.Size(duration, width, height);
	}
}

/// <summary>
/// All five settings go on in order, with vibrato as an int and fadeOut as a flag.
/// </summary>
public static class Tweener_Shake
{
	public static Tween Shake(Node node, double duration, double strength, double randomness, int vibrato, bool fadeOut)
	{
		return node.Shake(duration, strength, randomness, vibrato, fadeOut);
	}
}
