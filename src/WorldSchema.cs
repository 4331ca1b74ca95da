/*
 * Animates a row of five hero icons that tracks progress through a run of matches, then sets up
 * the next match. Enable must fill arr and darr before Animate runs. Animate loads the first five
 * arr textures at step 2, resets icon sizes, hides schemeOBJ and starts the animation in Update.
 * Update pulses the icon at index step-2 and swaps it to its darr texture, both here and in
 * schemeOBJ. It then grows the icon at step-1 and starts testi, which waits 2.5 s, reactivates the
 * match objects and calls toggleHero to pick both heroes and scale difficulty with Tags.step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldSchema : MonoBehaviour
{
	
	public Texture hero1;
	public Texture hero2;
	public Texture hero3;
	public Texture hero4;
	public Texture hero5;
	public Texture hero6;
	
	public Texture dhero1;
	public Texture dhero2;
	public Texture dhero3;
	public Texture dhero4;
	public Texture dhero5;
	public Texture dhero6;

	
	/// <summary>
	/// Phase flags read by Update: anim drives the pulse of the finished icon, decrease marks the
	/// shrinking half of that pulse, and increase drives the growth of the next icon. The timer
	/// holds each phase back by one second.
	/// </summary>
	private bool anim;
	private bool decrease;
	private bool increase;
	private float timer;
	
	public List<Texture> arr = new List<Texture>();
	public List<Texture> darr = new List<Texture>();
	
	/// <summary>
	/// This is the ratio of the long screen side to the short one. X scales are divided by it, so
	/// an icon of height dydis comes out square when the width is the long side.
	/// </summary>
	private float ar = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
	private float dydis = 0.2f;
	
	/// <summary>
	/// Makes the sounds in Update play only once per Animate call.
	/// </summary>
	bool grok;
	
	void Start ()
	{
		dydis = 0.2f;
		ar = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		// Centers five icons, each dydis/ar wide, with four gaps of a quarter icon, for a total
		// width of 6*dydis/ar. The result is the first icon's center, 0.5 - 2.5*dydis/ar. At 16:9,
		// ar ≈ 1.778 and dydis/ar = 0.1125, so x ≈ 0.219.
		float x = (Mathf.Max(Screen.width, Screen.height) - 5 * Mathf.Max(Screen.width, Screen.height) * dydis / ar - 4 * (dydis / 4) / ar * Mathf.Max(Screen.width, Screen.height)) / 2 / Mathf.Max(Screen.width, Screen.height) + (dydis / 2) / ar;
		
		transform.GetChild(0).transform.localPosition = new Vector3(x, 0.6f, 0);
		transform.GetChild(0).transform.localScale = new Vector3(dydis / ar, dydis, 0);
		
		for (int i = 1;i < transform.childCount; i++)
		{
			// Each following icon moves one width plus one gap, 1.25*dydis/ar, which is about
			// 0.141 at 16:9. Child 4 then sits at about 0.781, mirroring child 0 about 0.5.
			transform.GetChild(i).transform.localPosition = new Vector3(x + i * dydis / ar + i * (dydis / 4) / ar, 0.6f, 0);
			transform.GetChild(i).transform.localScale = new Vector3(dydis / ar, dydis, 0);
		}	
	}
	
	/// <summary>
	/// Each call appends, so a second call leaves twelve entries, while indices 0–5 keep the same
	/// textures.
	/// </summary>
	public void Enable() {
		arr.Add(hero1);
		arr.Add(hero2);
		arr.Add(hero3);
		arr.Add(hero4);
		arr.Add(hero5);
		arr.Add(hero6);
		
		darr.Add(dhero1);
		darr.Add(dhero2);
		darr.Add(dhero3);
		darr.Add(dhero4);
		darr.Add(dhero5);
		darr.Add(dhero6);
	}
	
	public void Animate() {
		
		// The five icons are loaded from arr only at step 2. At other steps they keep the textures
		// already set, including the darr swaps made by Update.
		if (Tags.step == 2)
		{
			transform.GetChild(0).GetComponent<GUITexture>().texture = arr[0];
			transform.GetChild(1).GetComponent<GUITexture>().texture = arr[1];
			transform.GetChild(2).GetComponent<GUITexture>().texture = arr[2];
			transform.GetChild(3).GetComponent<GUITexture>().texture = arr[3];
			transform.GetChild(4).GetComponent<GUITexture>().texture = arr[4];
		}
		
		// Returns every icon to base size, undoing the enlarged next icon left by the previous
		// increase phase.
		transform.GetChild(0).transform.localScale = new Vector3(dydis / ar, dydis, 0);
		
		for (int i = 1;i < transform.childCount; i++)
		{
			transform.GetChild(i).transform.localScale = new Vector3(dydis / ar, dydis, 0);
		}
		
		Refs.Instance.schemeOBJ.SetActive(false);
		
		anim = true;
		grok = true;
	}
	
	void Update () {
		
		if (anim) {
			timer+=Time.deltaTime;
			
			// Nothing moves until one second after Animate.
			if (timer > 1) {
				if (grok) {
					grok = false;
					
					Sounds.manager.GetComponent<Sounds>().ResumeMiniaSound();
					Sounds.manager.GetComponent<Sounds>().PlayOnce(GetComponent<AudioSource>());
				}
				
				if (!decrease) {
					// Works on child step-2, so step 2 pulses child 0. Growth is 0.02 per frame,
					// not per second, so the pulse length depends on frame rate: going from 0.2 to
					// 0.4 takes about ten frames, and shrinking back takes about as many.
					if (transform.GetChild(Tags.step - 2).transform.localScale.y < 0.4f) {
						transform.GetChild(Tags.step - 2).transform.localPosition = new Vector3(transform.GetChild(Tags.step - 2).transform.localPosition.x,transform.GetChild(Tags.step - 2).transform.localPosition.y,0.1f);
						transform.GetChild(Tags.step - 2).transform.localScale = new Vector3((transform.GetChild(Tags.step - 2).transform.localScale.y + 0.02f) / ar,transform.GetChild(Tags.step - 2).transform.localScale.y + 0.02f,0);
					} else {
						decrease = true;
					}
				} else {	
					if (transform.GetChild(Tags.step - 2).transform.localScale.y > dydis) {
						transform.GetChild(Tags.step - 2).transform.localPosition = new Vector3(transform.GetChild(Tags.step - 2).transform.localPosition.x,transform.GetChild(Tags.step - 2).transform.localPosition.y,0.1f);
						transform.GetChild(Tags.step - 2).transform.localScale = new Vector3((transform.GetChild(Tags.step - 2).transform.localScale.y - 0.02f) / ar , transform.GetChild(Tags.step - 2).transform.localScale.y - 0.02f,0);
					} else {
						// Shrinking is done: z returns to 0, and both this icon and its
						// counterpart in schemeOBJ switch to darr[step-2]. The timer restarts for
						// the next one-second wait.
						transform.GetChild(Tags.step - 2).transform.localPosition = new Vector3(transform.GetChild(Tags.step - 2).transform.localPosition.x,transform.GetChild(Tags.step - 2).transform.localPosition.y,0);
						transform.GetChild(Tags.step - 2).GetComponent<GUITexture>().texture = darr[Tags.step - 2];
						
						Refs.Instance.schemeOBJ.transform.GetChild(Tags.step - 2).GetComponent<GUITexture>().texture = darr[Tags.step - 2];
						
						anim = false;
						increase = true;
						timer = 0;
					}
				}
			}
		}
		
		if (increase) {
			timer+=Time.deltaTime;
			
			if (timer > 1) {
				
				// Grows the next icon, child step-1, to 0.3 and leaves it enlarged; the next
				// Animate call shrinks it back.
				if (transform.GetChild(Tags.step - 1).transform.localScale.y < 0.3f) {
						transform.GetChild(Tags.step - 1).transform.localPosition = new Vector3(transform.GetChild(Tags.step - 1).transform.localPosition.x,transform.GetChild(Tags.step - 1).transform.localPosition.y,0.1f);
						transform.GetChild(Tags.step - 1).transform.localScale = new Vector3((transform.GetChild(Tags.step - 1).transform.localScale.y + 0.02f) / ar, transform.GetChild(Tags.step - 1).transform.localScale.y + 0.02f,0);
					} else {
						// Clearing every phase flag leaves Update idle until the next Animate
						// call.
						increase = false;
						anim = false;
						decrease = false;
						timer = 0;
						
						StartCoroutine(testi());
					}
			}
		}
		
		
	}

	IEnumerator testi() {
		// Steals are reset at once, before the 2.5 s pause.
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().steals = 0;
		
		yield return new WaitForSeconds(2.5F);
		
		// Resets the Laikas-tagged text to 60 and clears overtime, so the new match starts in
		// normal time.
		GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = "60";
		Tags.overtime = false;
		
		Refs.Instance.schemeOBJ.SetActive(true);
		
		Refs.Instance.worldOBJ.SetActive(false);
		
		Refs.Instance.opponentOBJ.SetActive(true);
		Refs.Instance.playerOBJ.SetActive(true);
		Refs.Instance.keeper1OBJ.SetActive(true);
		Refs.Instance.keeper2OBJ.SetActive(true);
		
		GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = true;
		
		Refs.Instance.p1OBJ.SetActive(true);
		Refs.Instance.p2OBJ.SetActive(false);
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z + 0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z + 0.2f);
		
		Refs.Instance.joystick1OBJ.SetActive(true);
		Refs.Instance.joystick2OBJ.SetActive(false);
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
		Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		
		toggleHero();
		
		// In world cup mode this also resets HandleTime to 60 with timer 5, zeroes both scores and
		// clears restartGame.
		if (Tags.worldcup) {
			Refs.Instance.schemeOBJ.SetActive(true);
			
			Refs.Instance.laikasOBJ.GetComponent<HandleTime>().laikas = 60;
			Refs.Instance.laikasOBJ.GetComponent<HandleTime>().timer = 5;
			GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 = 0;
			GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2 = 0;
			
			Refs.Instance.b1OBJ.SetActive(true);
			
			Refs.Instance.js1OBJ.SetActive(true);
			
			Refs.Instance.laikasOBJ.GetComponent<HandleTime>().restartGame = false;
			
			Refs.Instance.laikrodisOBJ.SetActive(true);
		}
		
		Refs.Instance.playerOBJ.transform.localEulerAngles = new Vector3(0,90,0);
		Refs.Instance.opponentOBJ.transform.localEulerAngles = new Vector3(0,270,0);
		
		Refs.Instance.perejimasOBJ.SetActive(true);
	}
	
	void toggleHero() {
		// Difficulty rises linearly with step: at step 3, keeperSpeed2 is 0.32 and the opponent
		// speed is 4.51.
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 = 0.2F + .04F * Tags.step;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().speed = 4F + .17F * Tags.step;
		
		// Tags.number1 values 1–6 activate the matching player hero objects and set whichHero. Any
		// other value activates none of them.
		if (Tags.number1 == 1) {
			Refs.Instance.h1.SetActive(true);
			Refs.Instance.kh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "ironpants@";
		} else if (Tags.number1 == 2) {
			Refs.Instance.h2.SetActive(true);
			Refs.Instance.kh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "chickenpants@";
		} else if (Tags.number1 == 3) {
			Refs.Instance.h3.SetActive(true);
			Refs.Instance.kh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "bananapants@";
		} else if (Tags.number1 == 4) {
			Refs.Instance.kh4.SetActive(true);
			Refs.Instance.h4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "cutiepants@";
		} else if (Tags.number1 == 5) {
			Refs.Instance.h5.SetActive(true);
			Refs.Instance.kh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "discopants@";
		} else if (Tags.number1 == 6) {
			Refs.Instance.h6.SetActive(true);
			Refs.Instance.kh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "exterminator@";
		}
		
		// All six opponent hero objects are turned off first, so at most one set is on after the
		// chain below.
		Refs.Instance.oh1.SetActive(false);
		Refs.Instance.okh1.SetActive(false);
		Refs.Instance.oh2.SetActive(false);
		Refs.Instance.okh2.SetActive(false);
		Refs.Instance.oh3.SetActive(false);
		Refs.Instance.okh3.SetActive(false);
		Refs.Instance.oh4.SetActive(false);
		Refs.Instance.okh4.SetActive(false);
		Refs.Instance.oh5.SetActive(false);
		Refs.Instance.okh5.SetActive(false);
		Refs.Instance.oh6.SetActive(false);
		Refs.Instance.okh6.SetActive(false);
		
		
		// In world cup mode the opponent is the step-th hero, skipping the player's own. With
		// number1 = 3, steps 1–5 give 1, 2, 4, 5 and 6.
		if (Tags.worldcup) {
			if (Tags.number1 > Tags.step) {
				Tags.number2 = Tags.step;
			}else {
				Tags.number2 = Tags.step + 1;
			}
		}
			
		if (Tags.number2 == 1) {
			Refs.Instance.oh1.SetActive(true);
			Refs.Instance.okh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "ironpants@";
		} else if (Tags.number2 == 2) {
			Refs.Instance.oh2.SetActive(true);
			Refs.Instance.okh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "chickenpants@";
		} else if (Tags.number2 == 3) {
			Refs.Instance.oh3.SetActive(true);
			Refs.Instance.okh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "bananapants@";
		} else if (Tags.number2 == 4) {
			Refs.Instance.oh4.SetActive(true);
			Refs.Instance.okh4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "cutiepants@";
		} else if (Tags.number2 == 5) {
			Refs.Instance.oh5.SetActive(true);
			Refs.Instance.okh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "discopants@";
		} else if (Tags.number2 == 6) {
			Refs.Instance.oh6.SetActive(true);
			Refs.Instance.okh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "exterminator@";
		}
	}
}
