/// <summary>
/// Event handler signature carrying a single boolean message.
/// </summary>
public delegate void EventWithBool(bool pMsg);
