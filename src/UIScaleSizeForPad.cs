using UnityEngine;

/// <summary>
/// The scale PanelManager gives a panel on a pad's screen.
/// </summary>
public class UIScaleSizeForPad : MonoBehaviour
{
    public float PadScaleSize = 1f;
}
