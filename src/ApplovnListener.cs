/*
 * Starts the AppLovin SDK and preloads an interstitial, then handles its event strings: it tracks
 * whether an ad is loaded, freezes game time while an ad or video shows, and restores time and
 * preloads the next ad when it closes.
 */
using UnityEngine;

public class ApplovnListener : MonoBehaviour {

	public bool readyApplovin;


	void Start () {
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.SetUnityAdListener("ApplovinAdListener");
		AppLovin.PreloadInterstitial();

	}

	void onAppLovinEventReceived(string ev) 
	{
		if(string.Equals(ev, "LOADEDINTER")) 
		{
			readyApplovin = true;
		}

		if(string.Equals(ev, "LOADFAILED")) 
		{
			readyApplovin = false;
		}

		if(string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
		{
				// timeScale 0 stops time-scaled movement and timers for as long as the ad is on
				// screen.
				Time.timeScale = 0f;
		} 
		
		if(string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED")) 
		{
				Time.timeScale = 1f;
				AppLovin.PreloadInterstitial();
		}	
	
	}
}
