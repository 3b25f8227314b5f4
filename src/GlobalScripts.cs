using UnityEngine;

public class GlobalScripts
{
    /// <summary>Screen width over height, e.g. 0.75 on a pad.</summary>
    public static float GetScreenScale()
    {
        return (float)Screen.width / Screen.height;
    }
}
