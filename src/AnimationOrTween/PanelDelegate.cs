using UnityEngine;
using UnityEngine.EventSystems;

namespace AnimationOrTween
{
    public enum Trigger
    {
        /// <summary>
        /// Without explicit values each trigger's number follows its position, so new triggers
        /// belong at the end.
        /// </summary>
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

        /// <summary>
        /// Execute the play forward / play reverse logic on double-click.
        /// </summary>

        OnDoubleClick,

        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }

    public enum Direction
    {
        /// <summary>
        /// The sign gives the play direction: -1 reverse, 1 forward, and 0 toggles.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        /// <summary>
        /// Ignore the enabled state.
        /// </summary>

        DoNothing,

        /// <summary>
        /// Enable the object and play the animation.
        /// </summary>

        EnableThenPlay,

        /// <summary>
        /// The object will only animate if it's already enabled.
        /// </summary>

        IgnoreDisabledState,
    }

    /// <summary>
    /// Values line up with Direction: -1 disables after reverse, 1 after forward, 0 never.
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// Always disable the game object after any animations get a chance to finish.
        /// </summary>

        DisableAfterReverse = -1,

        /// <summary>
        /// Don't disable the game object after animations get a chance to finish.
        /// </summary>

        DoNotDisable = 0,

        /// <summary>
        /// Disable the game object once the tween reaches the end of the sequence.
        /// </summary>

        DisableAfterForward = 1,
    }
}
