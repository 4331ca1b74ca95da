/*
 * Menu button that opens the app store's publisher search when released over it, with the shared
 * press, release and drag-off visuals.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {
	bool wasClicked;
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(3.67f, -1.36f, 0.0f);
		wasClicked = false;
		Application.OpenURL("market://search?q=pub:UAB Seltenix");
	}
	/// <summary>
	/// Pressing plays the shared click sound and switches to the down state; wasClicked records the
	/// press for OnMouseExit.
	/// </summary>
	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(this.gameObject);
		wasClicked = true;
	}
	void OnMouseExit() {
		if(wasClicked) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
			wasClicked = false;
		}
	}
}
