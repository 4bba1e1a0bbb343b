/*
 * Declares the enums for animation or tween playback: direction signs, triggering input events,
 * and conditions for enabling before or disabling after play.
 */
namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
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
	/// Values mirror Direction's signs: -1 for reverse, 1 for forward.
	/// </summary>
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1, }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, }
}
