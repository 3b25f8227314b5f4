/// <summary>
/// Callback signature receiving a Unity GameObject together with an on/off state.
/// </summary>
public delegate void BoolDelegate(UnityEngine.GameObject go, bool state);
