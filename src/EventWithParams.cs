/// <summary>
/// Event handler signature that takes any number of arguments as an object array.
/// </summary>
public delegate void EventWithParams(params object[] pArgs);
