/// <summary>
/// Parameterless callback type used by the object pool's notification events.
/// </summary>
public delegate void CallBackObjPool();
