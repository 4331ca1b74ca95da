/*
 * Starts a two-player game from the main menu. The first press after enabling logs an event, plays
 * a sound, sets the player2 title sprite, starts the menu's disappear animation, queues QuickPlay
 * next and turns duel mode on.
 */
using UnityEngine;

public class btn_twoplayers:MonoBehaviour{

	private bool pressed;
	
	void OnEnable(){
		pressed = false;
	}
	
	public void twoplayers(){
		
		
		// Repeat presses are ignored until OnEnable clears the flag again.
		if (!pressed){
			Prime31.FlurryAnalytics.logEvent ("btn_twoplayers");
			pressed=true;
			
			Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
			
			
			Refs.Instance.MainMenu.GetComponent<blinkPrevention>().secondTitle.sprite = Refs.Instance.MainMenu.GetComponent<blinkPrevention>().player2;
			
			
		Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear",-1,0);				
			MenuAnimationsController.next = "QuickPlay";			 
			playNext.current = "MainMenu";
			 
			 Tags.worldcup = false;
			 Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel = true;

		}//pressed
	}//two players
	
	
}
