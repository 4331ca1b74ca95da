/*
 * Sets a scale of 0.02/ar by 0.01 on start, keeping z.
 */
using UnityEngine;

public class scaleX : MonoBehaviour {
	
	void Start () {
		float ar = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		transform.localScale = new Vector3(0.02F / ar, 0.01F, transform.localScale.z);
	}
	
}
