/*
 * Stand-in for the Heyzap ads SDK, an outside ad service that can't be had here. Fetch makes an
 * interstitial available, and it stays so, as the SDK fetches the next one itself. Show tells the
 * display listener "show", keeps the ad on screen for one second of real time, then tells it
 * "hide". Each call is logged.
 */
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) { Engine.Log("[Heyzap] start"); }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        const float ShowSeconds = 1f;
        static AdDisplayListener listener;
        static bool available;
        static float showing;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Fetch()
        {
            available = true;
            Engine.Log("[Heyzap] fetch: interstitial available");
        }

        public static bool IsAvailable() { return available; }

        public static void Show()
        {
            if (!available || showing > 0f) return;
            Engine.Log("[Heyzap] interstitial shown");
            showing = ShowSeconds;
            Engine.Ticked += Tick;
            if (listener != null) listener("show", "default");
        }

        static void Tick(float step)
        {
            showing -= step;
            if (showing > 0f) return;
            Engine.Ticked -= Tick;
            Engine.Log("[Heyzap] interstitial closed");
            if (listener != null) listener("hide", "default");
        }
    }
}
