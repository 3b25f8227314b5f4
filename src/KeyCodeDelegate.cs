/*
 * Callback signature receiving a GameObject together with a Unity KeyCode.
 */
using UnityEngine;

public delegate void KeyCodeDelegate(GameObject go, KeyCode code);
