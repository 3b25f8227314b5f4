/// <summary>
/// Event handler signature carrying an integer message and an integer index.
/// </summary>
public delegate void EventWithIntAndInt(int pMsg,int pIndex);
