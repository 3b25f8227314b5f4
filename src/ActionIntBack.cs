/// <summary>
/// Callback signature that takes one integer id and returns nothing.
/// </summary>
public delegate void ActionIntBack(int id);
