using UnityEngine;

/// <summary>
/// The start: the component on the scene's object named AppMain. It loads the UI root, opens the
/// login screen and drives the timers every frame.
/// </summary>
public class AppMain : MonoBehaviour
{
    private void Start()
    {
        DependResourceManager.Instance.CreateResource("UIRoot_uipkg", delegate ()
        {
            GameObject root = Instantiate(ResourceManager.Instance.GetResource("UIRoot_uipkg") as GameObject);
            root.name = "UIRoot_uipkg";
            LoginUI.Instance.Open();
        });
    }

    private void Update()
    {
        TimerManager.Instance.Update(Time.deltaTime);
    }
}
