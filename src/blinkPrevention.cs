/*
 * Parks five menus 1000 units below their origin in Awake. resetPosition then moves one named menu
 * back to the origin.
 */
using UnityEngine;

public class blinkPrevention : MonoBehaviour {
	
	public Sprite player2;
	public Sprite opponent;
	
	public UnityEngine.UI.Image secondTitle;
	
	/// <summary>
	/// Awake runs when the object loads, before any Start call, so the menus are moved before they
	/// are first drawn.
	/// </summary>
	void Awake () {
		Refs.Instance.Main.transform.localPosition = new Vector3(0,-1000,0);
		Refs.Instance.MoreMenu.transform.localPosition = new Vector3(0,-1000,0);
		Refs.Instance.PauseMenu.transform.localPosition = new Vector3(0,-1000,0);
		Refs.Instance.SelectMenu1.transform.localPosition = new Vector3(0,-1000,0);
		Refs.Instance.SelectMenu2.transform.localPosition = new Vector3(0,-1000,0);
		
		
	}
	
	/// <summary>
	/// Matching is exact and case-sensitive. An unknown name leaves every menu where it is, and a
	/// known one is moved to the origin.
	/// </summary>
	public void resetPosition (string which) {
		if (which == "Main") {
			Refs.Instance.Main.transform.localPosition = new Vector3(0,0,0);
		} else if (which == "MenuSelect2") {
			Refs.Instance.SelectMenu2.transform.localPosition = new Vector3(0,0,0);
		} else if (which == "MenuSelect1") {
			Refs.Instance.SelectMenu1.transform.localPosition = new Vector3(0,0,0);
		} else if (which == "MenuMore") {
			Refs.Instance.MoreMenu.transform.localPosition = new Vector3(0,0,0);
		} else if (which == "MenuPause") {
			Refs.Instance.PauseMenu.transform.localPosition = new Vector3(0,0,0);
		}
	}
}
