/*
 * Makes every Button under this object clickable again; GetComponentsInChildren skips inactive
 * children by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class enableButtons : MonoBehaviour {

	public void buttonsEnable () {
        Button[] buttons;
        buttons = GetComponentsInChildren<Button>();

        

        foreach(Button button in buttons){
            button.interactable=true;
        }
	    
	}
}
