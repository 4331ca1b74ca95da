/*
 * Drives player two's on-screen thumbstick and kick button, in the same way as the player-one
 * stick. Start puts the stick bottom-right and the button top-right, and EnableJoystick makes the
 * background visible. Update steers with touches in the lower right part of the screen, clamps the
 * knob to its radius, and writes the scaled offset into the static VJR...1 fields and into
 * PlayerTwo's h and v. When there is no such touch, or one is lifted, ResetJoystick zeroes these
 * and recentres the knob.
 */
using UnityEngine;

public class Player2Joystick : MonoBehaviour {
	
	/// <summary>
	/// Static and shared by every instance: the pixel offset and that offset divided by the radius.
	/// </summary>
	public static Vector2 VJRvector1, VJRnormals1;
	public static bool VJRdoubleTap1;
	public Color activeColor1, inactiveColor1;
	public Texture2D joystick2D1, background2D1;
	
	private GameObject backOBJ;
	private GUITexture joystick, background;
	private Vector2 origin, position;
	/// <summary>
	/// Stick radius in pixels, set to 60/ar.
	/// </summary>
	private float length;
	private GameObject opponent;

	
	private GameObject btn;
	public Texture2D kickButton,kickButtonDown;
	private Vector2 position1;
	private GUITexture btnTexture;
	private float ar;

	/// <summary>
	/// Needs Start to have set ar and backOBJ; until then the background has zero scale.
	/// </summary>
	public void EnableJoystick() {
		ResetJoystick ();
		backOBJ.transform.localScale = new Vector3 (0.232f/ar, 0.232f, this.transform.localScale.z);
	}
	
	/// <summary>
	/// Zeroes the static outputs and the opponent's h and v, then returns the knob to origin;
	/// Update calls this on every frame with no touch in the zone.
	/// </summary>
	public void ResetJoystick() {
		VJRvector1 = new Vector2 (0, 0);
		VJRnormals1 = VJRvector1;
		
		joystick.color = inactiveColor1;
		position = origin;
		joystick.transform.position = new Vector3 (position.x/Screen.width, position.y/Screen.height, 999);
		
		opponent.GetComponent<PlayerTwo> ().h = 0.0f;
		opponent.GetComponent<PlayerTwo> ().v = 0.0f;
	}
	
	/// <summary>
	/// Points past maxDistance are pulled back along the line to midPoint: midPoint (1728,184),
	/// endPoint (1728,284), maxDistance 33.75 gives (1728,217.75).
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
		ar = Mathf.Max (Screen.width, Screen.height) / Mathf.Min ((float)Screen.width, Screen.height);

		opponent = Refs.Instance.opponentOBJ;

		
		gameObject.transform.position=new Vector3(0,0,999);
		
		VJRvector1 = new Vector2 (0, 0);
		
		
		joystick = gameObject.AddComponent<GUITexture> ();
		joystick.texture = joystick2D1;
		joystick.color = inactiveColor1;

		backOBJ = Refs.Instance.js2OBJ;
		backOBJ.transform.localScale=new Vector3(0,0,0);
		background = backOBJ.AddComponent<GUITexture>();
		background.texture = background2D1;
		background.color = inactiveColor1;

		VJRdoubleTap1 = false;
		
		length = 60/ar;
		// In pixels, on 1920x1080 about (1728,184), matching the viewport point (0.9,0.17) used
		// for the stick below.
		position = new Vector2 (0.9f*Screen.width, 0.17f*Screen.height);
		origin = position;
		
		
		//kickbutton
		btn = Refs.Instance.b2OBJ;
		btn.transform.localScale = new Vector3 (0.170f/ar,0.170f,0);
		btn.transform.position = new Vector2 (0.9f,0.83f);
		btnTexture = btn.AddComponent<GUITexture> ();
		btnTexture.texture = kickButton;
		// Dividing x by ar keeps the knob square on a non-square screen.
		transform.localScale=new Vector3(0.170f/ar,0.170f,transform.localScale.z);
		transform.position=new Vector2(0.9f,0.17f);
		backOBJ.transform.position=new Vector2(0.9f,0.17f);

		EnableJoystick();
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			// Counts touches in the zone; zero clears steering after the loop.
			int touchesInZone=0;
			for(int i = 0; i < Input.touchCount; i++){
				if(i>=Input.touchCount){
					i=0;
				}
				// The zone is right of 40 percent of the width and in the bottom half, so it does
				// not overlap player one's duel zone (left 40 percent, top half).
				if (Input.GetTouch (i).position.x > Screen.width / 2.5f && Input.GetTouch (i).position.y < Screen.height / 2) {
					if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
						ResetJoystick ();
						continue;
					}
				}
				if (Input.GetTouch (i).position.x > Screen.width / 2.5f && Input.GetTouch (i).position.y < Screen.height / 2) {
					touchesInZone++;
					position = Input.GetTouch (i).position;
					position = GetRadius (origin, position, length);
					VJRvector1 = GetControls (position, origin);

					// Each axis lands in -1..1 because the clamped offset never exceeds length.
					VJRnormals1 = new Vector2 (VJRvector1.x / length, VJRvector1.y / length);
					
					opponent.GetComponent<PlayerTwo> ().h = VJRnormals1.x; 
					opponent.GetComponent<PlayerTwo> ().v = VJRnormals1.y;
				}
			}
			if(touchesInZone==0){
				ResetJoystick();
			}
		} else {
			ResetJoystick();
		}
		
		// Draws the knob at the clamped point or at rest, every frame.
		joystick.transform.position = new Vector3 (position.x / Screen.width, position.y / Screen.height, 999);
		
	}
}
