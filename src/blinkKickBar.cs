/*
 * Blinks the child Image while the bar's x scale is at least 1, and shows it steadily below that.
 */
using UnityEngine;

public class blinkKickBar : MonoBehaviour {
	
	public float kickBlink;
	public Sprite barImage;
	
	float timer;
	
	void OnEnable() {
		GetComponentInChildren<UnityEngine.UI.Image>().sprite = barImage;
	}
	
	void Update () {
		
		if (transform.localScale.x >= 1) {
			timer += Time.deltaTime;
		
			// With kickBlink = 0.3, the sprite shows for 0.3 s and stays hidden until 0.6 s, then
			// the cycle restarts.
			if (timer < kickBlink) {
				GetComponentInChildren<UnityEngine.UI.Image>().sprite = barImage;
			} else {
				GetComponentInChildren<UnityEngine.UI.Image>().sprite = null;
			}
			
			if (timer > 2 * kickBlink) {
				timer = 0;
			}
		} else {
			timer = 0;
			GetComponentInChildren<UnityEngine.UI.Image>().sprite = barImage;
		}
	}
}
