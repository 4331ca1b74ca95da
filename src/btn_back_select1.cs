/*
 * On the first press after the object is enabled, it logs, sets next to MainMenu and current to
 * Select1, and restarts MenuSelect1Disappear from its first frame.
 */
using UnityEngine;

public class btn_back_select1 : MonoBehaviour
{
    bool pressed = false;

    void OnEnable()
    {
        pressed = false;
    }

    public void back()
    {
        // Later presses are ignored until OnEnable runs again, so a double tap cannot restart the
        // animation or log twice.
        if (!pressed)
        {
            Prime31.FlurryAnalytics.logEvent("btn_back_select1");
            pressed = true;
            MenuAnimationsController.next = "MainMenu";
            playNext.current = "Select1";
            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuSelect1Disappear", -1, 0);
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        }
    }
}
