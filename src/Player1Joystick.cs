/*
 * Drives player one's on-screen thumbstick and places its kick button. Start sizes and places the
 * knob, its background and the button, picking screen corners by whether the player-two stick is
 * enabled; EnableJoystick then makes the background visible. Each frame Update scans the touches
 * in player one's zone, keeps the knob within a circle around its origin, and writes that offset,
 * scaled to at most 1, into the static VJR fields and into PlayerMovement's h and v. When a touch
 * is lifted or none is in the zone, ResetJoystick zeroes those values and recentres the knob.
 */
using UnityEngine;

public class Player1Joystick : MonoBehaviour {
	
	public bool duel;
	/// <summary>
	/// Static, so every instance shares one value: VJRvector is the knob offset in pixels, and
	/// VJRnormals is that offset divided by the stick radius.
	/// </summary>
	public static Vector2 VJRvector, VJRnormals;
	public static bool VJRdoubleTap;
	public Color activeColor, inactiveColor;
	public Texture2D joystick2D,joystick2D1, background2D;

	private GameObject backOBJ;
	private GUITexture joystick, background;
	/// <summary>
	/// Both are in screen pixels: origin is the rest point, and position is the knob's current
	/// point after clamping.
	/// </summary>
	private Vector2 origin, position;
	private float length;
	private GameObject player;

	private GameObject btn;
	public Texture2D kickButton,kickButtonDown,kickButton1,kickButtonDown1;
	private Vector2 position1;
	private GUITexture btnTexture;
	/// <summary>
	/// Long screen side over short side, so never below 1.
	/// </summary>
	private float ar;


	/// <summary>
	/// Needs Start to have set ar and backOBJ first; the background keeps zero scale, and so stays
	/// hidden, until this runs.
	/// </summary>
	public void EnableJoystick() {
		ResetJoystick ();
		backOBJ.transform.localScale = new Vector3 (0.232f/ar, 0.232f, this.transform.localScale.z);
	}

	public void ResetJoystick() {
		VJRvector = new Vector2 (0, 0);
		VJRnormals = VJRvector;
		
		joystick.color = inactiveColor;
		position = origin;
		// GUITexture positions are fractions of the screen, so the pixel position is divided by
		// the screen size.
		joystick.transform.position = new Vector3 (position.x/Screen.width, position.y/Screen.height, 999);
		
		player.GetComponent<PlayerMovement> ().h = 0.0f;
		player.GetComponent<PlayerMovement> ().v = 0.0f;
	}
	
	/// <summary>
	/// Keeps endPoint within maxDistance of midPoint: with midPoint (0,0), endPoint (100,0) and
	/// maxDistance 33.75, the unit direction (1,0) times 33.75 gives (33.75,0); points inside the
	/// circle come back unchanged.
	/// </summary>
	Vector2 GetRadius (Vector2 midPoint, Vector2 endPoint, float maxDistance) {
		Vector2 shortEndPoint = endPoint;
		if (Vector2.Distance (midPoint, endPoint) > maxDistance) {
			shortEndPoint = endPoint - midPoint;
			shortEndPoint.Normalize ();
			return shortEndPoint * maxDistance + midPoint;
		} else
			return shortEndPoint;
	}	
	
	Vector2 GetControls (Vector2 pos, Vector2 ori) {
		Vector2 endPoint = new Vector2();
		if (Vector2.Distance (pos, ori) > 0) {
			endPoint = new Vector2(pos.x-ori.x, pos.y- ori.y);
		}
		return endPoint;
	}


	// Use this for initialization
	void Start () {
	
		// On a 1920x1080 screen this is about 1.778.
		ar = Mathf.Max (Screen.width, Screen.height) / Mathf.Min ((float)Screen.width, Screen.height);

		// Two-player mode is taken from whether the player-two stick component is enabled, read
		// only once here.
		if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled){
			duel = true;
		}else{
			duel = false;
		}

		player = Refs.Instance.playerOBJ;


		gameObject.transform.localScale=new Vector3(0,0,0);

		VJRvector = new Vector2 (0, 0);


		//joystick
		joystick = gameObject.AddComponent<GUITexture> ();

		if(!duel)
			joystick.texture = joystick2D;
		else
			joystick.texture = joystick2D1;

