/*
 * Holds both goal counts and writes them each frame to the texts tagged Score1 and Score2. It
 * shows them while rounded remaining time is above zero or overtime is on, and clears both texts
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleScore : MonoBehaviour {

	public int score1;
	public int score2;

	void Start () {

		score1 = 0;
		score2 = 0;
	}
		
	void Update () {
	
		// Because of the rounding, a remaining 0.4 reads as 0 and already counts as time up.
		if (Mathf.Round (Refs.Instance.laikasOBJ.GetComponent<HandleTime> ().laikas) > 0f) {
			GameObject.FindGameObjectWithTag ("Score1").GetComponent<TextMesh> ().text = score1 + "-";
			GameObject.FindGameObjectWithTag ("Score2").GetComponent<TextMesh> ().text = score2 + "";

		} else {
			if (Tags.overtime == false) {
				GameObject.FindGameObjectWithTag ("Score1").GetComponent<TextMesh> ().text = "";
				GameObject.FindGameObjectWithTag ("Score2").GetComponent<TextMesh> ().text = "";
			} else {
				GameObject.FindGameObjectWithTag ("Score1").GetComponent<TextMesh> ().text = score1 + "-";
				GameObject.FindGameObjectWithTag ("Score2").GetComponent<TextMesh> ().text = score2 + "";
			}
		}
	}
}
