// Stand-in for NGUI 3.x tweens (UITweener, TweenPosition, TweenAlpha, TweenScale): advance each frame, reach their end over duration, then call onFinished and disable themselves.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base tween. Plays while enabled: the factor moves 0->1 (forward) or 1->0 (reverse) over duration seconds
/// (after delay); at the end of a Once tween the end value is applied, the tween disables itself and onFinished runs.
/// A tween that reached its end stays there: PlayForward again finishes at once (NGUI's rule; ResetToBeginning rewinds).</summary>
public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	/// <summary>NGUI's default: tweens run on unscaled time, so they go on while the game is paused (timeScale 0).</summary>
	public bool ignoreTimeScale = true;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor = 0f;
	float mAmountPerDelta = 1000f;
	float mDuration = 0f;
	bool mStarted = false;
	float mWaited = 0f;

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	void OnDisable() { mStarted = false; }

	float FrameDelta()
	{
		return ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
	}

	protected virtual void Update()
	{
		float delta = FrameDelta();
		if (!mStarted) { mStarted = true; mWaited = 0f; }
		if (mWaited < delay) { mWaited += delta; if (mWaited < delay) return; delta = mWaited - delay; }
		Advance(delta);
	}

	void Advance(float delta)
	{
		mFactor += amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)System.Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
				enabled = false;
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onFinished); }
				finally { current = null; }
			}
		}
		else
		{
			OnUpdate(mFactor, false);
		}
	}

	/// <summary>Applies the value at this factor (0 = from, 1 = to).</summary>
	protected virtual void OnUpdate(float factor, bool isFinished) { }

	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Toggle() { Play(mAmountPerDelta <= 0f); }

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = (amountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}

/// <summary>Alpha of the UIRect (widget or panel) on the same object; without one, the value is only kept here.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mValue = 1f;

	UIRect Rect { get { return NGUITools.FindOn<UIRect>(gameObject); } }

	public float alpha { get { return value; } set { this.value = value; } }

	public float value
	{
		get { UIRect r = Rect; return r != null ? r.alpha : mValue; }
		set { mValue = value; UIRect r = Rect; if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}
