/*
 * Slides this UI element right by slideSpeed per second until its anchored x reaches endX, then
 * snaps it to endX and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseButtonSlide : MonoBehaviour {

	public float endX;
	public float slideSpeed;

	private RectTransform rect;
	
	// Use this for initialization
	void Awake () {
		rect = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (rect.anchoredPosition.x<endX){
			rect.anchoredPosition+=new Vector2(slideSpeed*Time.deltaTime,0);
		}else{
			// The parent's child at index 7 becomes clickable only once the slide has finished.
			transform.parent.GetChild(7).GetComponent<Button>().interactable=true;
			rect.anchoredPosition=new Vector2(endX,rect.anchoredPosition.y);
			this.GetComponent<CloseButtonSlide>().enabled=false;
		}
	}
}
