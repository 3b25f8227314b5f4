/// <summary>
/// 请求返回码/status
/// </summary>
public enum EAssetCode
{
    /// <summary>
    /// Zero means success, so a default-initialized code reads as success.
    /// </summary>
    Scuess = 0,
    Error = 1,
}
