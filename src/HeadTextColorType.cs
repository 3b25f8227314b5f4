/// <summary>
/// Kinds of overhead text, numbered implicitly from 0 to 7 in declaration order.
/// </summary>
public enum HeadTextColorType
{
    AddHp,
    AddRage,
    DecHp,
    DecRage,
    Miss,
    DeBuff,
    IncBuff,
    Gold //金钱
}
