/*
 * Plays a random clip from z2_anim1 to z2_anim3 (Random.Range(1, 4) excludes 4) and picks another
 * whenever it stops.
 */
using UnityEngine;

public class PlayAnimation1 : MonoBehaviour {

	int RndAnim = 0;
	
	void Start () {
		RndAnim = Random.Range(1, 4);
		GetComponent<Animation>().Play("z2_anim" + RndAnim);
	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<Animation>().IsPlaying("z2_anim" + RndAnim)){
			RndAnim = Random.Range(1, 4);
			GetComponent<Animation>().Play("z2_anim" + RndAnim);
		}
	}
}
