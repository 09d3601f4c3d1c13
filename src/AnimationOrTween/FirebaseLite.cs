using UnityEngine;
using System;
using System.Security.Cryptography;

#pragma warning disable 1591
#pragma warning disable 0168
#pragma warning disable 0219

#region Util
/// <summary>
/// Callback signatures used to return results of various types.
/// </summary>
public delegate void BoolCallback(bool success);
public delegate void IntegerArrayCallback(int[] response);
public delegate void IntegerCallback(int response);
public delegate void StringArrayCallback(string[] response);
public delegate void StringCallback(string response);
public delegate void DoubleCallback(double response);
public delegate void JSONCallback(JSONObject data);
public delegate void TextureCallback(Texture2D texture);
public delegate void UserCallback(FOGUser user);
public delegate void ScoresCallback(FOGScore[] scores);

/// <summary>
/// Defines API Environment to connect to.
/// </summary>
[Serializable]
public enum APIMode {
    /// <summary>
    /// Dev/Sandbox playground for development and testing.
    /// </summary>
    Sandbox,
    Dev,
    /// <summary>
    /// Public testing environment
    /// </summary>
    Alpha,
    Beta,
    /// <summary>
    /// Live, production environment
    /// </summary>
    Live
}

/// <summary>
/// Common Stores used for in-app purchases
/// </summary>
public enum Store {
    /// <summary>
    /// None means no store is used.
    /// </summary>
    None,
    Itunes,
    Amazon,
    GooglePlay,
    Windows,
}

//Shadowmap Mode
public enum LightShaftsShadowmapMode {
	/// <summary>
	/// Shadowmap mode choices for light shafts.
	/// </summary>
	Dynamic,
	Static,
}

#endregion

#region AnimationOrTween

namespace AnimationOrTween {
public enum Trigger
{
OnClick,		// UIButton, UIEventTrigger
OnHover,		// UIButton, UIEventTrigger
OnPress,		// UIButton, UIEventTrigger
OnHoverTrue,	// UIButton, UIEventTrigger
OnHoverFalse,	// UIButton, UIEventTrigger
OnPressTrue,	// UIButton, UIEventTrigger
OnPressFalse,	// UIButton, UIEventTrigger
OnActivate,		// UIButton, UIEventTrigger, UICheckbox
OnActivateTrue,	// UIButton, UIEventTrigger, UICheckbox
OnActivateFalse,// UIButton, UIEventTrigger, UICheckbox
OnDoubleClick,	// UIButton, UIEventTrigger
OnSelect,		// UIButton, UIEventTrigger
OnSelectTrue,	// UIButton, UIEventTrigger
OnSelectFalse,	// UIButton, UIEventTrigger
}

public enum Direction
{
/// <summary>
/// Values are signed, so a direction can be reversed by negating it.
/// </summary>
Reverse = -1,
Toggle = 0,
Forward = 1,
}

/// <summary>
/// Says how a disabled object is treated when its animation is asked to play.
/// </summary>
public enum EnableCondition
{
/// <summary>
/// Do nothing if the object is already disabled.
/// </summary>

DoNothing = 0,

/// <summary>
/// If the object is currently disabled, it will be enabled and then the animation will be played.
/// </summary>

EnableThenPlay = 1,

/// <summary>
/// If the object disabled, the animation will play as if nothing happened.
/// </summary>

IgnoreDisabledState = 2,
}

/// <summary>
/// Values match Direction, so a tween finishing in the matching direction disables the object.
/// </summary>
public enum DisableCondition
{
/// <summary>
/// Object will be left as-is.
/// </summary>

DoNotDisable = 0,

/// <summary>
/// Object will be disabled if tweening in reverse (Direction.Reverse).
/// </summary>

DisableAfterReverse = -1,

/// <summary>
/// Object will be disabled if tweening forward (Direction.Forward).
/// </summary>

DisableAfterForward = 1,
}


}
#endregion
#pragma warning restore 1591
#pragma warning restore 0168
#pragma warning restore 0219
