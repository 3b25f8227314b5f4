/*
 * Base for panel logic: Awake binds it to the panel's UIMonoBehaviourBase and takes the GameObject
 * name as UIName, Destroy drops those references, and CloseUI stops the per-frame callback and
 * closes the panel by that name through PanelManager.
 */
using UnityEngine;

public class UILogicBase
{
    public UIMonoBehaviourBase mono;
    public GameObject gameObject;
    public Transform transform;
    public string UIName = string.Empty;

    public virtual void Awake(UIMonoBehaviourBase uibase)
    {
        UIName = uibase.gameObject.name;
        mono = uibase;
        gameObject = uibase.gameObject;
        transform = uibase.transform;
    }

    public virtual void Destroy()
    {
        mono = null;
        gameObject = null;
        transform = null;
    }
    //关闭界面
    public virtual void CloseUI()
    {
        if (mono != null)
        {
            mono.UpdateAction = null;
        }
        PanelManager.Instance.ClosePanel(UIName);
    }
}
