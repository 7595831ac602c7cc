// Stand-in for the Android ad plug-in: ad services are not rebuilt. It records that an interstitial was asked for and never shows an ad.
public class SA_Singleton<T> where T : new()
{
    public static T instance { get; } = new T();
}

public class AndroidAdMobController
{
    public int interstitialRequests;

    public void LoadInterstitialAd()
    {
        interstitialRequests++;
        UnityEngine.Debug.Log("Ad stand-in: an interstitial was asked for; none is shown");
    }
}
