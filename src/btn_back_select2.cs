/*
 * On the first press after the object is enabled, it logs, sets next to MainMenu and current to
 * Select2, and restarts MenuSelect2Disappear from its first frame.
 */
using UnityEngine;

public class btn_back_select2 : MonoBehaviour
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
            Prime31.FlurryAnalytics.logEvent("btn_back_select2");
            pressed = true;
            MenuAnimationsController.next = "MainMenu";
            playNext.current = "Select2";
            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuSelect2Disappear", -1, 0);
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        }
    }
}
