/// <summary>
/// The day-change effect, shown for a while and then closed.
/// </summary>
public class ChangeDayEffectUI : UILogicBase
{
    private static ChangeDayEffectUI _instance;

    public static ChangeDayEffectUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChangeDayEffectUI();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Creates the panel at once and schedules a one-shot timer; TimerManager removes it before its
    /// tick runs, so the panel closes once, after the given seconds.
    /// </summary>
    public void Open(float seconds)
    {
        PanelManager.Instance.CreatePanel(EUILogicType.ChangeDayEffectUI);
        TimerManager.Instance.Schedule(seconds, delegate (Timer timer)
        {
            PanelManager.Instance.ClosePanel(EUILogicType.ChangeDayEffectUI);
        }, false);
    }
}
