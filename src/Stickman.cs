/*
 * Drives the player character each frame. It reads upgrade levels from PlayerPrefs to set lives,
 * jump strength and how long super coin mode lasts. Update moves the game from Enter through Ready
 * to ZoomOut, then runs, jumps and moves the player under gravity. In the Start phase the camera
 * box follows the player's height. Other components report coins, damage and death through the
 * public methods, and those methods set flags that Update acts on in later frames.
 */
using UnityEngine;

public class Stickman : MonoBehaviour
{
	
	public enum MOVE
	{
		/// <summary>
		/// The values are used as signs, so casting one to int gives the horizontal direction.
		/// </summary>
		RIGHT = 1,
		LEFT = -1
	}
	
	private float gravity = 20.0f;
	private float vspeed = 0.0f;
	
	public float walkSpeed = 10;
	private float jumpSpeed;
	
	public Transform cameraBox;
	public Vector3 defaultCameraPosition;
	
	
	private bool isJump;
	private MOVE moveDirection;
	
	public AudioClip jumpSound;
	public AudioClip coinSound;
	public AudioClip deadSound;
	
	public AudioClip superCoinSound;
	public AudioClip damageSound;
    /// <summary>
    /// Counts jumps since the character last touched the ground, and is reset to 0 on landing.
    /// </summary>
    private int doubleJump = 0;
    public ParticleSystem deadParticle;
	
	private bool isDied;
	private bool isSuperCoinMode;
	private float superCoinLimitTime;
	private float superCoinTime;
	
	protected Animation myAnimation;
	public GUITexture[] lifes;
	
	private int life;
	/// <summary>
	/// Length in seconds of the invincibility window that follows each hit.
	/// </summary>
	private static float MUTEKI_TIME = 3.0f;
	private float lastDamageTime;
	
	private float blinkTime;
	
	private Renderer myRenderer;

    private float lastCoinSoundTime;

	void Awake(){
		myAnimation = GetComponentInChildren<Animation>();
		myRenderer = GetComponentInChildren<Renderer>();
		// With level 1 the player starts with one life and one visible heart icon.
		life = PlayerPrefs.GetInt("HeartLevel", 1);
		for(int i = 0; i < lifes.Length; i++){
			lifes[i].enabled = (i<life);
		}
	    int jumpLevel = PlayerPrefs.GetInt("JumpLevel", 1);
	    // Level 1 gives a jump speed of 12; each further level adds 1.
	    jumpSpeed = 11 + jumpLevel;

        int superLevel = PlayerPrefs.GetInt("SuperCoinLevel", 1);
        // Level 1 gives 10 seconds of super coin mode, level 2 gives 15.
        superCoinLimitTime = 5 + 5*superLevel;

	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once the character is dead, it is hidden and made untouchable, and the Result scene
		// loads only after the death particles finish. The return skips all movement.
		if(isDied){
			
			ParticleSystem particle = GetComponentInChildren<ParticleSystem>();
			particle.Stop();
			
			isSuperCoinMode = false;
			gravity = 0;
			vspeed = -1;
			if(myRenderer.enabled){
				myRenderer.enabled = false;
			}
			
			Collider collider = GetComponent<Collider>();
			if(collider.enabled){
				collider.enabled = false;
			}
			
			if(!deadParticle.IsAlive()){
				Application.LoadLevel("Result");
            }
			return;
		}else{
			// The lastDamageTime > 0 check keeps the zero start value from counting as a hit at
			// time 0.
			if(lastDamageTime>0 && lastDamageTime + MUTEKI_TIME > Time.time){
				blink();
			}else{
				if(!myRenderer.enabled){
					myRenderer.enabled = true;
				}
			}
			
		}
		
		if(isSuperCoinMode){
			if(Time.time > superCoinTime + superCoinLimitTime){
				ParticleSystem particle = GetComponentInChildren<ParticleSystem>();
				particle.Stop();
				isSuperCoinMode = false;
			}
		}
		
		CharacterController controller = GetComponent<CharacterController>();
		
		if(controller.isGrounded){
			vspeed = 0;
			doubleJump = 0;
			// On the ground the phases advance in order: Enter plays Ready, and Ready becomes
			// ZoomOut when that animation ends. ZoomOut waits here until something else changes
			// the phase.
			if(Global.gameStatus == GameStatus.Enter){
				myAnimation.CrossFade("Ready");
				Global.gameStatus = GameStatus.Ready;
			}else if(Global.gameStatus == GameStatus.Ready){
				if(!myAnimation.isPlaying){
					Global.gameStatus = GameStatus.ZoomOut;
				}
			}else if(Global.gameStatus == GameStatus.ZoomOut){
				//何もしない
			}else{
				if(Input.GetButtonDown("Jump") || isJump){
					JumpAction();
				}else if( !myAnimation.IsPlaying("Run")){
					myAnimation.CrossFade("Run", 0.1f);
				}
			}
		}else{
			if(Global.gameStatus == GameStatus.Enter){
				myAnimation.Play("Stand");
			}else{
                // A ground jump counts as one, so it allows one more jump in the air. Walking off
                // a ledge allows two. A Jump() request that is refused here stays pending and
                // fires on landing.
                if ((Input.GetButtonDown("Jump") || isJump) && doubleJump < 2)
                {
                    JumpAction();
                }
                else
                {
                    if (myAnimation.IsPlaying("Run"))
                    {
                        myAnimation.Play("Jump");
                    }
                }
			}
		}
		
		vspeed -= gravity * Time.deltaTime;
		
		var forward = new Vector3(0,0,0);
		// A direction set by Move applies for one frame only and is then cleared, so callers must
		// send it every frame. Otherwise the Horizontal axis is used.
		if(moveDirection != 0){
			forward = new Vector3((int)moveDirection * walkSpeed, vspeed, 0);
			moveDirection = 0;
		}else{
			forward = new Vector3((Input.GetAxis("Horizontal")) * walkSpeed, vspeed, 0);
		}
		
		controller.Move(forward * Time.deltaTime);
		
		if(Global.gameStatus == GameStatus.Start){
			// The camera box's first position in the Start phase becomes the base height. With the
			// player at y = 5, the camera sits 4 above that base.
			if(defaultCameraPosition == Vector3.zero){
				defaultCameraPosition = cameraBox.position;
			}
			Vector3 camera = cameraBox.position;
			camera.y = defaultCameraPosition.y + transform.position.y * 0.8f;
			cameraBox.position = camera;
		}
	}
	
