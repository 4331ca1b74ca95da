/*
 * Moves two goalkeepers each frame along z within -1.7 to 1.7 and picks their animations. For each
 * keeper, Update first advances a timed random action in which the keeper heads for random z
 * destinations instead of the ball. While the ball is on that keeper's half (x below 0 for
 * Keeper1, above 0 for Keeper2), the keeper then tracks the ball or that destination. Otherwise
 * the action is cancelled and the keeper drifts back to z 0. KeeperAnimation chooses a clip for
 * the situation, HandleStovi cross-fades to it, and nothing moves while Ball reports gameOver.
 */
using UnityEngine;

public class KeepersMove : MonoBehaviour {
	private GameObject ball;

	public GameObject Keeper1;
	public GameObject Keeper2;

	/// <summary>
	/// Used directly as the Lerp fraction each frame, so a keeper covers this share of its
	/// remaining gap per frame; Mathf.Lerp clamps it to 0..1, and the default 1 jumps straight to
	/// the target.
	/// </summary>
	public float keeperSpeed1 = 1;
	public float keeperSpeed2 = 1;
	/// <summary>
	/// Compared with a roll from 0 to 99, so a value of 30 starts an action on 31 of the 100
	/// outcomes.
	/// </summary>
	public float dummyKeeper1Posibility;
	public float dummyKeeper2Posibility;
	public float stageLength;
	/// <summary>
	/// Seconds between rolls for starting an action while the keeper is idle.
	/// </summary>
	public float calcTime1;
	public float calcTime2;
	public float dummySpeed1;
	public float dummySpeed2;

	/// <summary>
	/// Exclusive upper bound for the number of destinations in one action: 4 gives 1 to 3.
	/// </summary>
	public int maxDest1;
	public int maxDest2;
	
	
	/// <summary>
	/// True while the keeper follows random destinations instead of the ball; cleared when its
	/// stages run out or the ball leaves its half.
	/// </summary>
	bool keeper1Action = false;
	bool keeper2Action = false;
	
	int keeper2ActionStage;
	int maxDestinations2 = 5;
	int keeper1ActionStage;
	int maxDestinations1 = 5;
	
	float timerK21;
	float timerK22;
	float timerK11;
	float timerK12;
	

	float destination2 = 0;
	float destination1 = 0;

	public bool duel = false;

	private GameObject player;
	private GameObject galva1;

	/// <summary>
	/// Refs must already hold the ball and player objects, because Update and KeeperAnimation use
	/// these cached fields every frame.
	/// </summary>
	void Start () {
		ball = Refs.Instance.ballOBJ;
		player = Refs.Instance.playerOBJ;
	}

