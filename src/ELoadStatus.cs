/// <summary>
/// Max marks the end of the range and is not a real status.
/// </summary>
public enum ELoadStatus
{
    Start,		// 开始
    Finish,		// 结束
    Delete,		// 删除
    Error,		// 出问题
    Max
}
