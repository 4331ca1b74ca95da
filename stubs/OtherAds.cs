/*
 * Stand-ins for the older ad SDKs that the unplaced ad rotation (Vungle, ApplovnListener) calls:
 * AppLovin, Chartboost and Vungle, and the Google Mobile Ads type the cross-promo file names.
 * These are outside ad services that can't be had here; each call is logged, and AppLovin's
 * events are sent to the listener object it is told to use.
 */
using UnityEngine;

public static class AppLovin
{
    static string listenerName;

    public static void SetSdkKey(string sdkKey) { Engine.Log("[AppLovin] setSdkKey"); }

    public static void InitializeSdk() { Engine.Log("[AppLovin] initializeSdk"); }

    public static void SetUnityAdListener(string gameObjectName) { listenerName = gameObjectName; }

    public static void PreloadInterstitial()
    {
        Engine.Log("[AppLovin] preloadInterstitial");
        Send("LOADEDINTER");
    }

    public static void ShowInterstitial()
    {
        Engine.Log("[AppLovin] showInterstitial");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    static void Send(string ev)
    {
        GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
        if (listener != null) listener.SendMessage("onAppLovinEventReceived", ev);
    }
}

public static class VungleAndroid
{
    static bool started;

    public static void init(string appId)
    {
        started = true;
        Engine.Log("[Vungle] init");
    }

    public static bool isVideoAvailable() { return started; }

    public static void playModalAd() { Engine.Log("[Vungle] playModalAd"); }
}

namespace Chartboost
{
    public static class CBBinding
    {
        public static void cacheInterstitial(string location)
        {
            Engine.Log("[Chartboost] cacheInterstitial");
            foreach (CBUIManager manager in Object.FindObjectsOfType(typeof(CBUIManager)))
                manager.hasCached = true;
        }

        public static void showInterstitial(string location) { Engine.Log("[Chartboost] showInterstitial"); }
    }

    public class CBUIManager : MonoBehaviour
    {
        public bool hasCached;
    }
}

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd
    {
    }
}
