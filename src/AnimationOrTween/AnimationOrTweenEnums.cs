/// <summary>
/// This file contains all enums used by Animation and TweenController.
/// </summary>

namespace AnimationOrTween
{
	/// <summary>
	/// How the animation will be played.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Whether the tween will play forward or backwards.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed so that it can act as a multiplier on playback direction; Toggle is 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Whether the animation will be disabled after it's done or reversed.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable after reverse animation finishes.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable at all
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Always disable after a forward animation finishes.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do with disabled objects.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// If the target is currently disabled then nothing will happen.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// The target will first be set to active, and only then will the OnActivate code execute.
		/// </summary>

		EnableThenPlay = 1,
	}
}
