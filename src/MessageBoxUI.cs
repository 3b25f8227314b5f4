/// <summary>
/// The message box's logic; its panel fades in and out.
/// </summary>
public class MessageBoxUI : UILogicBase
{
    private static MessageBoxUI _instance;

    public static MessageBoxUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MessageBoxUI();
            }
            return _instance;
        }
    }
}
