/*
 * Keeps this object across scene loads, but destroys it once more than three exist.
 */
using UnityEngine;

public class NoDestroy : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(this);
		if(FindObjectsOfType(GetType()).Length > 3){
			Destroy(gameObject);
		}
	}
}
