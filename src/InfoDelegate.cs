/// <summary>
/// Callback signature taking an integer value and an integer type code.
/// </summary>
public delegate void InfoDelegate(int value,int type);
