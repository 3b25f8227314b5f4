/// <summary>
/// The wait indicator's logic; closing its panel only hides it.
/// </summary>
public class WaitLoadingUI : UILogicBase
{
    private static WaitLoadingUI _instance;

    public static WaitLoadingUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WaitLoadingUI();
            }
            return _instance;
        }
    }
}
