// Stand-in for the ads SDK bridge: no ad service runs here, so a request writes one Debug line and
// shows nothing.
using UnityEngine;

public class SDKManager
{
    static SDKManager _instance;

    public static SDKManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SDKManager();
        }
        return _instance;
    }

    public void RequestAds()
    {
        Debug.Log("SDKManager: an ad was requested; no ad service runs here");
    }
}
