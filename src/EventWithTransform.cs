/*
 * Event handler signature carrying a Unity Transform as its message.
 */
using UnityEngine;

public delegate void EventWithTransform(Transform pMsg);
