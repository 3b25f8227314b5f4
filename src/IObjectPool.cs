/*
 * Object pool contract: Initialize sets the object type, constructor arguments and min/max counts;
 * RentObject hands out objects, and GiveBackObject takes them back by hash code.
 */
using System;

public interface IObjectPool
{
    // 回收部分对象的事件通知
    event CallBackObjPool PoolShrinked;
    // 内存不够分配对象的事件通知
    event CallBackObjPool MemoryUseOut;

    int MinObjCount { get; }        
    int MaxObjCount { get; }        
    int CurObjCount { get; }        
    int IdleObjCount { get; }
    bool Initialize(Type objType, object[] cArgs, int minNum, int maxNum);
    object RentObject();
    void GiveBackObject(int objHashCode);
    void Dispose();
}
