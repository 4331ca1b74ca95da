/*
 * Holds a public reportQuick flag that Start resets to false.
 */
using UnityEngine;

public class scoreReport : MonoBehaviour {
	
	public bool reportQuick;
	
	void Start () {
		reportQuick = false;
	}
}
