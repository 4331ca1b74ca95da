/*
 * Menu button that opens an external Facebook page when released over it, using the same press,
 * release and drag-off visuals as the other menu buttons.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour {
	bool wasClicked;
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(0.0f, -1.36f, 0.0f);
		wasClicked = false;
		Application.OpenURL("http://facebook.seltenix.example");
	}
	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(this.gameObject);
		wasClicked = true;
	}
	/// <summary>
	/// Dragging off while pressed restores the up state, so a release elsewhere leaves no button
	/// stuck down.
	/// </summary>
	void OnMouseExit() {
		if(wasClicked) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
			wasClicked = false;
		}
	}
}
