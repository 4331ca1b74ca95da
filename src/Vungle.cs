/*
 * Picks an ad network to show an interstitial or video from. Start caches a Chartboost
 * interstitial and initializes Vungle. showAd tries AppLovin or Chartboost first, falls back to
 * the other and then to Vungle, and reads and clears ready flags on the components tagged "AL" and
 * "CB".
 */
using UnityEngine;
using Chartboost;
public class Vungle : MonoBehaviour
{
	public float fifty;

	void Start()
	{
		CBBinding.cacheInterstitial(null);
		VungleAndroid.init("YOUR_VUNGLE_APP_ID");
	}
    void showVungleSmall()
    {
        // Vungle is skipped while Tags.step is 3 or 5.
        if (VungleAndroid.isVideoAvailable()&& Tags.step != 3 && Tags.step != 5)
        {
            VungleAndroid.playModalAd();
       
        }
    }
	public void showAd()
	{
		// The integer overload gives 0..99, so values 51..99 (49 of 100) try AppLovin first.
		fifty = Random.Range(0, 100);
		if (fifty > 50)
		{
			if (GameObject.FindGameObjectWithTag("AL").GetComponent<ApplovnListener>().readyApplovin)
			{
				GameObject.FindGameObjectWithTag("AL").GetComponent<ApplovnListener>().readyApplovin = false;
				AppLovin.ShowInterstitial();
			}
			else
			{
				if (GameObject.FindGameObjectWithTag("CB").GetComponent<CBUIManager>().hasCached)
				{
					GameObject.FindGameObjectWithTag("CB").GetComponent<CBUIManager>().hasCached = false;
					
					CBBinding.showInterstitial(null);
					CBBinding.cacheInterstitial(null);
				}
				else
				{
					// No interstitial is ready, so Vungle is tried and a new Chartboost
					// interstitial is requested.
					showVungleSmall();
					CBBinding.cacheInterstitial(null);
				}
			}
		}
		else
		{
			if (GameObject.FindGameObjectWithTag("CB").GetComponent<CBUIManager>().hasCached)
			{
				GameObject.FindGameObjectWithTag("CB").GetComponent<CBUIManager>().hasCached = false;
				
				CBBinding.showInterstitial(null);
				CBBinding.cacheInterstitial(null);
			}
			else
			{
				if (GameObject.FindGameObjectWithTag("AL").GetComponent<ApplovnListener>().readyApplovin)
				{
					GameObject.FindGameObjectWithTag("AL").GetComponent<ApplovnListener>().readyApplovin = false;
					AppLovin.ShowInterstitial();
				}
				else
				{

					showVungleSmall();
					CBBinding.cacheInterstitial(null);
				}
			}
		}

	}

    public void ShowVungle()
    {
        if (VungleAndroid.isVideoAvailable())
        {
			VungleAndroid.playModalAd();
      
        }
        else
        {

		showAd();

        }


    }
        
		public void adControl()
		{
			// With ac in 0..99, values 21..99 (79 of 100) go to showAd and the other 21 to
			// ShowVungle.
			float ac = Random.Range(0, 100);
			if (ac > 20)
			{
				showAd();
			}
			else
			{

				ShowVungle();

			}
		}
         
    
}
