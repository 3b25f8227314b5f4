/// <summary>
/// Callback signature that takes one boolean and returns nothing.
/// </summary>
public delegate void ActionBoolBack(bool b);
