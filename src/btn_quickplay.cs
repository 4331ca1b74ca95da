/*
 * On the first press after the object is enabled, it logs, plays the click, swaps the second title
 * to the opponent sprite held by blinkPrevention, restarts MenuMainDisappear, and sets next to
 * QuickPlay and current to MainMenu.
 */
using UnityEngine;

public class btn_quickplay : MonoBehaviour
{
    bool pressed = false;

    void OnEnable()
    {
        pressed = false;
    }

    public void quickplay()
    {
        if (!pressed)
        {
            Prime31.FlurryAnalytics.logEvent("btn_quickplay");
            pressed = true;
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
            Refs.Instance.MainMenu.GetComponent<blinkPrevention>().secondTitle.sprite = Refs.Instance.MainMenu.GetComponent<blinkPrevention>().opponent;
            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear", -1, 0);
            MenuAnimationsController.next = "QuickPlay";
            playNext.current = "MainMenu";
            // Clearing worldcup and duel sends btn_playselected into its non-duel, non-world-cup
            // path, which uses both multiple-hero picks.
            Tags.worldcup = false;
            Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel = false;
        }
    }
}
