/*
 * Component that PanelManager adds to each panel, tip and camera render it creates; it ties the
 * object to its logic and tracks the resources it loads. Awake fetches the logic by the
 * GameObject's name and binds it. OnDestroy releases the object's own package and every resource
 * in resourceList, then unbinds the logic. In between it offers asynchronous texture and asset
 * loading whose callbacks check for destroyed targets, NGUI event hookups, label restyling, a
 * per-frame UpdateAction and timer-delayed calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMonoBehaviourBase : MonoBehaviour
{
    int deIndex = 0;

    /// <summary>
    /// Runs during AddComponent, so the name PanelManager assigns before adding this component is
    /// the key passed to GetUILogic; with no matching logic nothing is bound.
    /// </summary>
    private void Awake()
    {
        var uibase = UILogicManager.GetUILogic(gameObject.name);
        if (uibase != null)
        {
            uibase.Awake(this);
        }
    }

    /// <summary>
    /// Every name passed to a load method, one entry per request, so OnDestroy releases each
    /// request once.
    /// </summary>
    List<string> resourceList = new List<string>();

    //遍历讲所有Label字体改成加粗+外边框
    public void ChangeLabel(Transform trans)
    {
        // Styles trans itself, then each child; a child with children of its own is styled again
        // at the start of the recursive call, which sets the same values and changes nothing
        // further.
        CheckLabel(trans);

        for (int i = 0; i < trans.childCount; i++)
        {
            CheckLabel(trans.GetChild(i));
            if (trans.GetChild(i).childCount > 0)
            {
                ChangeLabel(trans.GetChild(i));
            }
        }
    }

    public void CheckLabel(Transform trans)
    {
        if (trans == null)
        {
            return;
        }

        UILabel label = trans.gameObject.GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        label.fontStyle = FontStyle.Bold;
        label.effectStyle = UILabel.Effect.Outline;
        label.effectColor = Color.black;
        label.effectDistance = new Vector2(2, 2);
    }

    //加载资源
    public void LoadAsset(string _name, ResourceLoadFinish loadfinish)
    {
        resourceList.Add(_name);
        // Names containing "_uipkg" load through DependResourceManager and pass back the result
        // cast to GameObject; other names load through ResourceManager and pass back the raw
        // object.
        if (_name.Contains("_uipkg"))
        {
            DependResourceManager.Instance.CreateResource(_name, delegate ()
          {
              // null != this uses Unity's destroyed-object check, so a load that finishes after
              // this component is destroyed calls nothing.
              if (loadfinish != null && null != this)
              {
                  var go = ResourceManager.Instance.GetResource(_name);
                  loadfinish(go as GameObject);
              }
          }
            );
        }
        else
        {
            ResourceManager.Instance.CreateResource(_name, (int id, object param) =>
            {
                if (loadfinish != null && null != this)
                {
                    var go = ResourceManager.Instance.GetResource(_name);
                    loadfinish(go);
                }
            });
        }
    }

    //设置自适应的图片
    public void SetUITextureNow(UITexture tex, string resource)
    {
        if (tex == null)
        {
            Debug.LogWarning("SetUITexture  UITexture=null ");
            return;
        }

        if (string.IsNullOrEmpty(resource))
        {
            tex.mainTexture = null;
            return;
        }

        // Skips the load when the texture already shown has the requested name; otherwise the
        // texture is cleared first so the old image is not shown during the load.
        if (tex.mainTexture != null && tex.mainTexture.name.Equals(resource))
        {
            return;
        }
        tex.mainTexture = null;
        resourceList.Add(resource);
        ResourceManager.Instance.CreateResource(resource, (int id, object param) =>
        {
            // tex may have been destroyed before the load finished.
            if (tex == null)
            {
                return;
            }
            Texture texture = (Texture)ResourceManager.Instance.GetResource(resource);
            tex.mainTexture = texture;
        });
    }

    float lastLoadTex = -1;
    public void SetUITexture(UITexture tex, string resource)
    {
        SetUITextureNow(tex, resource);
    }

    //设置自适应的图片
    public void SetUITexturePerfect(UITexture tex, string resource)
    {
        if (tex == null)
        {
            Debug.LogWarning("SetUITexture  UITexture=null ");
            return;
        }

        if (string.IsNullOrEmpty(resource))
        {
            tex.mainTexture = null;
            return;
        }

        if (tex.mainTexture != null && tex.mainTexture.name.Equals(resource))
        {
            return;
        }
        resourceList.Add(resource);
        tex.mainTexture = null;

        ResourceManager.Instance.CreateResource(resource, (int id, object param) =>
        {
            if (tex == null)
            {
                return;
            }
            Texture texture = (Texture)ResourceManager.Instance.GetResource(resource);
            tex.mainTexture = texture;
            // Resizes the widget to the loaded texture's pixel size.
            tex.MakePixelPerfect();
        });
    }

    //设置带模型场景图
    public void SetRenderMainTexture(GameObject obj, string resource)
    {
        resourceList.Add(resource);
        ResourceManager.Instance.CreateResource(resource, (int id, object param) =>
        {
            if (obj == null)
            {
                return;
            }
            Texture texture = (Texture)ResourceManager.Instance.GetResource(resource);
            MeshRenderer renderer = obj.GetComponent<MeshRenderer>();
            renderer.material.mainTexture = texture;
        });
    }

    //添加单击事件
    public void AddClick(GameObject go, VoidDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        // Assigning replaces any earlier click handler on go, and the handler passes the
        // registered go rather than the event's argument; the other Add methods below work the
        // same way.
        UIEventListener.Get(go).onClick = delegate (GameObject o)
        {
            luafunc(go);
        };
    }

    //添加长按事件
    public void AddPress(GameObject go, BoolDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        UIEventListener.Get(go).onPress = delegate (GameObject o, bool state)
        {
            luafunc(go, state);
        };
    }

    public void AddKey(GameObject go, KeyCodeDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        UIEventListener.Get(go).onKey = delegate (GameObject o, KeyCode code)
        {
            luafunc(go, code);
        };
    }

    //添加鼠标经过事件
    public void AddHover(GameObject go, BoolDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        UIEventListener.Get(go).onHover = delegate (GameObject o, bool state)
        {
            luafunc(go, state);
        };
    }

    //添加拖拽结束事件
    public void AddDragOut(GameObject go, VoidDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        UIEventListener.Get(go).onDragOut = delegate (GameObject o)
        {
            luafunc(go);
        };
    }

    public void AddDragEnd(GameObject go, VoidDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        UIEventListener.Get(go).onDragEnd = delegate (GameObject o)
        {
            luafunc(go);
        };
    }

    public void AddOnDrag(GameObject go, VoidDelegate luafunc)
    {
        if (go == null || luafunc == null)
        {
            return;
        }

        // Hooks onDragStart and replaces any earlier drag-start handler.
        UIEventListener.Get(go).onDragStart = delegate (GameObject o)
        {
            luafunc(go);
        };
    }


    protected void OnDestroy()
    {
        // This package name matches the one PanelManager loads for an object of this name.
        var resource = this.name + "_uipkg";
        DependResourceManager.Instance.ReleaseResource(resource);
        for (int i = 0; i < resourceList.Count; i++)
        {
            ResourceManager.Instance.ReleaseResource(resourceList[i]);
        }
        resourceList.Clear();
        // Found again by name so the logic drops its references to this object, unless a panel of
        // the same name opened since holds it.
        var uibase = UILogicManager.GetUILogic(gameObject.name);
        if (uibase != null && uibase.mono == this)
        {
            uibase.Destroy();
        }
    }

    public System.Action UpdateAction;

    private void Update()
    {
        // UpdateAction runs once per frame while it is set; UILogicBase.CloseUI clears it.
        if (UpdateAction != null)
        {
            UpdateAction();
        }
    }

    public void BehaviourInvoke(System.Action action, float time)
    {
        if (action != null)
        {
            TimerManager.Instance.Schedule(time, (timer) =>
           {
               // Disposes the timer's tick handler before the action runs.
               TimerManager.Instance.Dispose(timer.onTimerTick);
               if (action != null)
               {
                   action();
               }
           }, true);
        }
    }

    public void SetButtonID(GameObject btnobj, int id)
    {
        var btntype = btnobj.GetComponent<UIButton>();
        if (btntype != null)
        {
            btntype.ButtonDataID = id;
        }
    }


    public int GetButtonID(GameObject btnobj)
    {
        var btntype = btnobj.GetComponent<UIButton>();
        if (btntype != null)
        {
            return btntype.ButtonDataID;
        }
        // -1 means the object has no UIButton.
        return -1;
    }
}
