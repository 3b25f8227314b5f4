/// <summary>
/// Loads UI packages (*_uipkg) through ResourceManager, so that GetResource finds the package once
/// it is loaded.
/// </summary>
public class DependResourceManager : Singleton<DependResourceManager>
{
    public void CreateResource(string name, System.Action finish)
    {
        ResourceManager.Instance.CreateResource(name, delegate (int resid, object param)
        {
            if (finish != null)
            {
                finish();
            }
        });
    }

    public void ReleaseResource(string name)
    {
        ResourceManager.Instance.ReleaseResource(name);
    }
}
