/*
 * Hides the menu named in the static field current and moves it to local position (0,-1000,0). It
 * then has the MenuAnimationsController on the object tagged MAC show the menu named in its next
 * field. QuickPlay and Select2 both hide SelectMenu2.
 */
using UnityEngine;

public class playNext : MonoBehaviour {
	
	public static string current;
	
	public void playN () {
		// current holds one string, so at most one of these separate ifs runs. An unmatched value
		// hides nothing but still triggers playNext.
		if(current=="MainMenu")
		{
			Refs.Instance.Main.SetActive(false);
			Refs.Instance.Main.transform.localPosition=new Vector3(0,-1000,0);
		}
		if(current=="MoreMenu")
		{
			Refs.Instance.MoreMenu.SetActive(false);
			Refs.Instance.MoreMenu.transform.localPosition=new Vector3(0,-1000,0);
		}
		if(current=="QuickPlay")
		{
			Refs.Instance.SelectMenu2.SetActive(false);
			Refs.Instance.SelectMenu2.transform.localPosition=new Vector3(0,-1000,0);
		}
		if(current=="Select2")
		{
			Refs.Instance.SelectMenu2.SetActive(false);
			Refs.Instance.SelectMenu2.transform.localPosition=new Vector3(0,-1000,0);
		}
		if(current=="Select1")
		{
			Refs.Instance.SelectMenu1.SetActive(false);
			Refs.Instance.SelectMenu1.transform.localPosition=new Vector3(0,-1000,0);
		}
		if(current=="Pause")
		{
			Refs.Instance.PauseMenu.SetActive(false);
			Refs.Instance.PauseMenu.transform.localPosition = new Vector3(0,-1000,0);
		}

	// This runs after the hiding, so the outgoing menu is already inactive when the next menu's
	// appear animation starts.
	GameObject.FindGameObjectWithTag("MAC").GetComponent<MenuAnimationsController>().playNext();
	}
}
