/// <summary>
/// The loading screen's logic; PanelManager.CloseAllPanelNotLoading keeps its panel.
/// </summary>
public class LoadingUI : UILogicBase
{
    private static LoadingUI _instance;

    public static LoadingUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadingUI();
            }
            return _instance;
        }
    }
}
