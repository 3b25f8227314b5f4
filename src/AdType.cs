/// <summary>
/// Advertising actions: show or close banners, plus interstitial, reward, full-screen and splash
/// ads.
/// </summary>
public enum AdType
{
    Null,
    ShowBanner,
    CloseBanner,
    ShowNativeBanner,
    CloseNativeBanner,
    ShowInterstitialAd,
    
    ShowReward,
    ShowFullScreenVideo,
    ShowNativeInterstitialAd,
    ShowSplashAd,
}