		// Scale is a fraction of screen width and height, so dividing x by ar keeps the knob
		// square: 0.170 of 1080 and 0.170/1.778 of 1920 are both about 184 pixels.
		transform.localScale=new Vector3(0.170f/ar,0.170f,transform.localScale.z);

		joystick.color = inactiveColor;

		backOBJ=Refs.Instance.js1OBJ;
		backOBJ.transform.localScale=new Vector3(0,0,0);
		background = backOBJ.AddComponent<GUITexture>();
		background.texture = background2D;
		background.color = inactiveColor;

		btn = Refs.Instance.b1OBJ;
		btn.transform.localScale=new Vector3(0.170f/ar,0.170f,0);
		btnTexture=btn.AddComponent<GUITexture>();
		if(!duel)
			btnTexture.texture = kickButton;
		else
			btnTexture.texture = kickButton1;

		VJRdoubleTap = false;

		// On 1920x1080 this gives a radius of about 33.75 pixels.
		length = 60/ar;
		// Single player puts the stick bottom-left and the button bottom-right; duel puts the
		// stick top-left and the button bottom-left.
		if (!duel) {
			position = new Vector2 (0.18f*Screen.width, 0.17f*Screen.height);
			origin = position;
			btn.transform.position=new Vector2(0.82f,0.17f);
			backOBJ.transform.position=new Vector2(0.18f,0.17f);
			transform.position=new Vector2(0.18f,0.17f);
		}else{
			position = new Vector2 (0.1f*Screen.width, 0.83f*Screen.height);
			origin = position;
			btn.transform.position=new Vector2(0.1f,0.17f);
			backOBJ.transform.position=new Vector2(0.1f,0.83f);
			transform.position=new Vector2(0.1f,0.83f);
		}
		EnableJoystick();
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// Counts this frame's touches inside player one's zone; zero means nothing steers.
		int touchesInZone = 0;
		if (Input.touchCount > 0) {
			for(int i = 0; i < Input.touchCount; i++){
				if(i>=Input.touchCount){
					i=0;
				}
				if(!duel){
					// The zone is the bottom-left quarter. A touch ending there recentres the
					// stick and is skipped, but a later touch in the zone this frame can steer
					// again.
					if(Input.GetTouch(i).position.x < Screen.width /2 && Input.GetTouch(i).position.y < Screen.height /2){
						if(Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
							ResetJoystick ();
							continue;
						}
					}
					if(Input.GetTouch(i).position.x < Screen.width /2 && Input.GetTouch(i).position.y < Screen.height /2){
						touchesInZone++;
						position = Input.GetTouch (i).position;
						position = GetRadius (origin, position, length);
						VJRvector = GetControls (position, origin);
						
						// Dividing by length puts each axis in -1..1: a touch 100 pixels right of
						// origin is clamped to 33.75 and gives (1,0).
						VJRnormals = new Vector2 (VJRvector.x / length, VJRvector.y / length);
						
						
						player.GetComponent<PlayerMovement> ().h = VJRnormals.x; 
						player.GetComponent<PlayerMovement> ().v = VJRnormals.y;
					}
				}
				else{
					// The duel zone is the left 40 percent of the width, top half.
					if (Input.GetTouch (i).position.x < Screen.width / 2.5f && Input.GetTouch (i).position.y > Screen.height / 2) {
						if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
							ResetJoystick ();
							continue;
						}
					}
					if (Input.GetTouch (i).position.x < Screen.width / 2.5f && Input.GetTouch (i).position.y > Screen.height / 2) {
						touchesInZone++;
						position = Input.GetTouch (i).position;
						position = GetRadius (origin, position, length);
						VJRvector = GetControls (position, origin);
						
						VJRnormals = new Vector2 (VJRvector.x / length, VJRvector.y / length);
						
						
						player.GetComponent<PlayerMovement> ().h = VJRnormals.x; 
						player.GetComponent<PlayerMovement> ().v = VJRnormals.y;
					}
				}
			}
			// No touch landed in the zone, so any earlier steering is cleared.
			if(touchesInZone==0){
				ResetJoystick();
			}
		} else {
			ResetJoystick();
		}
		
		// Runs every frame, after any reset, so the knob is drawn at the clamped point or at rest.
		joystick.transform.position = new Vector3 (position.x / Screen.width, position.y / Screen.height, 999);
		
	}
}
