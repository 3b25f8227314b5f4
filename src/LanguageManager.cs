/// <summary>
/// The words shown on the buttons and labels.
/// </summary>
public class LanguageManager
{
    /// <summary>
    /// Plain fields with English defaults, one per button or label; each LanguageManager instance
    /// holds its own, so changing a word changes it only on that instance.
    /// </summary>
    public string TopName = "Top";
    public string BottomName = "Bottom";
    public string LeftName = "Left";
    public string RightName = "Right";
    public string ResetName = "Reset";
    public string SoundName = "Sound";
    public string StartName = "Start";
    public string RotateName = "Rotate";
    public string ScoreName = "Score";
    public string LevelName = "Level";
    public string SpeedName = "Speed";
    public string GameOverName = "Game Over";
    public string HiScoreName = "Hi-Score";
}
