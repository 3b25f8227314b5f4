/*
 * Drives PanelManager on the shared started scene and checks each result three ways: the panel
 * state PanelManager reports, the children under UIParent, and the UILogic instances. Panels are
 * created by name or by EUILogicType, then hidden, shown, closed or force-closed. Destruction only
 * shows after Run advances frames, so closes are followed by Run before asserting. Tests that open
 * panels force-close them at the end, so later tests in the collection start without them.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>PanelManager, UILogicBase and UILogicManager on the started scene.</summary>
[Collection("game")]
public class PanelTests
{
    /// <summary>
    /// Looked up by path on every access; panels are then found under it by their own names.
    /// </summary>
    static Transform UIParent { get { return GameObject.Find("UIRoot_uipkg/Camera/UIParent").transform; } }

    /// <summary>
    /// Taking GameFixture puts the class in the game collection's shared fixture, so the scene is
    /// already started when a test runs.
    /// </summary>
    public PanelTests(GameFixture game)
    {
    }

    [Fact]
    public void PanelsAreCreatedShownHiddenAndClosedByTheirLogic()
    {
        PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
        Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
        Assert.Same(GMUI.Instance, UILogicManager.GetUILogic(EUILogicType.GMUI));
        Assert.Same(UIParent.Find("GMUI").gameObject, GMUI.Instance.gameObject);
        PanelManager.Instance.HidePanel("GMUI");
        Assert.False(PanelManager.Instance.GetPanelState("GMUI"));
        PanelManager.Instance.ShowPanel("GMUI");
        Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
        // CloseUI goes through the logic rather than PanelManager, yet the asserts after one frame
        // show it removes the object and clears the panel state.
        GMUI.Instance.CloseUI();
        Run(1);
        Assert.Null(UIParent.Find("GMUI"));
        Assert.False(PanelManager.Instance.GetPanelState("GMUI"));
        Assert.Null(GMUI.Instance.gameObject);
    }

    [Fact]
    public void AnExistingPanelIsShownAgainNotMadeTwice()
    {
        int calls = 0;
        // The callback runs on the first create and again when the hidden panel is only shown,
        // which gives the count of 2.
        PanelManager.Instance.CreatePanel("GMUI", delegate () { calls++; });
        PanelManager.Instance.HidePanel("GMUI");
        PanelManager.Instance.CreatePanel("GMUI", delegate () { calls++; });
        Assert.Equal(2, calls);
        Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
        int count = 0;
        // Counting children named GMUI proves the second create reused the panel: Find alone would
        // hide a duplicate.
        for (int i = 0; i < UIParent.childCount; i++)
        {
            count += UIParent.GetChild(i).name == "GMUI" ? 1 : 0;
        }
        Assert.Equal(1, count);
        PanelManager.Instance.ForceClosePanel("GMUI");
        Run(1);
        Assert.Null(UIParent.Find("GMUI"));
    }

    [Fact]
    public void AFadeListPanelFadesInAndGoesOnlyAfterItsTweenTime()
    {
        PanelManager.Instance.CreatePanel(EUILogicType.MessageBoxUI);
        Transform panel = UIParent.Find("MessageBoxUI");
        Run(15);
        // With precision 1 the alpha only has to round to 0.5 at one decimal place, so fifteen
        // frames in, the fade is about halfway.
        Assert.Equal(0.5f, panel.GetComponent<TweenAlpha>().value, 1);
        PanelManager.Instance.ClosePanel(EUILogicType.MessageBoxUI);
        // Closing hides bg at once, while the panel itself stays for the fade.
        Assert.False(panel.Find("bg").gameObject.activeSelf);
        Run(15);
        // Comparing with == uses Unity's equality, which treats a destroyed object as null; still
        // present 15 frames after close, gone by 35.
        Assert.True(panel != null);
        Run(20);
        Assert.True(panel == null);
    }

    [Fact]
    public void APanelReopenedBeforeTheClosedOneIsGoneStays()
    {
        PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
        // The close and the new create fall in the same frame; after Run(1) the pending removal
        // must not have taken the reopened panel.
        PanelManager.Instance.ClosePanel("GMUI");
        PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
        Run(1);
        Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
        Assert.Same(UIParent.Find("GMUI").gameObject, GMUI.Instance.gameObject);

        PanelManager.Instance.CreatePanel(EUILogicType.MessageBoxUI);
        Run(15);
        PanelManager.Instance.ClosePanel(EUILogicType.MessageBoxUI);
        PanelManager.Instance.CreatePanel(EUILogicType.MessageBoxUI);
        // Forty frames outlast the 15 to 35 frame window in which a closed fade panel was removed
        // above.
        Run(40);
        Assert.True(PanelManager.Instance.GetPanelState("MessageBoxUI"));
        PanelManager.Instance.ForceClosePanel("MessageBoxUI");
        PanelManager.Instance.ForceClosePanel("GMUI");
        // A create right after a force close still gives a live panel.
        PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
        Run(1);
        Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
        PanelManager.Instance.ForceClosePanel("GMUI");
        Run(1);
    }

    [Fact]
    public void ClosingWaitLoadingUIOnlyHidesIt()
    {
        PanelManager.Instance.CreatePanel(EUILogicType.WaitLoadingUI);
        PanelManager.Instance.ClosePanel("WaitLoadingUI");
        Run(1);
        // ClosePanel leaves WaitLoadingUI under UIParent, only inactive; ForceClosePanel is what
        // removes it.
        Assert.False(UIParent.Find("WaitLoadingUI").gameObject.activeSelf);
        PanelManager.Instance.ForceClosePanel("WaitLoadingUI");
        Run(1);
    }

    [Fact]
    public void ClosingAllButLoadingKeepsLoadingUIAndClosingAllKeepsNone()
    {
        // Swapping in an empty parent makes childCount count only this test's panels; the finally
        // block restores the real parent even when an assert fails.
        Transform saved = PanelManager.Instance.parent;
        GameObject other = new GameObject("OtherParent");
        PanelManager.Instance.parent = other.transform;
        try
        {
            PanelManager.Instance.CreatePanel(EUILogicType.LoadingUI);
            PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
            GameObject closed = GMUI.Instance.gameObject;
            PanelManager.Instance.CloseAllPanelNotLoading();
            PanelManager.Instance.CreatePanel(EUILogicType.GMUI);
            Run(1);
            // The GMUI made before CloseAllPanelNotLoading is destroyed, while LoadingUI and the
            // new GMUI make the 2 children.
            Assert.True(closed == null);
            Assert.Equal(2, other.transform.childCount);
            Assert.True(PanelManager.Instance.GetPanelState("LoadingUI"));
            Assert.True(PanelManager.Instance.GetPanelState("GMUI"));
            PanelManager.Instance.CloseAllPanel();
            Run(1);
            Assert.Equal(0, other.transform.childCount);
        }
        finally
        {
            PanelManager.Instance.parent = saved;
            Object.Destroy(other);
        }
    }

    [Fact]
    public void TipPanelsAndCameraRendersLiveOutsideThePanelParent()
    {
        int calls = 0;
        // Two creates of one tip panel run the callback twice, as PanelManager's CreatePanel does.
        PanelManager.Instance.CreateTipPanel("TestRender", delegate () { calls++; });
        PanelManager.Instance.CreateTipPanel("TestRender", delegate () { calls++; });
        Assert.Equal(2, calls);
        // ClosePanel leaves the tip in place under UITips.
        PanelManager.Instance.ClosePanel("TestRender");
        Run(1);
        GameObject tip = GameObject.Find("UIRoot_uipkg/Camera/UITips/TestRender");
        Assert.NotNull(tip);
        Assert.Null(GameObject.Find("TestRender"));

        PanelManager.Instance.CreateCameraRender("TestRender");
        // The first call passes no callback, so only the second raises calls to 3; Host.Roots
        // holds a single TestRender.
        PanelManager.Instance.CreateCameraRender("TestRender", delegate () { calls++; });
        Assert.Equal(3, calls);
        Assert.Equal(1, Host.Roots.Count(o => o.name == "TestRender"));
        // CloseOther removes the camera render; the tip is destroyed by hand because the closes
        // above left it.
        PanelManager.Instance.CloseOther("TestRender");
        Object.Destroy(tip);
        Run(1);
        Assert.Null(GameObject.Find("TestRender"));
        Assert.Null(GameObject.Find("UIRoot_uipkg/Camera/UITips/TestRender"));
    }

    [Fact]
    public void UILogicManagerGivesNullWithAnErrorForALogicItLacks()
    {
        Assert.Same(LoginUI.Instance, UILogicManager.GetUILogic("LoginUI"));
        // Logged collects the log written inside the lambda; a name with no logic, an EUILogicType
        // with none registered and an empty name all give null, and the log must hold both
        // messages.
        string log = Logged(() =>
        {
            Assert.Null(UILogicManager.GetUILogic("NoSuchUI"));
            Assert.Null(UILogicManager.GetUILogic(EUILogicType.MenuUI));
            Assert.Null(UILogicManager.GetUILogic(""));
        });
        Assert.Contains("notfindNoSuchUI", log);
        Assert.Contains("name =null", log);
    }
}
