/*
 * Shows the menu named in the static field next, which other code sets before calling playNext,
 * and plays its appear animation on the MainMenu object's Animator.
 */
using UnityEngine;

public class MenuAnimationsController : MonoBehaviour {
	
	public static string next;

	public void playNext () {
		// A value other than these four names does nothing. QuickPlay opens SelectMenu2.
		if(next == "MainMenu")
		{
			Refs.Instance.Main.SetActive(true);
			// Layer -1 and normalized time 0 restart the state from its first frame, even if it
			// has played already.
			Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainAppear",-1,0);
		}
		else if(next=="MoreMenu")
		{
			Refs.Instance.MoreMenu.SetActive(true);
			Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMoreAppear",-1,0);
		}
		else if(next=="QuickPlay")
		{
			Refs.Instance.SelectMenu2.SetActive(true);
			Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuSelect2Appear",-1,0);
		}
		else if(next == "Select1")
		{
			Refs.Instance.SelectMenu1.SetActive(true);
			Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuSelect1Appear",-1,0);
		}
	}
}