	/// <summary>
	/// Picks an idle variant (v_stovi plus 1 to 3, since the int Random.Range excludes 4) when the
	/// keeper sits at a z limit, the ball is loose and still, or the ball is parented to the player
	/// giving no input; otherwise it picks v_bega. Keeper1 uses the whichHero prefix and any other
	/// keeper uses whichHero1.
	/// </summary>
	void KeeperAnimation (GameObject keeper){
		if(keeper == Keeper1){
			if(keeper.transform.position.z >= 1.7f){
				HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
			}
			else if(keeper.transform.position.z <= -1.7f){
				HandleStovi (GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
			}
			else{
				// A ball with no parent is loose, and a zero Rigidbody velocity means it is at
				// rest.
				if(ball.transform.parent == null){
					if(ball.GetComponent<Rigidbody>().velocity == Vector3.zero){
						HandleStovi( GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
					}
					
					else{
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega", keeper);
					}
				}
				
				//Kad topche pri igraya
				else if(ball.transform.parent == player.transform){
					// Nonzero h or v on PlayerMovement counts as movement, so the keeper runs
					// while the player moves.
					if(player.GetComponent<PlayerMovement>().h != 0 || player.GetComponent<PlayerMovement>().v != 0){
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega", keeper );
					}
					else{
						HandleStovi( GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
					}
				}
				else{
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega", Keeper1);
				}
			}
		}
		
		/////////////////////////
		
		
		
		else{
			if(keeper.transform.position.z >= 1.7f){
				HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
			}
			else if(keeper.transform.position.z <= -1.7f){
				HandleStovi (GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
			}
			else if(!keeper2Action){ //bezdeistven sam 2
				if(ball.transform.parent == null){
					if(ball.GetComponent<Rigidbody>().velocity == Vector3.zero){
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
					}
					
					else{
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", keeper);
					}
				}
				
				//Kad topche pri igraya
				else if(ball.transform.parent == player.transform){
					if(player.GetComponent<PlayerMovement>().h != 0 || player.GetComponent<PlayerMovement>().v != 0){
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", keeper);
					}
					else{
						HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi" + UnityEngine.Random.Range(1,4), keeper);
					}
				}
				else{
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", Keeper2);
				}
			}
			else{
				HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", keeper);
			}
		}
	}
	
	/// <summary>
	/// The run clip is always cross-faded in 0.1 seconds. An idle variant starts only when none of
	/// the three idle clips is playing, so the variant drawn anew every frame does not cut off one
	/// already in progress.
	/// </summary>
	void HandleStovi(string anim, GameObject keeper){
		if(keeper == Keeper1){
			if(anim == GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega"){
				keeper.transform.GetComponentInChildren<Animation>().CrossFade(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega", 0.1f);
			}
			else{
				if(!keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi1") && !keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi2") && !keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi3")){
					keeper.transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
				}
			}
		}
		else{
			if(anim == GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega"){
				keeper.transform.GetComponentInChildren<Animation>().CrossFade(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", 0.1f);
			}
			else{
				if(!keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi1") && !keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi2") && !keeper.transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi3")){
					keeper.transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
				}
			}
		}
	}
	
	void Update () {
		
		// While idle, a roll every calcTime2 seconds may start an action, but only while the
		// ball's x is below 6.3.
		if(!keeper2Action){ // ako ne e szaito da dvigne na nqkude
			timerK21 += Time.deltaTime;
			if(timerK21 > this.calcTime2){
				timerK21 = 0;
				int rand1 = UnityEngine.Random.Range(0, 100);
				if(ball.transform.position.x < 6.3f){
					if(rand1 <= dummyKeeper2Posibility){
						maxDestinations2 = UnityEngine.Random.Range(1, this.maxDest2);
						destination2 = UnityEngine.Random.Range(-1.3f,1.3f);
						keeper2ActionStage = 1; // natatuk mui e 1
						timerK22 = 0;
						keeper2Action = true;
					}
				}
				else{
					keeper2Action = false;
				}
			}
		}
		else{ //sled kak se dvigne shte se raztupe do m coordinatite i shte mine na drug stage
			timerK22 += Time.deltaTime;
			// Every stageLength seconds the keeper advances one stage and draws a new destination
			// within ±1.3, which lies inside the ±1.7 clamp.
			if(timerK22 > this.stageLength){
				timerK22 = 0;
				keeper2ActionStage += 1;
				destination2 = UnityEngine.Random.Range(-1.3f,1.3f);
			}
			// With maxDestinations2 of 3, stages 1, 2 and 3 each last stageLength seconds, and the
			// action ends when the count reaches 4.
			if(keeper2ActionStage > maxDestinations2){
				keeper2Action = false;
			}
		}
		
		//same goes for bottom keeper
		if(!keeper1Action){
			timerK11 += Time.deltaTime;
			if(timerK11 > this.calcTime1){
				timerK11 = 0;
				int rand1 = UnityEngine.Random.Range(0, 100);
				if(ball.transform.position.x > -6.3f){
					if(rand1 <= dummyKeeper1Posibility){
						maxDestinations1 = UnityEngine.Random.Range(1, this.maxDest1);
						destination1 = UnityEngine.Random.Range(-1.3f,1.3f);
						keeper1ActionStage = 1; // natatuk mui e 1
						timerK12 = 0;
						keeper1Action = true;
					}
				}
				else{
					keeper1Action = false;
				}
			}
		}
		else{ //sled kak se dvigne shte se raztupe do m coordinatite i shte mine na drug stage
			timerK12 += Time.deltaTime;
			if(timerK12 > this.stageLength){
				timerK12 = 0;
				keeper1ActionStage += 1;
				destination1 = Random.Range(-1.3f,1.3f);
			}
			if(keeper1ActionStage > maxDestinations1){
				keeper1Action = false;
			}
		}
		
		
		
		// The action timers above keep running during gameOver, but no keeper moves or animates.
		if(!ball.GetComponent<Ball>().gameOver){
			// keeper 1
			if(ball.transform.position.x < 0){ // Keeper's field 1 
				if(!keeper1Action){ // ako ne e goresposochen k top
					if(ball.transform.position.z>1.7){ //Topcheto stra
						// With the ball beyond the upper edge, the keeper steps toward 1.7:
						// starting from z 0 with keeperSpeed1 0.2, it reaches 0.34 and then 0.612.
						Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, 1.7f, keeperSpeed1), -1.7f, 1.7f));
						// The candidate is the next Lerp step from the position just set. When
						// that step would be under 0.01, the keeper snaps to the limit, ending an
						// approach that Lerp alone only nears.
						if(Vector3.Distance(Keeper1.transform.position, new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, 1.7f, keeperSpeed1), -1.7f, 1.7f))) < 0.01){
							Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, 1.7f);
						}
						
					}
					
					else if(ball.transform.position.z<-1.7){ //Topcheto nqkude 
						Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, -1.7f, keeperSpeed1), -1.7f, 1.7f));
						if(Vector3.Distance(Keeper1.transform.position, new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, -1.7f, keeperSpeed1), -1.7f, 1.7f))) < 0.01){
							Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, -1.7f);
						}
					}
					else{
						Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, ball.transform.position.z, keeperSpeed1), -1.7f, 1.7f));
					}
					
					KeeperAnimation(Keeper1);
				}
				else{ // ako e szaito
					// During an action the target is destination1 and the rate is dummySpeed1, in
					// place of the ball and keeperSpeed1.
					Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, destination1, dummySpeed1), -1.7f, 1.7f));
					KeeperAnimation(Keeper1);
				}
			}
			else{ // if the ball is on the other side of the field
				// Any action is cancelled on every frame the ball is outside this half, so one
				// started by the roll above never survives here.
				timerK12 = 0;
				keeper1ActionStage = 0;
				keeper1Action = false;
				Keeper1.transform.position = new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, 0, keeperSpeed1), -1.7f, 1.7f));
				// This uses the same next-step test as tracking: the keeper runs until the
				// remaining step toward 0 is under 0.01, then shows an idle variant.
				if(Vector3.Distance(Keeper1.transform.position, new Vector3(Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper1.transform.position.z, 0, keeperSpeed1), -1.7f, 1.7f))) < 0.01){
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi" + UnityEngine.Random.Range(1,4), Keeper1);
				}
				else{
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_bega", Keeper1);
				}
			}
			/////////////////////////////////////////////
			// keeper 2
			if(ball.transform.position.x > 0){ 
				// Keeper2 follows Keeper1's rules with its own speed, destination and the
				// whichHero1 prefix.
				if(!keeper2Action){ 
					if(ball.transform.position.z>1.7){ //Topcheto stra
						Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, 1.7f, keeperSpeed2), -1.7f, 1.7f));
						if(Vector3.Distance(Keeper2.transform.position, new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, 1.7f, keeperSpeed2), -1.7f, 1.7f))) < 0.01){
							Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, 1.7f);
						}
					}
					
					else if(ball.transform.position.z<-1.7){ //Topcheto nqkude 
						Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, -1.7f, keeperSpeed2), -1.7f, 1.7f));
						if(Vector3.Distance(Keeper2.transform.position, new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, -1.7f, keeperSpeed2), -1.7f, 1.7f))) < 0.01){
							Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, -1.7f);
						}
					}
					else{
						Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, ball.transform.position.z, keeperSpeed2), -1.7f, 1.7f));
					}
					
					KeeperAnimation(Keeper2);
				}
				else{ 
					Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, destination2, dummySpeed2), -1.7f, 1.7f));
					KeeperAnimation(Keeper2);
				}
			}
			else{ 
				timerK22 = 0;
				keeper2ActionStage = 0;
				keeper2Action = false;
				Keeper2.transform.position = new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, 0, keeperSpeed2), -1.7f, 1.7f));
				if(Vector3.Distance(Keeper2.transform.position, new Vector3(Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp(Mathf.Lerp(Keeper2.transform.position.z, 0, keeperSpeed2), -1.7f, 1.7f))) < 0.01){
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi" + UnityEngine.Random.Range(1,4), Keeper2);
				}
				else{
					HandleStovi(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_bega", Keeper2);
				}
			}
		}
	}
}
