/*
 * Sets a 60 fps target, starts billing, ads, analytics and game services in Start, and shows
 * interstitial ads on request. The listener registered in Start freezes the game with timeScale 0
 * and mutes the AudioSource on the object tagged CB while an ad shows, then restores both on hide.
 * The static showInterstitial lets other scripts call it without a reference. It does nothing
 * while the stored "ads" value is above 0, and it fetches instead of showing when no ad is ready,
 * so a later call can show it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class AdsManager : MonoBehaviour {

    public static string _interstitialAdUnit;
    Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {
        if( adState.Equals( "show" ) )
        {
            Time.timeScale = 0f;
			    GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = true;
        }
        if( adState.Equals( "hide" ) )
        {
            Time.timeScale = 1f; 
           // Unmutes only when the stored mute value is 0 or less, so a player who muted stays
           // silent after the ad.
           if(PlayerPrefs.GetInt("mute")<=0)  GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = false;
        }
        if( adState.Equals( "click" ) )
        {
            // The user clicked on the ad.
        }
        if( adState.Equals( "failed" ) )
        {
        }
        if( adState.Equals( "available" ) )
        {
        }
        if( adState.Equals( "fetch_failed" ) )
        {
        }
        if( adState.Equals( "audio_starting" ) )
        {
        }
        if( adState.Equals( "audio_finished" ) )
        {
        }
    };
    
	public static List<GoogleSkuInfo> skus;
	private static Heyzap.HZInterstitialAd.AdDisplayListener gs;
	static public int skaitliukas= 0;
	
	void Awake () {
		Application.targetFrameRate = 60;
	}

	void Start () {
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		
		// The listener is set before the service starts and fetches, so events from the first
		// fetch reach it.
		Heyzap.HZInterstitialAd.SetDisplayListener(listener);
		
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",
		                     Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		
		skaitliukas = 0;
		
		// A session resumed within 5000 ms of leaving the app continues instead of starting anew.
		FlurryAnalytics.setContinueSessionMillis( 5000 );
		FlurryAnalytics.startSession("YOUR_FLURRY_API_KEY", false);

		PlayGameServices.authenticate();
	}
	
	public static void showInterstitial()
	{
	if(PlayerPrefs.GetInt("ads")<=0){	
		if(Heyzap.HZInterstitialAd.IsAvailable())
		{
		Heyzap.HZInterstitialAd.Show();
		}else
		{
		Heyzap.HZInterstitialAd.Fetch();
		}
	}
	}
}
