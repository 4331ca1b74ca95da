/*
 * Once enabled, lerps its RawImage toward transparent white each frame by fadeSpeed times
 * deltaTime of the remaining gap.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFadeOut : MonoBehaviour {

	private RawImage img;
	private float fadeSpeed=15f;

	void Start () {
		img = GetComponent<RawImage>();
	}
	
	void Update () {
		img.color = Color.Lerp(img.color,new Color32(255,255,255,0),fadeSpeed*Time.deltaTime);
	}
}
