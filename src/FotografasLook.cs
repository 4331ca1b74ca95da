/*
 * Turns this object each frame to face away from the ball, then rotates it 90 degrees about Y, but
 * only while the ball is active.
 */
using UnityEngine;

public class FotografasLook : MonoBehaviour {

	Transform target;

	void Start () {
	
		target = Refs.Instance.ballOBJ.transform;
		
	}
	
	void Update () {
		if (target.gameObject.activeSelf == true) {
			Vector3 direction = transform.position - target.position;
			transform.rotation = Quaternion.LookRotation (direction);
			transform.Rotate (0, 90, 0);
		}
		
	}

}
