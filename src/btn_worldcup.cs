/*
 * Starts world cup mode from the main menu. The first press after enabling logs an event, plays a
 * sound, hides the menu, queues Select1 next and turns duel mode off.
 */
using UnityEngine;

public class btn_worldcup:MonoBehaviour{

	private bool pressed;
	
	void OnEnable(){
		pressed = false;
	}
	
	public void worldcup(){
		
		
		
		if (!pressed){
			Prime31.FlurryAnalytics.logEvent ("btn_worldcup");
			pressed=true;
			Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
			
		// Time 0 restarts the disappear animation from its first frame.
		Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear",-1,0);				
			MenuAnimationsController.next = "Select1";		 
			playNext.current = "MainMenu";
			 
			 
			 Tags.worldcup = true;
			 Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel = false;
			
		}//pressed
	}//world cup
}
