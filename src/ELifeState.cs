/// <summary>
/// None = 0, so a new or uninitialized unit reads as state not yet known rather than Idle.
/// </summary>
public enum ELifeState
{
    None,           // 未知或尚未设置（可能进了地图还没跑服务器数据刷新，或战斗中勾出来脱离战斗数据的）
    Idle,           // 待机
    Move,
    Attack,
    Attacked,           // 受到攻击
    Die,                    // 死亡（不是英雄，不是npc的才需要）
    Disapper,           // 已消失（必须没血的才显示）
    Born,               // 出生
    Abnormal,            // 异常（诈死)
    Max
}
