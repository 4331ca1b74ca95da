/*
 * Animates a talking mascot with alternating random talk spells and pauses. During a talk spell
 * the sprite switches to a different random mouth frame every talkSpeed seconds, and pauses show
 * sprite 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoBotTalk : MonoBehaviour {
	public float talkSpeedMin = 0.02f;
	public float talkSpeedMax = 0.04f;
	public float talkDurationMin=1f;
	public float talkDurationMax=3f;
	public float pauseDurationMin=1f;
	public float pauseDurationMax=2f;
	public System.Collections.Generic.List<Sprite> talkSprites;

	private float pauseDuration;
	private float talkSpeed;
	private float talkDuration;
	private bool pause;
	private float timer;
	private float talkTimer;
	private Image img;
	private int sk,prevsk;

	void Start () {
		img = GetComponent<Image>();
	}
	
	void Update () {
		if(!pause){
			timer+=Time.deltaTime;
			talkTimer+=Time.deltaTime;
			
			if(talkTimer>=talkSpeed){
				talkTimer=0;
				talkSpeed = Random.Range(talkSpeedMin,talkSpeedMax);
				while(prevsk == sk){
					// Integer Random.Range excludes the max: any mouth frame but sprite 0.
					sk = Random.Range(1,talkSprites.Count);
				}
				prevsk=sk;
				img.sprite=talkSprites[sk];
			}
			// talkDuration, talkSpeed and pauseDuration start at 0, so the first frame swaps the
			// sprite once and then draws real durations here.
			if(timer>=talkDuration){
				timer=0;
				talkTimer=0;
				pause=true;
				talkSpeed = Random.Range(talkSpeedMin,talkSpeedMax);
				talkDuration = Random.Range(talkDurationMin,talkDurationMax);
				pauseDuration = Random.Range(pauseDurationMin,pauseDurationMax);
				img.sprite = talkSprites[0];
			}
		}else{
			timer+=Time.deltaTime;
			if(timer>=pauseDuration){
				timer=0;
				pause=false;
			}
		}
	}
}
