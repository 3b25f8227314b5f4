/// <summary>
/// The pop-up words layer, a tip panel above the other panels.
/// </summary>
public class PopWordUI : UILogicBase
{
    private static PopWordUI _instance;

    public static PopWordUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PopWordUI();
            }
            return _instance;
        }
    }

    public void Open()
    {
        PanelManager.Instance.CreateTipPanel(EUILogicType.PopWordUI);
    }
}
