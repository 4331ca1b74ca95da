/*
 * Starts a match from the hero-select screens. After the log, the counter step and the click, it
 * hides both select menus and the background, then branches on the duel flag of KeepersMove. The
 * one-player path converts the 0-based select indices into 1-based hero numbers in Tags and
 * prepares the world-cup state when that flag is set. toggleHero then activates the player and
 * opponent models, and initGame activates the field. The duel path only stores both numbers and
 * hands over to CameraLerp. Both helpers depend on Tags.number1 and Tags.number2 being set before
 * they run.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_playselected : MonoBehaviour
{

    public void playGame()
    {
        Prime31.FlurryAnalytics.logEvent("btn_play");
        // This static counter on AdsManager rises by one on every play press, in duel and
        // one-player matches alike.
        AdsManager.skaitliukas = AdsManager.skaitliukas + 1;
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        Refs.Instance.SelectMenu1.SetActive(false);
        Refs.Instance.SelectMenu2.SetActive(false);
        Refs.Instance.MenuBackground.SetActive(false);

        // btn_quickplay clears both duel and worldcup, which leads into this branch and then into
        // the non-world-cup path below.
        if (!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
        {
            if (Tags.worldcup)
            {
                // A world-cup run starts at step 1 with badLuck cleared. toggleHero reads step to
                // pick the first opponent.
                Tags.badLuck = false;
                Tags.step = 1;

                // Select indices start at 0 and hero numbers start at 1. For example, selectHero1
                // = 2 gives number1 = 3, which activates h3 and kh3 in toggleHero.
                Tags.number1 = Refs.selectHero1 + 1;

                Refs.Instance.schemeOBJ.SetActive(true);
                Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().Enable();
                Refs.Instance.worldOBJ.GetComponent<WorldSchema>().Enable();

                // Removes the entry at the selected index from arr and darr of both WorldStatus
                // and WorldSchema, so all four lists shift in step. Each list must hold more than
                // selectHero1 entries, or RemoveAt throws.
                Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr.RemoveAt(Refs.selectHero1);
                Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().darr.RemoveAt(Refs.selectHero1);

                Refs.Instance.worldOBJ.GetComponent<WorldSchema>().arr.RemoveAt(Refs.selectHero1);
                Refs.Instance.worldOBJ.GetComponent<WorldSchema>().darr.RemoveAt(Refs.selectHero1);

                // After the removal, the five child slots read arr[0] to arr[4], so arr must still
                // hold at least five entries.
                Refs.Instance.schemeOBJ.transform.GetChild(0).GetComponent<GUITexture>().texture = Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr[0];
                Refs.Instance.schemeOBJ.transform.GetChild(1).GetComponent<GUITexture>().texture = Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr[1];
                Refs.Instance.schemeOBJ.transform.GetChild(2).GetComponent<GUITexture>().texture = Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr[2];
                Refs.Instance.schemeOBJ.transform.GetChild(3).GetComponent<GUITexture>().texture = Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr[3];
                Refs.Instance.schemeOBJ.transform.GetChild(4).GetComponent<GUITexture>().texture = Refs.Instance.schemeOBJ.GetComponent<WorldStatus>().arr[4];

                // Resets the HandleTime values and both scores before the first world-cup match of
                // the run.
                Refs.Instance.laikasOBJ.GetComponent<HandleTime>().laikas = 60.0f;
                Refs.Instance.laikasOBJ.GetComponent<HandleTime>().timer = 5.0f;

                GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 = 0;
                GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2 = 0;
            }
            else
            {
                // Outside the world cup, both players' picks from the multiple-hero toggles are
                // used, shifted from 0-based to 1-based the same way.
                Tags.number1 = Refs.selectMultipleHero1 + 1;
                Tags.number2 = Refs.selectMultipleHero2 + 1;
            }
            // toggleHero and initGame run only after the hero numbers are set, and perejimasOBJ is
            // shown after both have finished.
            toggleHero();
            initGame();
            Refs.Instance.perejimasOBJ.SetActive(true);
        }
        else
        {
            // The duel path stores the numbers but calls neither toggleHero nor initGame. It
            // switches the camera lerp on instead.
            Tags.number1 = Refs.selectMultipleHero1 + 1;
            Tags.number2 = Refs.selectMultipleHero2 + 1;
            Camera.main.GetComponent<CameraLerp>().enabled = true;
            CameraLerp.LerpCamera = true;
        }
        
    }

    /// <summary>
    /// Activates the player pair (h, kh) for Tags.number1 and the opponent pair (oh, okh) for
    /// Tags.number2, and writes each hero's string into whichHero and whichHero1 on the Tags-tagged
    /// object. A number outside 1 to 6 activates no pair and leaves that string unchanged.
    /// </summary>
    void toggleHero()
    {
        Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 = 0.2f;
        Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().speed = 4f;

        if (Tags.number1 == 1)
        {
            Refs.Instance.h1.SetActive(true);
            Refs.Instance.kh1.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "ironpants@";

        }
        else if (Tags.number1 == 2)
        {
            Refs.Instance.h2.SetActive(true);
            Refs.Instance.kh2.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "chickenpants@";

        }
        else if (Tags.number1 == 3)
        {
            Refs.Instance.h3.SetActive(true);
            Refs.Instance.kh3.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "bananapants@";

        }
        else if (Tags.number1 == 4)
        {
            Refs.Instance.kh4.SetActive(true);
            Refs.Instance.h4.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "cutiepants@";

        }
        else if (Tags.number1 == 5)
        {
            Refs.Instance.h5.SetActive(true);
            Refs.Instance.kh5.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "discopants@";

        }
        else if (Tags.number1 == 6)
        {
            Refs.Instance.h6.SetActive(true);
            Refs.Instance.kh6.SetActive(true);

            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "exterminator@";
        }

        // All six opponent pairs are switched off first, so only the pair chosen below stays
        // active.
        Refs.Instance.oh1.SetActive(false);
        Refs.Instance.okh1.SetActive(false);
        Refs.Instance.oh2.SetActive(false);
        Refs.Instance.okh2.SetActive(false);
        Refs.Instance.oh3.SetActive(false);
        Refs.Instance.okh3.SetActive(false);
        Refs.Instance.oh4.SetActive(false);
        Refs.Instance.okh4.SetActive(false);
        Refs.Instance.oh5.SetActive(false);
        Refs.Instance.okh5.SetActive(false);
        Refs.Instance.oh6.SetActive(false);
        Refs.Instance.okh6.SetActive(false);

        // In the world cup, the opponent is hero number step, skipping the player's own number.
        // With step 1, number1 = 1 gives number2 = 2, while number1 = 3 gives number2 = 1.
        if (Tags.worldcup)
        {
            if (Tags.number1 > Tags.step)
            {
                Tags.number2 = Tags.step;
            }
            else
            {
                Tags.number2 = Tags.step + 1;
            }
        }

        if (Tags.number2 == 1)
        {
            Refs.Instance.oh1.SetActive(true);
            Refs.Instance.okh1.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "ironpants@";

        }
        else if (Tags.number2 == 2)
        {
            Refs.Instance.oh2.SetActive(true);
            Refs.Instance.okh2.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "chickenpants@";
        }
        else if (Tags.number2 == 3)
        {
            Refs.Instance.oh3.SetActive(true);
            Refs.Instance.okh3.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "bananapants@";
        }
        else if (Tags.number2 == 4)
        {
            Refs.Instance.oh4.SetActive(true);
            Refs.Instance.okh4.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "cutiepants@";
        }
        else if (Tags.number2 == 5)
        {
            Refs.Instance.oh5.SetActive(true);
            Refs.Instance.okh5.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "discopants@";
        }
        else if (Tags.number2 == 6)
        {
            Refs.Instance.oh6.SetActive(true);
            Refs.Instance.okh6.SetActive(true);

			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 =  "exterminator@";
        }
    }

    /// <summary>
    /// Activates both players, both keepers, p1OBJ and the first joystick for a one-player match.
    /// It turns off p2OBJ, the second joystick, and the rodykle and ziedas renderers.
    /// </summary>
    void initGame()
    {
        Refs.Instance.opponentOBJ.SetActive(true);
        Refs.Instance.playerOBJ.SetActive(true);

        Refs.Instance.keeper1OBJ.SetActive(true);
        Refs.Instance.keeper2OBJ.SetActive(true);

        // Places p1OBJ and p2OBJ at height 2, 0.2 further along z than the player and the opponent
        // respectively. p2OBJ is moved even though it is deactivated just below.
        Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x, 2f, Refs.Instance.playerOBJ.transform.position.z + 0.2f);
        Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x, 2f, Refs.Instance.opponentOBJ.transform.position.z + 0.2f);

        GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = true;

        Refs.Instance.p1OBJ.SetActive(true);
        Refs.Instance.p2OBJ.SetActive(false);

        Refs.Instance.joystick1OBJ.SetActive(true);
        Refs.Instance.joystick2OBJ.SetActive(false);

        Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;

        Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
        Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;

        Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
        Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
    }
}