	/// <summary>
	/// Sets the upward speed that gravity then reduces. It clears a pending Jump() request and
	/// counts the jump against the air limit.
	/// </summary>
	void JumpAction(){
		vspeed = jumpSpeed;
		myAnimation.CrossFade("Jump", 0.1f);
		isJump = false;
		doubleJump++;
		
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(jumpSound);
	}
	
	public void Jump(){
		isJump = true;
	}
	
	public void Move(MOVE move){
		if(Global.gameStatus != GameStatus.Start){
			return;
		}
		moveDirection = move;
	}
	
	public void playCoinSound(){
		// Limits coin sounds to one every 0.05 seconds, so picking up several coins at once does
		// not stack the sound.
		if (Time.time - lastCoinSoundTime < 0.05)
        {
            return;
        }
		AudioSource audio = GetComponent<AudioSource>();
        lastCoinSoundTime = Time.time;
		audio.PlayOneShot(coinSound);
	}
	
	/// <summary>
	/// Starts or restarts the timed mode. Update ends it once superCoinLimitTime has passed since
	/// superCoinTime.
	/// </summary>
	public void superCoin(){
		Debug.Log("super coin");
		
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(superCoinSound);
		isSuperCoinMode = true;
		superCoinTime = Time.time;
		
		ParticleSystem particle = GetComponentInChildren<ParticleSystem>();
		particle.Play();
		
	}
	public bool isSuperCoin(){
		return isSuperCoinMode;
	}
	
	/// <summary>
	/// Flips the renderer on and off at most once every 0.05 seconds while invincible. Update turns
	/// it back on afterwards.
	/// </summary>
	void blink(){
		if(blinkTime > Time.time){
			return;
		}
		blinkTime = Time.time + 0.05f;
		myRenderer.enabled = !myRenderer.enabled;
	}
	
	public void damage(){
		// Hits during the invincibility window are ignored.
		if(lastDamageTime>0 && lastDamageTime + MUTEKI_TIME > Time.time){
			return;
		}
		
		// For example, with life 2 a hit leaves 1, hides lifes[1] and starts invincibility. The
		// next hit brings life to 0 and calls die.
		life--;
		if(life >= 0){
			lifes[life].enabled = false;
		}
		if(life<=0){
			die();
		}else{
			lastDamageTime = Time.time;
			AudioSource audio = GetComponent<AudioSource>();
			audio.PlayOneShot(damageSound);
		}
	}
	
	public void die(){
		
		// Ensures the death effect and sound play only once.
		if(isDied){
			return;
		}
		
		deadParticle.transform.position = transform.position;
		deadParticle.Play();
		AudioSource audio = GetComponent<AudioSource>();
		audio.PlayOneShot(deadSound);
		isDied = true;
	}
}
