/*
 * Moves the main camera into a fixed top-down view and, when it arrives, sets up the match. Two
 * static flags pick the mode: LerpCamera runs the full kickoff setup once the camera lands, while
 * ChangeCam only moves the camera. Start caches scene objects from Refs, so Refs.Instance must
 * exist before this component starts. On arrival the component disables itself, and toggleHero
 * activates the player's chosen hero and a rival hero, recording both names on the Tags object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CameraLerp : MonoBehaviour {

	/// <summary>
	/// Static so that any script can request the move; this class only clears it, when the camera
	/// arrives.
	/// </summary>
	public static bool LerpCamera;
	public static bool ChangeCam;

	GameObject opponent;
	GameObject player;
	GameObject p1;
	GameObject p2;
	GameObject keeper1;
    GameObject keeper2;

	void Start () {

		opponent = Refs.Instance.opponentOBJ;
		player = Refs.Instance.playerOBJ;
		p1 = Refs.Instance.p1OBJ;
		p2 = Refs.Instance.p2OBJ;
		keeper1 = Refs.Instance.keeper1OBJ;
		keeper2 = Refs.Instance.keeper2OBJ;
		
	}
	
	void Update () {

		if (LerpCamera) {
			// Each frame closes 10% of the remaining rotation and distance, so the motion eases
			// out. From 10 units away the gap is 10 × 0.9^n, which drops under 0.1 after about 44
			// frames. The step isn't scaled by Time.deltaTime, so the duration in seconds follows
			// the frame rate.
			Camera.main.transform.rotation = Quaternion.Slerp (Camera.main.transform.rotation, Quaternion.Euler(90f, 0f, 0f), 0.1f);
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3(0f,14.5f,0f), 0.1f);
			// Lerp alone never quite reaches the target, so within 0.1 units the camera is snapped
			// exactly into place and the flag is cleared, which makes this block run only once.
			if (Vector3.Distance (Camera.main.transform.position, new Vector3 (0f, 14.5f, 0f)) < 0.1f) {
				Camera.main.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
				Camera.main.transform.position = new Vector3 (0f, 14.5f, 0f);
				LerpCamera = false;
				p1.SetActive (true);
				p2.SetActive (true);
				opponent.SetActive (true);
				player.SetActive (true);
				keeper1.SetActive (true);
    	        keeper2.SetActive (true);

				// Places p1 and p2 at height 2 over the player and opponent objects, offset 0.2
				// along z, using the positions of objects activated just above.
				Refs.Instance.p1OBJ.transform.position = new Vector3 (Refs.Instance.playerOBJ.transform.position.x, 2f, Refs.Instance.playerOBJ.transform.position.z + 0.2f);
				Refs.Instance.p2OBJ.transform.position = new Vector3 (Refs.Instance.opponentOBJ.transform.position.x, 2f, Refs.Instance.opponentOBJ.transform.position.z + 0.2f);

				Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer> ().enabled = false;
				Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer> ().enabled = false;
				Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = false;
				Refs.Instance.ziedas2OBJ.GetComponent<Renderer> ().enabled = false;

				opponent.GetComponent<OpponentMovement> ().enabled = false;
				player.GetComponent<PlayerMovement> ().enabled = true;
				opponent.GetComponent<PlayerTwo> ().enabled = true;

				opponent.GetComponent<OpponentMovement> ().enabled = false;
				player.GetComponent<PlayerMovement> ().enabled = false;
				opponent.GetComponent<PlayerTwo> ().enabled = false;

				Refs.Instance.joystick1OBJ.SetActive (true);
				Refs.Instance.joystick2OBJ.SetActive (true);

				Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick> ().enabled = true;
				Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick> ().enabled = true;

				Refs.Instance.b2OBJ.SetActive (true);
				Refs.Instance.js2OBJ.SetActive (true);

				// The score display starts only now. HandleScore is found by the ScoreHandle tag,
				// so a scene without that tag throws here.
				GameObject.FindGameObjectWithTag ("ScoreHandle").GetComponent<HandleScore> ().enabled = true;

				toggleHero ();

				Refs.Instance.perejimasOBJ.SetActive (true);

				// Disabling the component stops Update entirely, so a later ChangeCam request has
				// no effect until this component is enabled again.
				GetComponent<CameraLerp> ().enabled = false;

			}
		

		}
		if (ChangeCam) {
			Camera.main.transform.rotation = Quaternion.Slerp (Camera.main.transform.rotation, Quaternion.Euler(90f, 0f, 0f), 0.1f);
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3(0f,14.5f,0f), 0.1f);
			if (Vector3.Distance (Camera.main.transform.position, new Vector3 (0f, 14.5f, 0f)) < 0.1f) {
				Camera.main.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
				Camera.main.transform.position = new Vector3 (0f, 14.5f, 0f);
				ChangeCam = false;


				GetComponent<CameraLerp> ().enabled = false;
			}
		}
	}

    /// <summary>
    /// Called once, on arrival. Sets fixed keeper and opponent speeds, then activates one hero set
    /// for each side.
    /// </summary>
    void toggleHero()
    {
        Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 = 0.2f;
        Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().speed = 4f;
        // Tags.number1 selects the player's hero from 1 to 6; any other value activates nothing
        // and leaves whichHero unchanged.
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
        // All six rival sets are switched off first, so only the one picked below stays active.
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

        // In world cup mode the rival follows the stage but skips the player's own hero. With
        // number1 = 3, step 2 gives rival 2 and step 3 gives rival 4, so number2 never equals
        // number1 here. Outside world cup, number2 is used as already set.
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

        // A number2 outside 1 to 6, such as 7 from step 6, leaves every rival set inactive and
        // whichHero1 unchanged.
        if (Tags.number2 == 1)
        {
            Refs.Instance.oh1.SetActive(true);
            Refs.Instance.okh1.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "ironpants@";
        }
        else if (Tags.number2 == 2)
        {
            Refs.Instance.oh2.SetActive(true);
            Refs.Instance.okh2.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "chickenpants@";
        }
        else if (Tags.number2 == 3)
        {
            Refs.Instance.oh3.SetActive(true);
            Refs.Instance.okh3.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "bananapants@";
        }
        else if (Tags.number2 == 4)
        {
            Refs.Instance.oh4.SetActive(true);
            Refs.Instance.okh4.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "cutiepants@";
        }
        else if (Tags.number2 == 5)
        {
            Refs.Instance.oh5.SetActive(true);
            Refs.Instance.okh5.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "discopants@";
        }
        else if (Tags.number2 == 6)
        {
            Refs.Instance.oh6.SetActive(true);
            Refs.Instance.okh6.SetActive(true);
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "exterminator@";
        }
    }

}
