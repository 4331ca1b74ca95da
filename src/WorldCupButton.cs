/*
 * A menu button that enters world-cup mode on release. It resets the hero selector, sets
 * Tags.worldcup, turns off duel on KeepersMove, hides the logo and the first menu panel, shows the
 * third panel, and then disables itself. Start reads the logo and menu from the Tags object, so
 * that object must exist when Start runs.
 */
using UnityEngine;

public class WorldCupButton : MonoBehaviour
{
    GameObject logo;
    GameObject mainMenu;
    bool wasClicked;
    void Start()
    {
        logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
        mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
    }
 	void OnMouseUpAsButton()
	{
        wasClicked = false;
        // The SelectOne on the first child of menu child 2 is reset to show the first hero
        // texture.
        mainMenu.transform.GetChild(2).transform.GetChild(0).GetComponent<SelectOne>().resetas();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
		transform.localPosition = new Vector3(0, 1.37f, 0);
        Tags.worldcup = true;
        GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel = false;
        logo.SetActive(false);
        mainMenu.transform.GetChild(2).gameObject.SetActive(true);
        mainMenu.transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<WorldCupButton>().enabled = false;
        
	}
	void OnMouseDown()
	{
        GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(gameObject);
        wasClicked = true;
	}
    void OnMouseExit()
    {
        if (wasClicked)
        {
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
            wasClicked = false;
        }
    }
}
