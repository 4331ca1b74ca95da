/*
 * Counts seconds of frame time and disables itself once 60 seconds pass, resetting the count to 0.
 */
using UnityEngine;

public class AdsTimer : MonoBehaviour {

    public float timer;
    void Start () 
    {
        timer = 0;
    }
	void Update () 
    {
        timer += Time.deltaTime;
        if (timer >= 60.0f)
        {
            timer = 0;
            GetComponent<AdsTimer>().enabled = false;
        }
	}
}
