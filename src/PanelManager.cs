/*
 * Opens, shows, hides and closes UI panels that live as named children of one UI parent. Panels
 * load by name plus "_uipkg" through DependResourceManager. A coroutine then instantiates, parents
 * and scales each one and adds a UIMonoBehaviourBase, which links the panel to its logic object by
 * name. openListPanel carries each open request across that asynchronous load, so a close or hide
 * issued before the load ends makes the panel appear deactivated. Panels in EffectList fade in and
 * out with timing copied from normalUITweenAlpha. Tip panels and camera renders load the same way,
 * but they are placed elsewhere and not tracked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PanelManager : MonoBehaviour
{
    private static PanelManager _instance;
    public Transform parent;
    private TweenAlpha normalUITweenAlpha;
    /// <summary>
    /// Names whose creation was requested and has not finished; a name is missing here when
    /// ClosePanel, HidePanel, ForceClosePanel or a close-all removed it during the load.
    /// </summary>
    private List<string> openListPanel = new List<string>();

    /// <summary>
    /// Only these panel names get the fade-in in StartCreatePanel and the fade-out in ClosePanel.
    /// </summary>
    private List<string> EffectList = new List<string>()
    {
        "BattleEndUI",
        "CardInfoUI",
        "ChengjiuUI",
        "GameSetUI",
        "HeroInfoUI",
        "MessageBoxUI",
        "SkillInfoUI",
        "GushiUI"
    };
    public static PanelManager Instance
    {
        get
        {
            // The first access adds the component to the AppMain object and caches it; later
            // accesses return the cached component.
            if (_instance == null)
            {
                GameObject obj = GameObject.Find("AppMain");
                _instance = obj.AddComponent<PanelManager>();
            }

            return _instance;
        }
    }

    private Transform Parent
    {
        get
        {
            // This lookup runs only while parent is unset, so the fade template normalUITweenAlpha
            // is also found only on this path.
            if (parent == null)
            {
                var g = GameObject.Find("UIRoot_uipkg/Camera/UIParent");
                if (g != null)
                {
                    parent = g.transform;
					// On the first lookup every child already under the UI parent is destroyed, so
					// panels created afterwards start from an empty parent.
					for(int j=0;j<parent.childCount;j++)
					{
						GameObject.Destroy(parent.GetChild(j).gameObject);
					}
                }


                var normalEffect = GameObject.Find("UIRoot_uipkg/Camera/normalUIEffect");
                normalUITweenAlpha = normalEffect.GetComponent<TweenAlpha>();
            }

            return parent;
        }
    }

    public Transform GetActionParent()
    {
        var g = GameObject.Find("UIRoot_uipkg/Camera/action");
        return g.transform;
    }

    //创建普通界面
    public void CreatePanel(string name, System.Action func)
    {
        CreatePanel(name, func, null);
    }
    public void CreatePanel(EUILogicType uitype)
    {
        string uiname = UILogicManager.GetUIName(uitype);
        CreatePanel(uiname, null, null, 0);
        return;
    }
    public void CreatePanel(string name, System.Action func = null, GameObject lastobj = null, int effecttype = 0)
    {
        // A panel already under the parent is reactivated and func runs at once; no load happens
        // and openListPanel is left as it is. An exception from func is logged and not rethrown.
        var obj = Parent.Find(name);
        if (obj != null)
        {
            try
            {
                obj.gameObject.SetActive(true);
                if (func != null)
                {
                    func();
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return;
        }

        string resourceName = name + "_uipkg";
        // Recorded before the asynchronous load so that a close or hide during the load can cancel
        // the visible open; StartCreatePanel reads and clears it.
        openListPanel.Add(name);
        DependResourceManager.Instance.CreateResource(resourceName, delegate ()
       {
           GameObject go = ResourceManager.Instance.GetResource(resourceName) as GameObject;
           if (null != go)
           {
               // If the loaded resource is not a GameObject, nothing is created and the name stays
               // in openListPanel.
               StartCoroutine(StartCreatePanel(name, go, func, effecttype));
           }
       }
        );
    }

    void SetEffect(TweenPosition tw, EUIMoveType effecttype, bool bnew, GameObject obj)
    {
        if (tw == null)
        {
            return;
        }
    }

    /// <summary>
    /// Takes the enum's ToString as the name, where CreatePanel and ClosePanel use
    /// UILogicManager.GetUIName.
    /// </summary>
    public void CreateTipPanel(EUILogicType type, System.Action func = null)
    {
        string uiname = type.ToString();
        CreateTipPanel(uiname, func);
    }

    //创建Tips界面
    public void CreateTipPanel(string name, System.Action func = null)
    {
        // Tips live under the UITips object rather than the normal panel parent, and they are not
        // tracked in openListPanel.
        GameObject newParent = GameObject.Find("UIRoot_uipkg/Camera/UITips");
        var obj = newParent.transform.Find(name);
        if (obj != null)
        {
            if (func != null)
            {
                func();
            }

            return;
        }

        string resourceName = name + "_uipkg";
        DependResourceManager.Instance.CreateResource(resourceName, delegate ()
       {
           GameObject go = ResourceManager.Instance.GetResource(resourceName) as GameObject;
           if (null != go)
           {
               // If a normal panel of the same name exists, it is shown instead and no tip is
               // created.
               if (Parent.Find(name) != null)
               {
                   ShowPanel(name);
                   return;
               }
               GameObject obj1 = UnityEngine.Object.Instantiate(go);
               obj1.name = name;
               obj1.layer = LayerMask.NameToLayer("UI");
               obj1.transform.parent = newParent.transform;
               obj1.transform.localScale = Vector3.one;
               obj1.transform.localPosition = Vector3.zero;
               obj1.AddComponent<UIMonoBehaviourBase>();
               if (func != null)
               {
                   func();
               }
           }
       }
        );
    }

    /// <summary>
    /// Searches the whole scene by name, and GameObject.Find returns only active objects, so an
    /// inactive earlier instance is not found here and a new load starts.
    /// </summary>
    public void CreateCameraRender(string name, System.Action func = null)
    {
        var uiobj = GameObject.Find(name);
        if (uiobj != null)
        {
            uiobj.SetActive(true);
            if (func != null)
            {
                func();
            }

            return;
        }

        string resourceName = name + "_uipkg";
        DependResourceManager.Instance.CreateResource(resourceName, delegate ()
        {
            GameObject go = ResourceManager.Instance.GetResource(resourceName) as GameObject;
            if (null != go)
            {
                if (Parent.Find(name) != null)
                {
                    ShowPanel(name);
                    return;
                }
                GameObject obj1 = UnityEngine.Object.Instantiate(go);
                obj1.name = name;
                // No parent is set, so the instance stays at the scene root and keeps the prefab's
                // layer.
                obj1.transform.localScale = Vector3.one;

                obj1.AddComponent<UIMonoBehaviourBase>();
                if (func != null)
                {
                    func();
                }
            }
        }
        );
    }

    public void CloseOther(string name)
    {
        GameObject uiobj = GameObject.Find(name);
        UnityEngine.Object.Destroy(uiobj);
    }

    IEnumerator StartCreatePanel(string name, GameObject prefab, System.Action func = null, int effecttype = 0)
    {
        // Checked again because the load is asynchronous: two CreatePanel calls for one name
        // before the panel exists both load, and the second coroutine shows the first instance
        // rather than making another.
        if (Parent.Find(name) != null)
        {
            ShowPanel(name);
            yield break;
        }

        if (prefab == null)
        {
            Debug.LogError("PanelManger StartCreatePanel  name=" + name + "  prefab=null");
            yield break;
        }

        var obj = Instantiate(prefab);
        obj.SetActive(true);
        obj.name = name;
        obj.layer = LayerMask.NameToLayer("UI");
        obj.transform.parent = Parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        // Added after the name is set because UIMonoBehaviourBase.Awake looks up its logic by
        // gameObject.name; the SetActive(true) above lets Awake run during AddComponent.
        obj.AddComponent<UIMonoBehaviourBase>();


        var scalescript = obj.GetComponent<UIScaleSizeForPad>();
        if (scalescript != null)
        {
            // A GetScreenScale within 0.01 of 0.75 selects the pad scale. For example, 0.755
            // differs by 0.005 and sets PadScaleSize on all three axes, while 0.8 keeps
            // Vector3.one.
            if (Mathf.Abs(GlobalScripts.GetScreenScale() - 0.75f) < 0.01f)
            {
                obj.transform.localScale = new Vector3(scalescript.PadScaleSize, scalescript.PadScaleSize, scalescript.PadScaleSize);
            }
        }

        if (func != null)
        {
            // func runs before the fade starts and before the panel may be deactivated below.
            func();
        }

        //普通界面使用统一淡入淡出效果
        if (EffectList.Contains(name) && normalUITweenAlpha != null)
        {
            var ani = obj.AddComponent<TweenAlpha>();
            ani.from = 0f;
            ani.to = 1f;
            ani.duration = normalUITweenAlpha.duration;
            ani.animationCurve = normalUITweenAlpha.animationCurve;
            ani.ResetToBeginning();
            ani.PlayForward();
        }

        // Example: CreatePanel("X") adds X, then ClosePanel("X") removes it before the load ends;
        // X is absent here, so the new panel is kept but set inactive.
        if (openListPanel.Contains(name) == true)
        {
            openListPanel.Remove(name);
        }
        else
        {
            obj.SetActive(false);
        }
        yield break;
    }

    public void ForceClosePanel(string name)
    {
        Transform obj = Parent.Find(name);
        if (openListPanel.Contains(name) == true)
        {
            openListPanel.Remove(name);
        }

        if (obj != null)
        {
            // Destroy takes effect at the end of the frame, so the object is also moved beside the
            // parent at once; a Parent.Find or a create for the same name later in this frame no
            // longer sees it.
            GameObject.Destroy(obj.gameObject);
            obj.parent = Parent.parent;
        }
    }
    public void ClosePanel(EUILogicType uitype)
    {
        string uiname = UILogicManager.GetUIName(uitype);
        ClosePanel(uiname);
    }

    public void ClosePanel(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        Transform obj = Parent.Find(name);
        if (openListPanel.Contains(name) == true)
        {
            openListPanel.Remove(name);
        }

        // Fading panels are destroyed once the tween duration has passed, and their bg child is
        // hidden at once. A closing panel leaves the parent at once, so a panel of the same name
        // opened meanwhile is made anew.
        if (obj != null && EffectList.Contains(name) && normalUITweenAlpha != null)
        {
            // Reuses the TweenAlpha that the fade-in added when there is one, and replays it from
            // 1 to 0.
            TweenAlpha tween = obj.gameObject.GetComponent<TweenAlpha>();
            if (tween == null)
            {
                tween = obj.gameObject.AddComponent<TweenAlpha>();
            }
            tween.from = 1f;
            tween.to = 0f;
            tween.duration = normalUITweenAlpha.duration;
            tween.animationCurve = normalUITweenAlpha.animationCurve;
            tween.ResetToBeginning();
            tween.PlayForward();
            StartCoroutine(destroyDelay(name, tween.duration));

            if (obj.transform.Find("bg") != null)
            {
                obj.transform.Find("bg").gameObject.SetActive(false);
            }
            obj.parent = Parent.parent;
        }
        else if (name.Equals("WaitLoadingUI") && obj != null)
        {
            obj.gameObject.SetActive(false);
        }
        else if (obj != null)
        {
            GameObject.Destroy(obj.gameObject);
            obj.parent = Parent.parent;
        }
    }

    IEnumerator destroyDelay(string name, float time)
    {
        yield return new WaitForSeconds(time);
        // Looked up by name again beside the parent, where ClosePanel moved it. If the panel is
        // already gone, nothing happens.
        Transform panel = Parent.parent.Find(name);
        if (panel != null)
        {
            GameObject.Destroy(panel.gameObject);
        }
    }

    public void HidePanel(string name)
    {
        Transform obj = Parent.Find(name);
        if (obj != null)
        {
            obj.gameObject.SetActive(false);
        }

        // Hiding also drops the pending open, so a panel that is still loading is created
        // deactivated.
        if (openListPanel.Contains(name) == true)
        {
            openListPanel.Remove(name);
        }
    }

    public void ShowPanel(string name)
    {
        Transform obj = Parent.Find(name);

        if (obj != null)
        {
            obj.gameObject.SetActive(true);
        }
    }

    public void CloseAllPanel()
    {
        openListPanel.Clear();
        // Runs backwards because each child leaves Parent inside the loop, which lowers
        // childCount; index i stays valid since only higher indexes are gone. Destroy is deferred
        // to the frame end, so GetChild(i) after it still returns the same child.
        for (int i = Parent.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(Parent.GetChild(i).gameObject);
            Parent.GetChild(i).parent = Parent.parent;
        }
    }

    public void CloseAllPanelNotLoading()
    {
        for (int i = Parent.childCount - 1; i >= 0; i--)
        {
            // LoadingUI stays under the parent, and its pending open request survives the clear
            // below.
            if (Parent.GetChild(i).name != "LoadingUI")
            {
                GameObject.Destroy(Parent.GetChild(i).gameObject);
                Parent.GetChild(i).parent = Parent.parent;
            }
        }

        bool islist = false;
        if (openListPanel.Contains("LoadingUI") == true)
        {
            islist = true;
        }

        openListPanel.Clear();
        if (islist)
        {
            openListPanel.Add("LoadingUI");
        }
    }

    //界面显示
    public bool GetPanelState(string panelName)
    {
        Transform obj = Parent.Find(panelName);

        if (obj != null)
        {
            // activeSelf reports the panel's own flag, so a panel set active under an inactive
            // parent still returns true.
            return obj.gameObject.activeSelf;
        }
        return false;
    }
}
