/*
 * Checks UIMonoBehaviourBase's helpers on a bare Widget object: NGUI event binding through
 * UIEventListener, asset and texture loading through ResourceManager, a delayed call, button ids
 * and label styling. xUnit builds the class anew for each test, so every test gets its own widget,
 * and each ends by destroying it and running a frame. Child parents new objects to the widget, so
 * they go with it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>UIMonoBehaviourBase's bindings and helpers, on an object of the started scene.</summary>
[Collection("game")]
public class UIMonoBehaviourBaseTests
{
    readonly UIMonoBehaviourBase mono;

    public UIMonoBehaviourBaseTests(GameFixture game)
    {
        // The fixture parameter only joins the game collection; the widget is what each test works
        // on.
        mono = new GameObject("Widget").AddComponent<UIMonoBehaviourBase>();
    }

    GameObject Child(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = mono.transform;
        return go;
    }

    [Fact]
    public void EventsReachTheirHandlersWithTheObjectTheyWereBoundTo()
    {
        GameObject button = Child("button");
        List<string> seen = new List<string>();
        // Every handler records the object it receives, to show which object the binding passes
        // on.
        mono.AddClick(button, go => seen.Add("click " + go.name));
        mono.AddPress(button, (go, state) => seen.Add("press " + state));
        mono.AddKey(button, (go, key) => seen.Add("key " + key));
        mono.AddHover(button, (go, state) => seen.Add("hover " + go.name));
        mono.AddDragOut(button, go => seen.Add("out"));
        mono.AddDragEnd(button, go => seen.Add("end"));
        mono.AddOnDrag(button, go => seen.Add("start"));
        // A null target must bind nothing and throw nothing; "never" would otherwise show up in
        // seen.
        mono.AddClick(null, go => seen.Add("never"));
        UIEventListener listener = UIEventListener.Get(button);
        GameObject other = Child("other");
        // Each listener event is raised with other, yet click and hover record "button", so
        // handlers get the object they were bound to.
        listener.onClick(other);
        listener.onPress(other, true);
        listener.onKey(other, KeyCode.Space);
        listener.onHover(other, false);
        listener.onDragOut(other);
        listener.onDragEnd(other);
        listener.onDragStart(other);
        Assert.Equal(new[] { "click button", "press True", "key Space", "hover button", "out", "end", "start" }, seen);
        Object.Destroy(mono.gameObject);
        Run(1);
    }

    [Fact]
    public void AssetsAndTexturesLoadAndAreReleasedWithTheObject()
    {
        object clip = null, package = null;
        // The callbacks have run by the next line, so the asserts read clip and package right
        // away.
        mono.LoadAsset("turn_soundpkg", o => clip = o);
        mono.LoadAsset("GameSetUI_uipkg", o => package = o);
        Assert.Equal("turn_soundpkg", ((AudioClip)clip).name);
        Assert.Equal("GameSetUI_uipkg", ((GameObject)package).name);

        UITexture tex = Child("tex").AddComponent<UITexture>();
        mono.SetUITexture(tex, "icon");
        Assert.Equal("icon", tex.mainTexture.name);
        UITexture perfect = Child("perfect").AddComponent<UITexture>();
        mono.SetUITexturePerfect(perfect, "icon");
        // The perfect variant also resizes the widget, here to 3 by 2.
        Assert.Equal(new[] { 3, 2 }, new[] { perfect.width, perfect.height });
        MeshRenderer renderer = Child("model").AddComponent<MeshRenderer>();
        mono.SetRenderMainTexture(renderer.gameObject, "icon");
        // The renderer's material gets the very texture the UITexture holds.
        Assert.Same(tex.mainTexture, renderer.material.mainTexture);
        // A null name clears the texture.
        mono.SetUITexture(tex, null);
        Assert.Null(tex.mainTexture);

        Object.Destroy(mono.gameObject);
        Run(1);
        // After the widget is destroyed and a frame has run, ResourceManager holds none of the
        // three names it loaded.
        Assert.Null(ResourceManager.Instance.GetResource("icon"));
        Assert.Null(ResourceManager.Instance.GetResource("turn_soundpkg"));
        Assert.Null(ResourceManager.Instance.GetResource("GameSetUI_uipkg"));
    }

    [Fact]
    public void InvokesLaterKeepsButtonIdsAndOutlinesLabels()
    {
        int calls = 0;
        // Half a second: not yet called after 12 frames, called exactly once by 42.
        mono.BehaviourInvoke(() => calls++, 0.5f);
        Run(12);
        Assert.Equal(0, calls);
        Run(30);
        Assert.Equal(1, calls);

        GameObject button = Child("button");
        // Without a UIButton the id reads as -1; after one is added, SetButtonID's 7 reads back.
        Assert.Equal(-1, mono.GetButtonID(button));
        button.AddComponent<UIButton>();
        mono.SetButtonID(button, 7);
        Assert.Equal(7, mono.GetButtonID(button));

        GameObject deep = Child("row");
        GameObject inner = new GameObject("label");
        inner.transform.parent = deep.transform;
        UILabel label = inner.AddComponent<UILabel>();
        // ChangeLabel reaches a label two levels down and makes it bold with an outline.
        mono.ChangeLabel(mono.transform);
        Assert.Equal(FontStyle.Bold, label.fontStyle);
        Assert.Equal(UILabel.Effect.Outline, label.effectStyle);
        Object.Destroy(mono.gameObject);
        Run(1);
    }
}
