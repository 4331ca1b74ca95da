/*
 * Handles a tap on the banner. It logs an open event, ends the timed length event and disables the
 * overlay's buttons. It then hides the overlay and opens the market link that CrossPromo stored
 * for the chosen app.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

public class OpenCrossPromoLink : MonoBehaviour {
    public void openApp()
    {
		Dictionary<string,string> dict = new Dictionary<string,string>();
		dict.Add("BundleId", CrossPromo.bId+"");
		FlurryAnalytics.logEvent("CrossPromoOpen",dict);

		FlurryAnalytics.endTimedEvent("CrossPromoLength");

        Button[] buttons;
        
        buttons = CrossPromo.Instance.crossPromo.GetComponentsInChildren<Button>();
		foreach(Button button in buttons){
		    button.interactable=false;
		}

        CrossPromo.Instance.crossPromo.SetActive(false);
        Application.OpenURL(CrossPromo.crossLink);
    }
}
