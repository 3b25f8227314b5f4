// Stand-in for the NGUI widget library: the widgets hold what the code sets; the example's text
// view is their renderer.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public enum Effect
    {
        None,
        Outline,
    }

    public string text = string.Empty;
    public Color color = new Color(1, 1, 1, 1);
    public FontStyle fontStyle = FontStyle.Normal;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = new Vector2(1, 1);
}

public class UISprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public string spriteName = string.Empty;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public int width = 100;
    public int height = 100;

    /// <summary>Sizes the widget to its texture's own pixel size.</summary>
    public void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            width = mainTexture.width;
            height = mainTexture.height;
        }
    }
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
}

public class UIButton : MonoBehaviour
{
    public int ButtonDataID;
}

/// <summary>Holds the handlers of an object's input events; the host fires them.</summary>
public class UIEventListener : MonoBehaviour
{
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public KeyCodeDelegate onKey;
    public BoolDelegate onHover;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;
    public VoidDelegate onDragStart;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}
