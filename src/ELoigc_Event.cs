/// <summary>
/// Values start at 0 and follow the order of entries, so new events should be appended at the end.
/// </summary>
public enum ELoigc_Event
{
    Camera_HitClick = 0,		// 点击屏幕（没点到怪或者任务目标）
    Camera_HitTarget,		// 点击到目标
    Camera_HitTrigger,		// 点中了一个Trigger（是传送门)
    Camera_HitMove,			// 点击屏幕后 有了移动
    Camera_Double,			// 双击屏幕
}
