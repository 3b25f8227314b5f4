/*
 * Event handler signature carrying a Unity Vector3 as its message.
 */
using UnityEngine;

public delegate void EventWithVector3(Vector3 pMsg);
