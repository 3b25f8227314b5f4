/// <summary>
/// Asset-load callbacks keyed by resource id, one for completion and one for fractional progress.
/// </summary>
public delegate void AssetLoadFinish(int resid, object param);
public delegate void AssetLoadProgress(int resid, object param, float progress);
