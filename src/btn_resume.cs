/*
 * On the first press after the object is enabled, it logs, plays the click, hides the menu
 * background, and restarts MenuPauseDisappear with current set to Pause and next to None. It then
 * resumes sounds and re-enables gameplay through turnOnStandard. The CB source is unmuted only
 * when the mute key is 0 or below, so a muted game stays silent after resuming.
 */
using UnityEngine;

public class btn_resume : MonoBehaviour
{
    bool pressed = false;

    void OnEnable()
    {
        pressed = false;
    }

    public void resume()
    {
        if (!pressed)
        {
            Prime31.FlurryAnalytics.logEvent("btn_resume");
            pressed = true;
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
            Refs.Instance.MenuBackground.SetActive(false);

            Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuPauseDisappear", -1, 0);
            playNext.current = "Pause";
            MenuAnimationsController.next = "None";
            Sounds.manager.GetComponent<Sounds>().ResumeAllSounds();

            if (PlayerPrefs.GetInt("mute") <= 0)
            {
                GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = false;
            }
            turnOnStandard();
        }
    }

    /// <summary>
    /// Re-enables the match in either its one-player or its duel form, depending on the duel flag.
    /// The one-player branch also deactivates this button's parent, and re-activating the parent
    /// later runs OnEnable, which clears pressed.
    /// </summary>
    void turnOnStandard()
    {
        // GetComponentInChildren returns the first Animation on the object or its children, so
        // only that one Animation is re-enabled for each object.
        Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().enabled = true;
        Refs.Instance.playerOBJ.transform.GetComponentInChildren<Animation>().enabled = true;
        Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().enabled = true;
        Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().enabled = true;

        if (!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
        {
            // The kick bar returns only while the ball is parented to the player object.
            if (Refs.Instance.ballOBJ.transform.parent == Refs.Instance.playerOBJ.transform && !Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
            {
                Refs.Instance.KickBar.SetActive(true);
            }
            Refs.Instance.gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = true;
            Refs.Instance.opponentOBJ.transform.GetComponent<OpponentMovement>().enabled = true;
            Refs.Instance.playerOBJ.transform.GetComponent<PlayerMovement>().enabled = true;
            Refs.Instance.ballOBJ.transform.GetComponent<Ball>().enabled = true;
            Refs.Instance.joystick1OBJ.SetActive(true);

            Refs.Instance.p1OBJ.SetActive(true);
            Refs.Instance.p2OBJ.SetActive(false);

            Refs.Instance.b1OBJ.SetActive(true);
            Refs.Instance.js1OBJ.SetActive(true);

            transform.parent.gameObject.SetActive(false);

            Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
            Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;
        }
        else
        {
            Refs.Instance.gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = true;
            // In a duel, PlayerTwo drives the opponent instead of OpponentMovement. Both players'
            // joysticks and their p, b and js objects are re-activated.
            Refs.Instance.opponentOBJ.transform.GetComponent<PlayerTwo>().enabled = true;
            Refs.Instance.playerOBJ.transform.GetComponent<PlayerMovement>().enabled = true;
            Refs.Instance.ballOBJ.transform.GetComponent<Ball>().enabled = true;

            Refs.Instance.joystick1OBJ.SetActive(true);
            Refs.Instance.joystick2OBJ.SetActive(true);

            Refs.Instance.p1OBJ.SetActive(true);
            Refs.Instance.p2OBJ.SetActive(true);

            Refs.Instance.b1OBJ.SetActive(true);
            Refs.Instance.js1OBJ.SetActive(true);

            Refs.Instance.b2OBJ.SetActive(true);
            Refs.Instance.js2OBJ.SetActive(true);

            CameraLerp.ChangeCam = true;
            Camera.main.GetComponent<CameraLerp>().enabled = true;

            Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
            Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;
        }

        // The clock restarts only outside overtime. During overtime, HandleTime stays disabled
        // after resuming.
        if (!Tags.overtime)
        {
            Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = true;
        }

    }
}
