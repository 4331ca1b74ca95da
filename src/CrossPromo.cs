/*
 * Unless the "ads" pref is positive, downloads a JSON app list at start and promotes the first
 * enabled entry that is not installed and is past its interval. The choice goes into static fields
 * that the open and close handlers read. The banner image is then fetched into the portrait or
 * landscape image chosen in Awake, and the overlay is shown. Failures are logged as analytics
 * errors.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Prime31;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class CrossPromo : MonoBehaviour {

	private string url="https://www.promo-host.example/CrossPromo/GP/v2/FB_GP.json";

	public GameObject promoBot;
	public GameObject promoP;
	public GameObject promoL;
	public bool landscape;
	
	/// <summary>
	/// Set in Awake; the overlay handlers reach crossPromo and promoBot through it.
	/// </summary>
	public static CrossPromo Instance {get;private set;}

	public static string crossLink = "";
    public static string bId = "";
	public static bool land;
	public RawImage img;
	public RawImage imgLandscape;

	public GameObject crossPromo;
	void Awake(){
		Instance=this;

		land = landscape;
		if(land){
			promoP.SetActive(false);
			promoL.SetActive(true);
		}else{
			promoP.SetActive(true);
			promoL.SetActive(false);
		}
	}

	private IEnumerator Start () {

		// GetInt returns 0 when the key is absent, so the fetch runs by default.
		if(PlayerPrefs.GetInt("ads") <= 0){
			//wait for CrossPromo info
			WWW www = new WWW ( url );
			yield return www;
			
			if ( www.error == null ) {
				ProcessInfo(www.text);
			} else {
				Dictionary<string,string> dict = new Dictionary<string,string>();
				dict.Add("Error Type", ""+www.error);
				FlurryAnalytics.logEvent("CrossPromo_error",dict);
			}
		}else{
			yield return null;
		}
	}

	void ProcessInfo(string jsonString) {

		JsonData jsonData = JsonMapper.ToObject(jsonString);

        

        int index = 0;
		// Only the first settings entry is checked; any value but "1" shows nothing.
		if (jsonData["settings"][0]["on"].ToString()=="1"){
			for (int i = 0; i < jsonData["apps"].Count; i++)
			{
				// Because of &&, TimeCheck runs only for apps that are not installed; an app never
				// seen before is stamped now and passes.
				if(!isInstalled(jsonData["apps"][i]["bundleId"].ToString()) && TimeCheck(int.Parse(jsonData["apps"][i]["interval"].ToString()), jsonData["apps"][i]["bundleId"].ToString()))
				{
					index ++;
					bId = jsonData["apps"][i]["bundleId"].ToString();
					StartCoroutine(LoadAd(jsonData["apps"][i]["image"].ToString()));
					crossLink = "market://details?id="+jsonData["apps"][i]["bundleId"].ToString();

					// Restarts the interval: for example, an interval of 86400 keeps this app from
					// being picked again for a day.
					PlayerPrefs.SetString(jsonData["apps"][i]["bundleId"].ToString(), DateTime.UtcNow.ToBinary().ToString());
					
					PlayerPrefs.Save();
					break;
				}
			}
		}else{

        }
        
    }


	private bool isInstalled(string bundleID) 
	{
		// Get the LaunchIntent using the currentActivity and PackageManager (standard android)
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject pm = ca.Call<AndroidJavaObject> ("getPackageManager");
		AndroidJavaObject launchIntent = null;
		try
		{
			// A non-null launch intent counts as installed, and only then is the event logged.
			launchIntent = pm.Call<AndroidJavaObject> ("getLaunchIntentForPackage", bundleID);

			if (launchIntent != null) {
				Dictionary<string,string> dict = new Dictionary<string,string>();
				dict.Add("BundleId", bundleID+"");
				FlurryAnalytics.logEvent("CrossPromo_appIsInstalled",dict);
			}
			
		} catch (System.Exception e) {
		}
		if (launchIntent == null)
			return false;

		return true;
	}
	private bool TimeCheck(int seconds, string bundleId){



		if(PlayerPrefs.GetString(bundleId)!=""){
			DateTime addTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(bundleId)));

			// Negative elapsed time, as after a clock change, also passes: a stamp 10 seconds in
			// the future gives -10 and true.
			int timerInt = (int)(DateTime.UtcNow - addTime).TotalSeconds;
			if(timerInt > seconds || timerInt < 0){
				return true;
			}else{
				return false;
			}
		}else{
			PlayerPrefs.SetString(bundleId, DateTime.UtcNow.ToBinary().ToString());
			PlayerPrefs.Save();
			return true;
		}
	}

	private IEnumerator LoadAd(string link) 
	{
		//wait for img

		WWW www = new WWW (link);
		yield return www;
		
		if ( www.error == null )
        {
			if(!land){
			    img.texture = www.texture;
			}else{
				imgLandscape.texture = www.texture;
			}

			// The pref is read again after the download, so a change made meanwhile suppresses the
			// overlay.
			if(PlayerPrefs.GetInt("ads")<=0){

				crossPromo.SetActive(true);

				Dictionary<string,string> dict = new Dictionary<string,string>();
				dict.Add("BundleId", bId+"");
				FlurryAnalytics.logEvent("CrossPromo_show",dict);
			}
		} else {
			Dictionary<string,string> dict = new Dictionary<string,string>();
			dict.Add("BundleId", bId+"");
			dict.Add("Error Type", ""+www.error);
			FlurryAnalytics.logEvent("CrossPromo_error",dict);
		}	
	}
}
