// Stands in for NGUI's UITweener and TweenAlpha: a tween runs over its duration, frame by frame,
// forward (0 to 1) or in reverse (1 to 0) after its delay, turns itself off at the end and runs its
// onFinished delegates; TweenAlpha fades the widget on its object between two alphas.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay = 0f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float mFactor = 0f;
	private float mDelayLeft = 0f;
	private AnimationOrTween.Direction mDirection = AnimationOrTween.Direction.Forward;

	public AnimationOrTween.Direction direction { get { return mDirection; } }

	protected abstract void OnUpdate(float factor);

	protected void Restart()
	{
		mFactor = 0f;
		mDirection = AnimationOrTween.Direction.Forward;
		enabled = true;
		if (duration <= 0f)
		{
			Finish();
		}
	}

	/// <summary>Plays on from where the tween is now, after its delay.</summary>
	public void PlayForward() { Play(AnimationOrTween.Direction.Forward); }

	public void PlayReverse() { Play(AnimationOrTween.Direction.Reverse); }

	private void Play(AnimationOrTween.Direction dir)
	{
		mDirection = dir;
		mDelayLeft = delay;
		enabled = true;
	}

	/// <summary>Back to the start of the direction it plays in (the end when in reverse).</summary>
	public void ResetToBeginning()
	{
		mFactor = mDirection == AnimationOrTween.Direction.Forward ? 0f : 1f;
		OnUpdate(mFactor);
	}

	private void Update()
	{
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		bool forward = mDirection == AnimationOrTween.Direction.Forward;
		mFactor = Mathf.Clamp01(mFactor + (forward ? step : -step));
		if (forward ? mFactor >= 1f : mFactor <= 0f)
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
		mFactor = mDirection == AnimationOrTween.Direction.Forward ? 1f : 0f;
		OnUpdate(mFactor);
		enabled = false;
		EventDelegate.Execute(onFinished);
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
