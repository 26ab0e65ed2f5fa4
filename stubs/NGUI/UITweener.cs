// Stands in for NGUI's UITweener and TweenAlpha: a tween runs over its duration, frame by frame, and
// turns itself off at the end; TweenAlpha fades the widget on its object to a target alpha.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	private float mFactor = 0f;

	protected abstract void OnUpdate(float factor);

	protected void Restart()
	{
		mFactor = 0f;
		enabled = true;
		if (duration <= 0f)
		{
			Finish();
		}
	}

	private void Update()
	{
		mFactor = Mathf.Clamp01(mFactor + Time.deltaTime / duration);
		if (mFactor >= 1f)
		{
			Finish();
		}
		else
		{
			OnUpdate(mFactor);
		}
	}

	private void Finish()
	{
		mFactor = 1f;
		OnUpdate(1f);
		enabled = false;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	private UIWidget Widget { get { return GetComponent<UIWidget>(); } }

	protected override void OnUpdate(float factor)
	{
		if (Widget != null)
		{
			Widget.alpha = Mathf.Lerp(from, to, factor);
		}
	}

	/// <summary>Fades the widget on go from its current alpha to alpha over duration seconds.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.alpha : 1f;
		tween.to = alpha;
		tween.duration = duration;
		tween.Restart();
		return tween;
	}
}
