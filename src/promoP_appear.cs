/*
 * Places and scales the parent panel according to the orientation CrossPromo chose. appearPromo
 * shows the banner and starts the timed length event, and disappear deactivates the whole overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class promoP_appear : MonoBehaviour {

	public GameObject promoImage;
	public Animator promoP,promoL;

	void Start(){
		if(CrossPromo.land){
			transform.parent.transform.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
			transform.parent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(434,-264);
		}else{
			transform.parent.transform.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
			transform.parent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(158,-288);
		}
	}

	public void appearPromo () {
		// The true flag makes this a timed event, which the open and close handlers end.
		FlurryAnalytics.logEvent("CrossPromoLength",true);
			promoImage.SetActive(true);
	}

	public void disappear(){
		CrossPromo.Instance.crossPromo.SetActive(false);
	}
}
