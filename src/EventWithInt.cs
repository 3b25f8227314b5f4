/// <summary>
/// Event handler signature carrying a single integer message.
/// </summary>
public delegate void EventWithInt(int pMsg);
