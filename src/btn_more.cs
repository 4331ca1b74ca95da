/*
 * On the first press after the object is enabled, it logs, plays the click, restarts
 * MenuMainDisappear from its first frame, and sets next to MoreMenu and current to MainMenu.
 */
using UnityEngine;

public class btn_more : MonoBehaviour {

    bool pressed = false;

    void OnEnable()
    {
        pressed = false;
    }

    public void more()
    {
        // Later presses are ignored until OnEnable clears the flag.
        if (!pressed)
        {
            Prime31.FlurryAnalytics.logEvent("btn_more");
            pressed = true;
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear", -1, 0);
            MenuAnimationsController.next = "MoreMenu";
            playNext.current = "MainMenu";
        }
    }
}
