/// <summary>
/// The settings screen's logic; its panel fades in and out.
/// </summary>
public class GameSetUI : UILogicBase
{
    private static GameSetUI _instance;

    public static GameSetUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameSetUI();
            }
            return _instance;
        }
    }
}
