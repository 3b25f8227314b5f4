/// <summary>
/// Local asset-load callbacks: one receives the finished Unity WWW, the other reports load
/// progress.
/// </summary>
public delegate void LoadLocalAssetCallback(EAssetType type, string name, UnityEngine.WWW www, int resid, object param);
public delegate void LoadLocalProgress(EAssetType type, string name, float progress, int resid, object param);
