/// <summary>
/// The GM (debug command) screen's logic.
/// </summary>
public class GMUI : UILogicBase
{
    private static GMUI _instance;

    public static GMUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GMUI();
            }
            return _instance;
        }
    }
}
