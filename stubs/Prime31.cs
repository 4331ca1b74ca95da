/*
 * Stand-in for the Prime31 plug-ins the game calls: Flurry analytics, Google Play Game Services
 * and Google in-app billing. These are outside services that can't be had here; each call is
 * logged. Play Game Services signs in when asked; billing starts and sells nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static void setContinueSessionMillis(long milliseconds) { Engine.Log("[Flurry] setContinueSessionMillis " + milliseconds); }

        public static void startSession(string apiKey, bool enableCrashReporting) { Engine.Log("[Flurry] startSession"); }

        public static void logEvent(string eventName) { logEvent(eventName, null, false); }

        public static void logEvent(string eventName, bool isTimed) { logEvent(eventName, null, isTimed); }

        public static void logEvent(string eventName, Dictionary<string, string> parameters) { logEvent(eventName, parameters, false); }

        public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
        {
            string line = "[Flurry] logEvent " + eventName;
            if (parameters != null) line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
            Engine.Log(isTimed ? line + " (timed)" : line);
        }

        public static void endTimedEvent(string eventName) { Engine.Log("[Flurry] endTimedEvent " + eventName); }
    }

    public static class PlayGameServices
    {
        static bool signedIn;

        /// <summary>
        /// Sign-in succeeds at once and never fails in this stub, whereas the real Play Game
        /// Services sign-in is asynchronous and can fail or be cancelled.
        /// </summary>
        public static void authenticate()
        {
            signedIn = true;
            Engine.Log("[PlayGames] authenticate: signed in");
        }

        public static bool isSignedIn() { return signedIn; }

        public static void showLeaderboards() { Engine.Log("[PlayGames] showLeaderboards"); }

        public static void showAchievements() { Engine.Log("[PlayGames] showAchievements"); }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            Engine.Log("[PlayGames] unlockAchievement " + achievementId);
        }

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            Engine.Log("[PlayGames] submitScore " + leaderboardId + " " + score);
        }
    }

    public static class GoogleIAB
    {
        public static void init(string publicKey) { Engine.Log("[GoogleIAB] init"); }
    }

    public class GoogleSkuInfo
    {
    }
}
