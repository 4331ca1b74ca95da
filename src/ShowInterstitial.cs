using UnityEngine;

public class ShowInterstitial : MonoBehaviour {

	/// <summary>
	/// Calls AdsManager.showInterstitial when the stored "ads" value is 0 or less. That method
	/// checks the same value again.
	/// </summary>
	void showInterstitial() {
	if(PlayerPrefs.GetInt("ads")<=0)
	AdsManager.showInterstitial();
		}
}
