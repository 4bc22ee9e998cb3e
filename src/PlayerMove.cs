/*
 * A one-button platformer character controller where each press jumps from the ground, flips
 * direction and double-jumps in the air, or then stomps downward. Walking runs every physics step
 * along the body's right axis, and the sign of walkSpeed sets the direction. Ground collisions
 * restore the jump flags. A stomp landing shakes the camera, plays a thud and sends delayed waves
 * through nearby ground tiles. Short coroutines reset flags after fixed delays, so state depends
 * on timing as well as collisions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerMove : MonoBehaviour {

	PlayerSelect playerSelect;

	AnimController playerAnim;
	[SerializeField] Transform anim;

	PlayerController _playerController;

	[SerializeField]
	float walkSpeed;
	public float jumpForce;

	AudioSource audioSource;
	public AudioClip thud;
	public AudioClip jump;

	public ParticleSystem stompParticle;

	private Rigidbody2D myBody;
	private float savedWalkSpeed;

	private bool isGrounded = false;
	private bool canDoubleJump = false;
	private bool canStomp = false;

	private bool justTouchedGround = false;
	private bool stompWave = false;
	public float stompMoveCooldown = 1f;
	private bool stomped = false;

	public int numberOfCumulativeWaves = 3;
	public float delayBetweenCumulativeWaves = 0.03f;
	public float waveRelativeForce = 1.5f;

	Color _waveColor;

	public PlayerController playerController
	{
		get
		{
			return _playerController;
		}

		set
		{
			_playerController = value;
		}
	}

	public Color waveColor 
	{
		get
		{
			return _waveColor;
		}

		set
		{
			_waveColor = value;
		}
	}




	void Awake () {
		playerSelect = GetComponent<PlayerSelect> ();

		myBody = GetComponent<Rigidbody2D> ();
		playerAnim = GetComponent<AnimController>();


		// GameObject.Find returns null when no object is named "UI", and the GetComponent call
		// would then throw.
		audioSource = GameObject.Find ("UI").GetComponent<AudioSource>();

	}


	void Start () {

		// A player starting right of x = 0 turns to face left; ChangeDirection sets canStomp, so
		// it is cleared straight after.
		if (myBody.transform.position.x > 0) {
			ChangeDirection ();
			canStomp = false;
		}

		canDoubleJump = true;

	}

	void Update () {
		//---Control: Jump || Change direction || Stomp---
		if (playerSelect.Pressed()) {
			if (isGrounded) {
				// Grounded is cleared 0.02 s later, so a second press inside that window still
				// counts as a ground jump.
				StartCoroutine (delayedNotGrounded());
				Jump ();
			} else {
				if (canDoubleJump) {

					ChangeDirection ();
					Jump ();
					canDoubleJump = false;
				} else {
					// Reachable only after the double jump is spent, which also set canStomp;
					// stomped limits this to one stomp until continueWalking resets it.
					if (canStomp && !stomped) {

						// The speed is restored by continueWalking after stompMoveCooldown
						// seconds.
						savedWalkSpeed = walkSpeed;
						walkSpeed = 0;

						//stopping the player and adding a force going down
						myBody.Sleep ();
						myBody.AddForce(-myBody.transform.up * jumpForce);
						stomped = true;

						playerAnim.StompAnim (true);

						StartCoroutine(continueWalking(stompMoveCooldown));
					}
				}
			}
				
		}
		playerAnim.SetVerticalSpeed (myBody.velocity.y);

		//---Checking if player falls of the world---
		if (transform.position.y < -15) {
			// Destroy takes effect at the end of the frame, so Damage below still runs.
			Destroy (this.gameObject);
			playerController.Damage ();
		}



		//trasnferred the move logic to FixedUpdate

		if (myBody.position.x > -20) {
			if (transform.position.x < 20) {
				if (myBody.position.y < -4.7f) {
					myBody.position += Vector2.up * Time.deltaTime * 10f;
				}
			}
		}


	}
		
	//---Walk---
	void FixedUpdate() {
			// Moves the transform directly instead of setting velocity, so walking ignores physics
			// forces.
			myBody.transform.position += Time.deltaTime * walkSpeed * myBody.transform.right;
		}
		

	//---Changing direction the player is facing---
	void ChangeDirection() {

		walkSpeed *= -1;

		canStomp = true;

		Vector3 temp = anim.eulerAngles;
		// Only the visual child turns 180 degrees, so the body's right axis never changes and
		// walkSpeed's sign alone reverses walking.
		temp.y += 180;
		anim.eulerAngles = temp;

	}


	//---Delay for making player not grounded anymore---
	IEnumerator delayedNotGrounded()
	{
		yield return new WaitForSeconds(0.02f);
		isGrounded = false;
	}



	//---Jump---
	void Jump() {
		// Sleeping and rebuilding velocity drops vertical speed, so each jump reaches the same
		// height whatever the fall speed was.
		Vector2 jump = new Vector2 (myBody.velocity.x, 0); //using a new vector (jump) in order to keep the x-speed

		myBody.Sleep ();
		myBody.velocity = jump;
		myBody.AddForce (myBody.transform.up * jumpForce); 

		playerAnim.JumpAnim (true);


		audioSource.PlayOneShot (this.jump);



	}
	//---Waiting before restarting and planting the player on the ground after stomping---
	IEnumerator continueWalking(float time){
		yield return new WaitForSeconds (time);

		// Flags reset after the delay even if the player is still airborne.
		isGrounded = true;
		canDoubleJump = true;
		canStomp = false;

		stomped = false;
		stompWave = false;

		playerAnim.StompAnim (false);
		walkSpeed = savedWalkSpeed;


	}

	//---Collision detectection---
	void OnCollisionEnter2D(Collision2D coll){

		//---Standard ground - planting the player on the ground---
		if (coll.gameObject.tag == "Ground" && !isGrounded && !justTouchedGround) {

			playerAnim.JumpAnim (false);

			// Blocks both branches below from re-running on contacts within the next 0.02 s.
			justTouchedGround = true;
			StartCoroutine (justTouchedGroundEnd ());


			if (!stomped) {
				isGrounded = true;
				canDoubleJump = true;
				canStomp = false;
			} else if (stomped && !stompWave) {
				
				// Ensures one set of waves per stomp landing.
				stompWave = true;
				GroundTile groundTile = coll.gameObject.GetComponent<GroundTile> ();

				ShakeCamera.Instance.DoShake ();

				audioSource.PlayOneShot (thud);


				Instantiate (stompParticle, transform.position, Quaternion.identity);

				for (int i = 0; i < numberOfCumulativeWaves; i++) {
					// With 3 waves, 0.03 s delay, waveRelativeForce 1.5 and an impact speed of 10,
					// each wave gets force 10 × 0.15 = 1.5, released at 0, 0.03 and 0.06 s.
					StartCoroutine(releaseWave (groundTile, i*delayBetweenCumulativeWaves, coll.relativeVelocity.magnitude * (0.1f * waveRelativeForce)));
				}

			}

		}

		//---Slope ground---
		if (coll.gameObject.tag == "Ground" && coll.gameObject.GetComponent<GroundTile> ().getDirection() != 0 && !justTouchedGround ) {

			justTouchedGround = true;
			StartCoroutine (justTouchedGroundEnd ());

			isGrounded = false;
			canDoubleJump = false;
			canStomp = false;




			//---if this is a decreasing slope, add up and right force (diagonal)---
			if (coll.gameObject.GetComponent<GroundTile> ().getDirection () > 0) {
				myBody.Sleep ();
				myBody.AddForce ((transform.up + transform.right).normalized*10f, ForceMode2D.Impulse);

			} else {
				//---else add up and left force (diagonal)---
				myBody.Sleep ();
				myBody.AddForce ((transform.up + -transform.right).normalized*10f, ForceMode2D.Impulse);

			}

		}


	}


	IEnumerator justTouchedGroundEnd()
	{
		yield return new WaitForSeconds(0.02f);
		justTouchedGround = false;

	}


	IEnumerator releaseWave(GroundTile sourceTile, float delay, float force)
	{
		yield return new WaitForSeconds(delay);

		// Each wave hits only the tile three links away on each side; a missing link on one side
		// skips that side.
		if (sourceTile.leftTile) {
			if (sourceTile.leftTile.leftTile) {

				if (sourceTile.leftTile.leftTile.leftTile) {
					sourceTile.leftTile.leftTile.leftTile.forceFromRight (force, GetComponent<PlayerMove>().waveColor);
				}

			}
		}

		if (sourceTile.rightTile) {
			if (sourceTile.rightTile.rightTile) {

				if (sourceTile.rightTile.rightTile.rightTile) {
					sourceTile.rightTile.rightTile.rightTile.forceFromLeft (force, GetComponent<PlayerMove>().waveColor);
				}

			}
		}

	}





}
