using System;

/// <summary>
/// Reset lets a returned object be prepared for reuse, which is separate from the disposal
/// IDisposable provides.
/// </summary>
public interface IPooledObjSupporter : IDisposable
{
    /// <summary>
    /// 重置对象
    /// </summary>
    void Reset();
}
