/// <summary>
/// Parameterless notification callback for when common resources finish loading.
/// </summary>
public delegate void CommonResLoadFinish();
