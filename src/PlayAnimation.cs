/*
 * Plays a random clip from z1_anim1 to z1_anim4 (Random.Range(1, 5) excludes 5) and picks another
 * whenever it stops.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour {

	int RndAnim = 0;
	
	void Start () {
		RndAnim = Random.Range(1, 5);
		GetComponent<Animation>().Play("z1_anim" + RndAnim);
	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<Animation>().IsPlaying("z1_anim" + RndAnim)){
			RndAnim = Random.Range(1, 5);
			GetComponent<Animation>().Play("z1_anim" + RndAnim);
		}
	}
}
