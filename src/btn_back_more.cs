/*
 * On the first press after the object is enabled, it logs, sets next to MainMenu and current to
 * MoreMenu, and restarts MenuMoreDisappear from its first frame.
 */
using UnityEngine;

public class btn_back_more : MonoBehaviour
{
    bool pressed = false;

    void OnEnable()
    {
        pressed = false;
    }

    public void back()
    {
        // Later presses are ignored until OnEnable clears the flag, which stops repeated taps from
        // restarting the animation.
        if (!pressed)
        {
            Prime31.FlurryAnalytics.logEvent("btn_back_more");
            pressed = true;
            MenuAnimationsController.next = "MainMenu";
            playNext.current = "MoreMenu";
            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMoreDisappear", -1, 0);
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        }
    }
}
