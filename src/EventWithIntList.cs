/*
 * Event handler signature carrying a list of integers as its message.
 */
using System.Collections.Generic;
public delegate void EventWithIntList(List<int> pMsg);
