/*
 * Eases a background Image toward dark blue at alpha 230, or toward alpha 0 once the shared static
 * fadeout flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FonasFade : MonoBehaviour {

	public float fadeSpeed;

	public static bool fadeout=false;

	private Image img;
	
	void Awake () {
		img = GetComponent<Image>();	
	}
	
	void Update () {
		if(!fadeout){
			img.color = Color.Lerp(img.color,new Color32(8,25,36,230),fadeSpeed*Time.deltaTime);
		}else{
			img.color = Color.Lerp(img.color,new Color32(8,25,36,0),fadeSpeed*Time.deltaTime);
		}
	}
}
