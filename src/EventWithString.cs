/*
 * Event handler signature carrying a single string message.
 */
using System;

public delegate void EventWithString(String pMsg);
