// Stand-in for NGUI, the UI library the game's scenes use, which can't be had here: a small working
// replacement with only the widgets and tweens the scripts call. Tweens really run over the
// stand-in clock (EngineHost); drawing and dragging are the host's.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int width = 100, height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

/// <summary>The filled part of a sprite or texture, from 0 to 1.</summary>
public class UIBasicSprite : UIWidget
{
	float fill = 1;

	public float fillAmount
	{
		get { return fill; }
		set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

public class UI2DSprite : UIBasicSprite { }

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;

	/// <summary>Sizes the widget to its texture.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

/// <summary>Dragging is the host's input; the scripts only switch it off and on.</summary>
public class UIDragObject : Behaviour { }

/// <summary>Runs from 0 (from) to 1 (to) over duration seconds, forward or in reverse.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	public void ResetToBeginning()
	{
		factor = direction < 0 ? 1 : 0;
		Sample(factor);
	}

	void Update()
	{
		if (direction == 0) return;
		factor += direction * Time.deltaTime / duration;
		if (factor >= 1 || factor <= 0)
		{
			factor = factor >= 1 ? 1 : 0;
			direction = 0;
		}
		Sample(factor);
	}

	protected abstract void Sample(float factor);

	protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor) { return from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Sample(float factor)
	{
		if (worldSpace) transform.position = Lerp(from, to, factor);
		else transform.localPosition = Lerp(from, to, factor);
	}

	/// <summary>Moves go from where it is to pos, using its first TweenPosition.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.ResetToBeginning();
		tween.PlayForward();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localEulerAngles = Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);
	protected override void Sample(float factor) { transform.localScale = Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * factor;
	}
}

public class TweenColor : UITweener
{
	public Color from = new Color(1, 1, 1, 1), to = new Color(1, 1, 1, 1);

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor, from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}
