/// <summary>
/// General event handler signature taking one untyped object parameter.
/// </summary>
public delegate void HandlerEvent(object param);
