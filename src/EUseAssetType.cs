/// <summary>
/// 内嵌WWW请求类型
/// </summary>
public enum EUseAssetType
{
	/// <summary>
	/// Max counts the request types 0 to 2.
	/// </summary>
	File = 0,
    Memory = 1,
    WWW = 2,
    Max
}
