/// <summary>
/// Event handler signature carrying a single 64-bit integer message.
/// </summary>
public delegate void EventWithLong(long pMsg);
