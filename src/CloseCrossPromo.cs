/*
 * Closes the cross-promo overlay. It logs the close with the promoted bundle id, ends the timed
 * length event and disables every overlay button. It then starts the background fade, the banner
 * fade and the mascot's flyout animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class CloseCrossPromo : MonoBehaviour {
    public void close()
    {
		Dictionary<string,string> dict = new Dictionary<string,string>();
		dict.Add("BundleId", CrossPromo.bId+"");
		FlurryAnalytics.logEvent("CrossPromoClose",dict);
		FlurryAnalytics.endTimedEvent("CrossPromoLength");

        Button[] buttons;
        
        buttons = CrossPromo.Instance.crossPromo.GetComponentsInChildren<Button>();
		foreach(Button button in buttons){
		    button.interactable=false;
		}
        buttons = CrossPromo.Instance.crossPromo.GetComponentsInChildren<Button>();
		foreach(Button button in buttons){
		    button.interactable=false;
		}

        // This flag is static, so every FonasFade instance starts fading to transparent.
        FonasFade.fadeout = true;

        CrossPromo.Instance.crossPromo.transform.GetComponentInChildren<ImageFadeOut>().enabled = true;
        CrossPromo.Instance.promoBot.GetComponentInChildren<Animator>().SetTrigger("flyout");
    }
}
