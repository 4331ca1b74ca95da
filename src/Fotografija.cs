/*
 * Plays this object's animation at random intervals, with a fresh delay of 1 to 5 seconds drawn
 * after each play.
 */
using UnityEngine;

public class Fotografija : MonoBehaviour {

	float randF;
	float timer;

	void Start () {

		randF = Random.Range (1f, 5f);
		timer = 0f;
		
	}
	
	void Update () {

		timer += Time.deltaTime;

		if (timer >= randF) {

			timer = 0f;
			randF = Random.Range (1f, 5f);

			GetComponent<Animation> ().Play ();
		}
		
	}

}
