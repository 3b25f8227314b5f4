/// <summary>
/// Event handler signature carrying an integer message plus a boolean flag.
/// </summary>
public delegate void EventWithIntAndBool(int pMsg,bool pIsTrue);
