/*
 * Drives a 2D bouncing player character: it applies player input, makes custom bounces off level
 * surfaces, tracks health against a boss, and runs the death and end-of-game screens. Input is
 * read in FixedUpdate from touches (ControlPlayer) and arrow keys (DebugControls) as
 * cooldown-limited impulses, and releasing input turns on a gradual horizontal slow-down.
 * OnCollisionEnter2D records the struck surface's position and size, picks a bounce shape from its
 * tag or script type, and writes the player's velocity directly. Fields such as bounceForce,
 * playerVel, alive and the stop flags are shared across the frame callbacks, collisions and
 * coroutines. Appearance and trail effects are chosen once in Start from saved PlayerPrefs
 * strings.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{    
    public GameObject player;
    public GameObject endScreen;
    
    public bool takeDamage;
    public float speed = 0.01f;
	public BossController bossController;
	
	public KeyCode moveLeft;
	public KeyCode moveRight;
	
	/// <summary>
	/// Working copy of the velocity: FixedUpdate loads it from the rigidbody, and the collision,
	/// death and input code edit it and write it back.
	/// </summary>
	private Vector2 playerVel;
	private Vector2 playerPos;
	private Vector2 playerScale;
	/// <summary>
	/// Frames since the last input impulse, counted in Update and capped at 15; an impulse needs at
	/// least 10, so at the 60 fps set in Awake that is roughly one push every sixth of a second.
	/// </summary>
	private int timer;
	private int bounceTimer;

    /// <summary>
    /// Centre position and size of the surface last bounced on, taken from its transform and
    /// collider bounds in OnCollisionEnter2D and used by the shape rules and CircleCollision.
    /// </summary>
    public float groundX;
    public float groundW;
    public float groundY;
    public float groundH;
    /// <summary>
    /// Speed given to a bounce. FixedUpdate keeps it at 6 or more, and after each bounce it moves 2
    /// toward tempBounceForce.
    /// </summary>
    private float bounceForce = 6f;
    /// <summary>
    /// Value that bounceForce settles toward; it starts at 8, and any surface that is not a Bouncer
    /// sets it to 6.
    /// </summary>
    private float tempBounceForce = 8f;
	
	/// <summary>
	/// Set when an impact's relative speed is above 13, which raises the force given by Bouncer and
	/// box surfaces.
	/// </summary>
	private bool moreBounce;
	
	private SpriteRenderer spriteRenderer;
    public Sprite backSlash;
    public Sprite mrTBone;
    public Sprite beardyMan;
    public Sprite noTroubles;
    public Sprite mrTasty;
    public Sprite zombie;
    public Sprite winterWooly;
    public Sprite king;
    public Sprite pirate;
    public Sprite jacetheace;
    public Sprite mummy;
    public Sprite nailhead;
    public Sprite rainbow;
    public Sprite screamandshout;
    public Sprite shroom;
    public Sprite princessNina;
    public Sprite PeepPeep;
    public Sprite mutantBeast;
    public Sprite kittyCat;
    public Sprite grumpyMonkey;
    public Sprite cupCake;
    public Sprite bunnyGirl;
    public Sprite captainBlkbeard;

    public float playerHealth;
    public bool canTeleport;
    public float treadmillSpeed;

    public GameObject deathScreen;
    public dfSprite restartButton;
    public dfSprite playerHealthBar;

	private Bouncer bouncerScript;
	private Ground groundScript;
	/// <summary>
	/// Shape key for the current bounce: a Bouncer's or Ground's type string, or "ground" for other
	/// tags.
	/// </summary>
	private string bounceType;
	private Crumble crumbleScript;
	private bool crumbleAlive;
    public bool alive = true;
    private Animator playerAnimator;
    private int timerFallOut;

    private string type2;

    /// <summary>
    /// While set, FixedUpdate slows horizontal speed after input is released; new input or a
    /// surface bounce clears both flags.
    /// </summary>
    private bool stopForceRight;
    private bool stopForceLeft;

    /// <summary>
    /// Makes sure the level-failed sound plays only once in PlayerDeath.
    /// </summary>
    public bool playLevelFailed = true;
    public PhysicsMaterial2D playerPhysicMat;

    private SoundManager _soundManager;

 	void Awake()
    {
        // Time.timeScale is reset to 1 here so a scene loaded after a pause does not stay frozen.
        // The SoundManager is looked up by its spawned clone name, so that object must already
        // exist when this runs.
        Application.targetFrameRate = 60;
        playerHealth = 1;
        canTeleport = true;
        Time.timeScale = 1;
        _soundManager = GameObject.Find("SoundManager(Clone)").GetComponent<SoundManager>();
    }

	void Start()
    {
        // playerAnimator and spriteRenderer come from the player object and feed the death
        // animations and the FallOut sorting layer.
        playerScale = player.collider2D.bounds.size;
		playerAnimator = player.GetComponent<Animator>();
		spriteRenderer = player.GetComponent<SpriteRenderer>();

        SetPlayerSprite();
        SetTrail();
	}

    /// <summary>
    /// Any recognised "custHead" name switches off the Animator, which would otherwise replace the
    /// sprite, and shows that fixed sprite. An empty or unknown value switches the Animator back on
    /// so the default animated look plays.
    /// </summary>
    void SetPlayerSprite()
    {
        if (PlayerPrefs.GetString("custHead") == "BackSlash")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = backSlash;
        }
        else if (PlayerPrefs.GetString("custHead") == "BeardyMan")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = beardyMan;
        }
        else if (PlayerPrefs.GetString("custHead") == "MrTBone")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = mrTBone;
        }
        else if (PlayerPrefs.GetString("custHead") == "NoTroubles")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = noTroubles;
        }
        else if (PlayerPrefs.GetString("custHead") == "MrTasty")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = mrTasty;
        }
        else if (PlayerPrefs.GetString("custHead") == "Zombie")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = zombie;
        }
        else if (PlayerPrefs.GetString("custHead") == "WinterWooly")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = winterWooly;
        }
        else if (PlayerPrefs.GetString("custHead") == "King")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = king;
        }
        else if (PlayerPrefs.GetString("custHead") == "Pirate")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = pirate;
        }
        else if (PlayerPrefs.GetString("custHead") == "JaceTheAce")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = jacetheace;
        }
        else if (PlayerPrefs.GetString("custHead") == "Mummy")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = mummy;
        }
        else if (PlayerPrefs.GetString("custHead") == "NailHead")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = nailhead;
        }
        else if (PlayerPrefs.GetString("custHead") == "Rainbow")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = rainbow;
        }
        else if (PlayerPrefs.GetString("custHead") == "ScreamAndShout")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = screamandshout;
        }
        else if (PlayerPrefs.GetString("custHead") == "Shroom")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = shroom;
        }
        else if (PlayerPrefs.GetString("custHead") == "PrincessNina")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = princessNina;
        }
        else if (PlayerPrefs.GetString("custHead") == "PeepPeep")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = PeepPeep;
        }
        else if (PlayerPrefs.GetString("custHead") == "MutantBeast")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = mutantBeast;
        }
        else if (PlayerPrefs.GetString("custHead") == "KittyCat")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = kittyCat;
        }
        else if (PlayerPrefs.GetString("custHead") == "GrumpyMonkey")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = grumpyMonkey;
        }
        else if (PlayerPrefs.GetString("custHead") == "CupCake")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = cupCake;
        }
        else if (PlayerPrefs.GetString("custHead") == "BunnyGirl")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = bunnyGirl;
        }
        else if (PlayerPrefs.GetString("custHead") == "CaptainBlkbeard")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = captainBlkbeard;
        }
        else
        {
            gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Goes through the player's children and switches each known effect child on only when the
    /// saved "custTrail" name matches it. Children with other names are left as they are, and an
    /// unknown trail name turns every listed effect off.
    /// </summary>
    void SetTrail()
    {
        for (int i = 0; i < player.transform.childCount; i++)
        {
            GameObject trail = player.transform.GetChild(i).gameObject;

            if (trail.name == "CFXM3_Fireball_A")
            {
                if (PlayerPrefs.GetString("custTrail") == "FireTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFXM3_IceBall_A")
            {
                if (PlayerPrefs.GetString("custTrail") == "IceTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFXM3_Fireball_A (Green)")
            {
                if (PlayerPrefs.GetString("custTrail") == "GreenFireTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFX3_Fireball_A (PurpleBlue)")
            {
                if (PlayerPrefs.GetString("custTrail") == "PurpleFireTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFXM3_Fireball_A (White)")
            {
                if (PlayerPrefs.GetString("custTrail") == "WhiteTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFXM3_Fireball_A (Yellow)")
            {
                if (PlayerPrefs.GetString("custTrail") == "YellowTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
            else if (trail.name == "CFXM4 Smoke")
            {
                if (PlayerPrefs.GetString("custTrail") == "SmokeTrail")
                {
                    trail.SetActive(true);
                }
                else
                {
                    trail.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Turns the collider off 0.1 s after death so the player falls through the level instead of
    /// landing on it.
    /// </summary>
    IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.1f);
        player.collider2D.enabled = false;
    }

    void Update () 
    {
        // Input and the bounce code read this cached position, so it is always as old as the last
        // Update.
        playerPos = player.transform.position;

        if (timer < 15)
        {
            timer++;
        }

        // When the player has fallen below y = -9, the angel state is shown: gravity is turned off
        // and the velocity is set to (0, 3) every frame, so the body rises at a steady speed.
        if (playerPos.y <= -9)
        {
			playerAnimator.SetBool ("angelLive", true);
            _soundManager.PlayAngelPhase();
			playerAnimator.SetBool ("burnDeath", false);
			player.rigidbody2D.gravityScale = 0;
				
			playerVel.y = 3;
			playerVel.x = 0;
			rigidbody2D.velocity = playerVel;
        }
        // In the boss level the health bar follows playerHealth (1 is full). Unity's null check
        // also treats a destroyed boss as null, so GameComplete is started whenever the boss has
        // gone.
        if (Application.loadedLevelName == "Boss1")
        {
            playerHealthBar.FillAmount = playerHealth;

            if (bossController == null)
            {
                Debug.Log("GAME COMPLETE");
                StartCoroutine(GameComplete());
            }
        }
    }

    void FixedUpdate()
    {
        // The velocity is read here before input and deceleration act on it, so everything below
        // starts from what the physics engine reached in the last step.
        playerVel = rigidbody2D.velocity;

        if (bounceForce < 6)
        {
            bounceForce = 6;
        }

        ControlPlayer();
		DebugControls();

        // Each physics step takes away a fifteenth of the horizontal speed, for example 3 → 2.8 →
        // 2.61. That keeps the sign, so the exit test on the next lines only passes when something
        // else has pushed the velocity the other way; otherwise the flag stays on until input or a
        // bounce clears it.
        if (stopForceRight == true)
        {
            playerVel.x = playerVel.x - (playerVel.x / 15);
            rigidbody2D.velocity = playerVel;

            if (playerVel.x <= -0.01f)
            {
                rigidbody2D.velocity = playerVel;
                stopForceRight = false;
                stopForceLeft = false;
            }
        }
        if (stopForceLeft == true)
        {
            playerVel.x = playerVel.x - (playerVel.x / 15);
            rigidbody2D.velocity = playerVel;

            if (playerVel.x >= 0.01f)
            {
                rigidbody2D.velocity = playerVel;
                stopForceRight = false;
                stopForceLeft = false;
            }
        }
    }

    /// <summary>
    /// Death by burning: it plays the sounds, and without lives outside Boss1 it hides restart. It
    /// then zeroes horizontal speed while keeping vertical speed, moves the player to layer 11 and
    /// the FallOut sorting layer, and lets PlayerDeath and Timer finish the sequence.
    /// </summary>
    public void LavaDeath()
    {
        _soundManager.PlayFailureCry();
        _soundManager.PlayLavaHit();
        if (PlayerPrefs.GetInt("Lives") < 1 && Application.loadedLevelName != "Boss1")
        {
            restartButton.enabled = false;
        }
        // StartCoroutine runs PlayerDeath up to its first wait right away, so gravity is already
        // back at 1 before the next lines run.
        StartCoroutine(PlayerDeath());
        playerVel.x = 0;
        playerAnimator.SetBool("burnDeath", true);
        alive = false;
        player.layer = 11;
        spriteRenderer.sortingLayerName = "FallOut";
        rigidbody2D.velocity = playerVel;
        StartCoroutine(Timer());
    }

    /// <summary>
    /// Each touch on the left half of the screen pushes left and each touch on the right half
    /// pushes right; a touch exactly on the middle pixel column does neither. The ±9.49 checks stop
    /// pushes past the play-area edges, and the shared timer allows only one impulse per cooldown,
    /// even with several touches.
    /// </summary>
    private void ControlPlayer()
    {
        if (alive)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(i).position.x < Screen.width / 2)
                    {
						stopForceLeft 	= false;
						stopForceRight = false;
						if (timer >= 10 && playerPos.x > -9.49)
						{
                        rigidbody2D.AddForce(Vector3.left * speed, ForceMode2D.Impulse);
						timer = 0;
						}
                    }
                    
                }
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(i).position.x > Screen.width / 2)
                    {
						stopForceLeft 	= false;
						stopForceRight = false;
						if (timer >= 10 && playerPos.x < 9.49)
						{
                        rigidbody2D.AddForce(Vector3.right * speed, ForceMode2D.Impulse);
						timer = 0;
						}
                    }
                    
                }
                // When a finger lifts, braking is set in the direction of the current horizontal
                // motion. At zero speed both flags are cleared, because the else branch above
                // would otherwise have set left braking.
                if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    if (playerVel.x > 0)
                    {
                        stopForceRight = true;
                    }
                    else
                    {
                        stopForceLeft = true;

                    }
                    if (playerVel.x == 0)
                    {
                        stopForceLeft = false;
                        stopForceRight = false;

                    }
                }

            }
        }
        else if (!alive)
        {
            // The Animator is switched back on after death so the burn and angel animations play
            // even when a custom head had turned it off.
            gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// A Crumble or any other tag falls into the "ground" case; CollideCrumble then replaces the
    /// type for crumbling tiles.
    /// </summary>
    public void SetScript(Collision2D other)
    {
        if (other.gameObject.tag == "Bouncer")
		{
            bouncerScript = other.gameObject.GetComponent<Bouncer>();
			bounceType = bouncerScript.type;
        }
        else if (other.gameObject.tag == "Terrain")
        {
            groundScript = other.gameObject.GetComponent<Ground>();
			bounceType = groundScript.type;
        }
		else
		{
			bounceType = "ground";
		}
    }

	/// <summary>
	/// The crumbling tile must have both a Crumble and a Ground component. Setting Alive to false
	/// on it is what starts the tile's own breakdown.
	/// </summary>
	public void CollideCrumble(Collision2D other)
	{
		crumbleScript = other.gameObject.GetComponent<Crumble>();
		groundScript = other.gameObject.GetComponent<Ground>();
		bounceType = groundScript.type;
		crumbleScript.Alive = false;
	}

	/// <summary>
	/// Reflects the current velocity about the line from the circle's centre (groundX, groundY) to
	/// the player, using r = v − 2(v·n)n, and returns a unit direction that the caller scales by
	/// bounceForce. Example: player straight above the centre gives n = (0,1); v = (2,−3) gives v·n
	/// = −3 and r = (2,3), which normalises to about (0.55, 0.83).
	/// </summary>
	public Vector2 CircleCollision(Collision2D other)
	{
		
		float distance = (float)Math.Sqrt((playerPos.x - groundX) * (playerPos.x - groundX) + (playerPos.y - groundY) * (playerPos.y - groundY));
		float hx = (playerPos.x - groundX) / distance;
		float hy = (playerPos.y - groundY) / distance;
		
		Vector2 normVec = new Vector2(hx, hy);
		float dotP = playerVel.x * hx + playerVel.y * hy;
		
		Vector2 inVec = playerVel - 2 * dotP * normVec;
		
		inVec.Normalize();
		return inVec;
	}

    void OnCollisionEnter2D(Collision2D other)
	{
        if (other.gameObject.tag == "Fists")
        {
	    	// The first contact point is compared with the boss fist's centre. Below the centre
	    	// counts as being slammed; more than 0.8 above it counts as landing on top.
	    	Vector3 hitPos = other.contacts[0].point;
	    	Vector3 centerPos = other.collider.bounds.center;
	    	bool bottomHit    = hitPos.y < centerPos.y;
            bool topHit     = hitPos.y > (centerPos.y + 0.8f);
            
            Debug.Log(bottomHit);	
			
	    	if (bottomHit == true && other.gameObject.GetComponent<PlayerDetect>().slamInEffect == true)
			{
                // Health below 0.34 is treated as the final third, so this slam kills through the
                // angel animation; otherwise MinusHealth squashes the player and takes health
                // away.
                if (playerHealth < 0.34)
                {
                    alive = false;
                    groundY = 0;
                    GetComponent<CircleCollider2D>().sharedMaterial = null;
                    playerHealth -= 0.33f;
                    transform.localScale = new Vector2(1, 1);
                    AngelAnim();
                    StartCoroutine(PlayerDeath());
                }
                else
                {
    	    		StartCoroutine(MinusHealth(other));
                }
			}
            Debug.Log("Hit boss ontop " + topHit);
            // A stomp on top knocks the fist back, takes one of its lives and gives the player a
            // small upward push. It also takes 0.166 from the boss's overall health, so six stomps
            // remove about 1.
            if (topHit == true && alive == true)
            {
                Debug.Log(other.gameObject.name + " IS HIT");
                other.gameObject.GetComponent<PlayerDetect>().moveBack = true;
                other.gameObject.GetComponent<PlayerDetect>().life--;
                rigidbody2D.AddForce(Vector3.up * 16, ForceMode2D.Force);
                bossController.overallHealth -= .166f;
                if (other.gameObject.activeSelf == true)
                {
                    StartCoroutine(ChangeColour(other));
                }
            }
		}
		if (other.gameObject.tag == "Nemesis")
		{
			LavaDeath();
		}
	    SetScript(other);
		
		// A hard impact, with relative speed above 13, raises bounceForce to 9 before any surface
		// rule runs, whatever was hit.
		if (other.relativeVelocity.magnitude > 13)
		{
			moreBounce = true;
            bounceForce = 9;
		}
		else
		{
			moreBounce = false;
		}
		
        if (alive)
        {
            // Only these surface tags get the custom bounce, and only while alive; other
            // collisions are left to the physics engine.
            if (other.gameObject.tag == "Bouncer" || other.gameObject.tag == "Terrain" || other.gameObject.tag == "Crumble" || other.gameObject.tag == "Lava" || other.gameObject.tag == "BasicBounce")
            {
                stopForceRight = false;
                stopForceLeft = false;

                groundX = other.transform.position.x;
                groundY = other.transform.position.y;
                groundW = other.collider.bounds.size.x;
                groundH = other.collider.bounds.size.y;
                if (other.gameObject.tag == "Bouncer")
				{
                    _soundManager.PlayBounceHit();
                    bounceForce = 10;
					if (moreBounce == true)
					{
						bounceForce = 11;
					}
				}
				else
				{
                    // Every surface other than a Bouncer makes bounceForce settle toward 6 from
                    // now on, in place of the starting 8.
                    tempBounceForce = 6;
					if (other.gameObject.tag == "Crumble")
					{
                        _soundManager.PlayCrumbleHit();
						CollideCrumble(other);
					}
					if (other.gameObject.tag == "Lava")
					{
						LavaDeath();
					}
				}

                // Corner pieces send the player sideways by half the force toward the side named
                // in the Ground's type2 and reverse the vertical direction. groundScript here is
                // whatever SetScript or CollideCrumble last stored.
                if (bounceType == "corner")
                {
                    type2 = groundScript.type2;
                    if (type2 == "left")
                    {
						playerVel.x = -bounceForce/2;
                    }
                    else if (type2 == "right")
                    {
						playerVel.x = bounceForce/2;
                    }
                    if (playerVel.y > 0)
                    {
                        playerVel.y = -bounceForce;
                    }
                    else
                    {
                        playerVel.y = bounceForce;
                    }
                }
				else if (bounceType == "triangle")
				{
					// Triangles always send the player up, with half the force sideways away from
					// the piece's centre.
					if (groundX > playerPos.x)
					{
						playerVel.x = -bounceForce/2;
					}
					else
					{
						playerVel.x = bounceForce/2;
					}
					playerVel.y = bounceForce;
				}
				else if (bounceType == "circle")
				{
					playerVel = CircleCollision(other) * bounceForce;
				}
                else
                {
                    // On rectangles, a player whose centre is past either side edge gets no custom
                    // bounce and returns early. That also skips the bounceForce settling step at
                    // the end.
                    if (playerPos.x < groundX - (groundW / 2))
                    {
                        return;
                    }
                    if (playerPos.x > groundX + (groundW / 2))
                    {
                        return;
                    }
                    // Both checks pass while the player's centre is inside the block's height, and
                    // the second one then wins. Example: a block at y = 0 with height 1: at y =
                    // 0.8 only the first holds, so the bounce is up; at y = 0.2 both hold, so a
                    // Bouncer or Terrain pushes down and other surfaces stop vertical motion.
                    if (playerPos.y > groundY - ((groundH) / 2))
                    {
                        playerVel.y = bounceForce;
                    }
                    if (playerPos.y < groundY + (groundH / 2))
                    {
						if (other.gameObject.tag == "Bouncer" || other.gameObject.tag == "Terrain")
						{
                        	playerVel.y = -bounceForce;
						}
						else
						{
							playerVel.y = 0;
						}
                    }
                }
                // Treadmills replace the horizontal speed after the shape rule. Example with
                // bounceForce 6 and treadmillSpeed 1.5: landing on top of a left treadmill gives
                // −9, while hitting it from below gives +4.
                if (bounceType == "treadmillLeft")
                {
                    if (playerPos.y > groundY)
                    {
                        playerVel.x = -bounceForce*treadmillSpeed;
                    }
                    else
                    {
                        playerVel.x = bounceForce/treadmillSpeed;
                    }
                }
                if (bounceType == "treadmillRight")
                {

                    if (playerPos.y > groundY)
                    {
                        playerVel.x = bounceForce/treadmillSpeed;
                    }
                    else
                    {
                        playerVel.x = -bounceForce*treadmillSpeed;
                    }
                }
                // Box surfaces reset the force to 6, or 9 after a hard impact. This comes after
                // playerVel is worked out, so it only changes the settling step below and the next
                // bounce.
                if (bounceType == "box")
                {
                    bounceForce = 6;
					if (moreBounce == true)
					{
						bounceForce = 9;
					}
                }

                rigidbody2D.velocity = playerVel;

                // Moves the force 2 toward tempBounceForce per bounce. Example: a hard impact sets
                // 9, which becomes 7 here; the next terrain bounce uses 7, which then drops to 5,
                // and FixedUpdate raises it back to 6.
                if (bounceForce > tempBounceForce)
                {
                    bounceForce -= 2;
                }
                else if (bounceForce < tempBounceForce)
                {
                    bounceForce += 2;
                }
            }
        }
    }
    /// <summary>
    /// Lava and strong ground fire cost a third of health and knock the player back. When health is
    /// already below 0.34 the hit leads to LavaDeath. Ground fire only hurts while the first
    /// child's particle start size is above 0.2.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
	{
        if (other.tag == "Lava")
        {
            if (playerHealth < 0.34)
            {
                playerHealth -= 0.33f;
                LavaDeath();
            }
            else
            {
                StartCoroutine(FireAttackBoss());
            }
        }
		if (other.tag == "GroundFire" && other.transform.GetChild(0).GetComponent<ParticleSystem>().startSize > 0.2f)
        {
            _soundManager.PlayLavaHit();
            if (playerHealth < 0.34)
            {
                playerHealth -= 0.33f;
                LavaDeath();
            }
            else
            {
                StartCoroutine(FireAttackBoss());
            }
        }
    }

    /// <summary>
    /// Starts the same death sequence as LavaDeath, with the restart button hidden only when lives
    /// are exactly 0. The (0, 8) velocity set here is replaced later in the method by playerVel
    /// with zero horizontal speed, and PlayerDeath sets gravity back to 1 straight away.
    /// </summary>
    void AngelDeath()
    { 
        if (PlayerPrefs.GetInt("Lives") == 0)
        {
            restartButton.enabled = false;
        }
        rigidbody2D.gravityScale = 0;
        rigidbody2D.velocity = new Vector2(0f, 8f);
        StartCoroutine(PlayerDeath());
        playerVel.x = 0;
        alive = false;
        player.layer = 11;
        spriteRenderer.sortingLayerName = "FallOut";
        rigidbody2D.velocity = playerVel;
        StartCoroutine(Timer());
    }

    IEnumerator DragonTimer()
    {
        yield return new WaitForSeconds(2f);
        canTeleport = true;
    }

    /// <summary>
    /// After 3.5 s it shows the death screen. Outside the boss level it also plays the failure
    /// sound once and starts the screen's tween, then spends a life unless lives are already 0 or
    /// infinite lives is set to 1.
    /// </summary>
    IEnumerator PlayerDeath()
    {
        rigidbody2D.gravityScale = 1;
        yield return new WaitForSeconds(3.5f);
        deathScreen.SetActive(true);
        if (Application.loadedLevelName != "Boss1")
        {
            if (playLevelFailed == true)
            {
                _soundManager.PlayLevelFailed();
                playLevelFailed = false;
            }
            deathScreen.gameObject.transform.FindChild("Foreground").GetComponent<dfTweenVector3>().Play();
        }
        if (PlayerPrefs.GetInt("Lives") >= 1 && PlayerPrefs.GetInt("InfiniteLives") != 1)
        {
            PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
        }

    }
    /// <summary>
    /// Tints the struck object red for half a second. The null checks cover a collision argument
    /// that has become null while waiting.
    /// </summary>
    IEnumerator ChangeColour(Collision2D what)
    {
        if (what != null)
        {
            what.gameObject.GetComponent <SpriteRenderer>().color = new Color(255, 0, 0, 255);
            yield return new WaitForSeconds(0.5f);
            if (what != null)
            {
                what.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 255);
            }
        }
   
    }

    /// <summary>
    /// Squashes the player to a third of its height for one second while alive is false, which
    /// blocks input and surface bounces. Health only drops while takeDamage is true, and recovery
    /// sets it again, so a slam costs health at most once per squash. Clearing slamInEffect at the
    /// end stops the same slam from hitting again.
    /// </summary>
    IEnumerator MinusHealth(Collision2D otherCollider)
    {
        groundY = 0;
        GetComponent<CircleCollider2D>().sharedMaterial = null;
        if (takeDamage == true)
        {
            playerHealth -= 0.33f;
            takeDamage = false;
        }
        alive = false;
        transform.localScale = new Vector2(1, 0.33f);
        yield return new WaitForSeconds(1f);
        alive = true;
        rigidbody2D.AddForce(Vector3.up * 15, ForceMode2D.Force);
        GetComponent<CircleCollider2D>().sharedMaterial = playerPhysicMat;
        transform.localScale = new Vector2(1, 1);
        takeDamage = true;
        otherCollider.gameObject.GetComponent<PlayerDetect>().slamInEffect = false;
    }

    /// <summary>
    /// Costs a third of health, knocks the player back and flashes the player red for half a
    /// second.
    /// </summary>
    IEnumerator FireAttackBoss()
    {
        playerHealth -= 0.33f;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 255);
        MoveDirection();
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 255);
    }

    /// <summary>
    /// Sends the player back against its direction of travel. Horizontal speed above 1 gives (−6,
    /// −7), below 1 gives (6, 7), and exactly 1 leaves the velocity as it is.
    /// </summary>
    void MoveDirection()
    {
        if (rigidbody2D.velocity.x > 1)
        {
            rigidbody2D.velocity = new Vector2(-6, -7);
        }
        else if (rigidbody2D.velocity.x < 1)
        {
            rigidbody2D.velocity = new Vector2(6, 7);
        }
    }

    IEnumerator GameComplete()
    {
        yield return new WaitForSeconds(1f);
        endScreen.SetActive(true);
    }

    /// <summary>
    /// Does the same as the fall-out branch in Update and also turns off the collider, so the dead
    /// player rises through the level.
    /// </summary>
    void AngelAnim()
    {
        playerAnimator.SetBool("angelLive", true);
        playerAnimator.SetBool("burnDeath", false);
        player.rigidbody2D.gravityScale = 0;
        playerVel.y = 3;
        playerVel.x = 0;
        rigidbody2D.velocity = playerVel;
        collider2D.enabled = false;
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.gameObject.name == "steam")
        {
            Debug.Log("Player hit with PE");
        }
        Debug.Log(other.name);
    }

    /// <summary>
    /// Keyboard arrows copy the touch controls and use the same cooldown timer, so a touch and a
    /// key in the same step still give only one impulse. Left wins when both arrows are held.
    /// </summary>
    void DebugControls()
    {
        if (alive)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                stopForceLeft 	= false;
                stopForceRight = false;
                if (timer >= 10 && playerPos.x > -9.49)
                {
                    rigidbody2D.AddForce(Vector3.left * speed, ForceMode2D.Impulse);
                    timer = 0;
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                stopForceLeft 	= false;
                stopForceRight = false;
                if (timer >= 10 && playerPos.x < 9.49)
                {
                    rigidbody2D.AddForce(Vector3.right * speed, ForceMode2D.Impulse);
                    timer = 0;
                }
            }

            // Letting go of either arrow starts braking in the direction of motion, the same way
            // as a finger lifting in ControlPlayer.
            if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
            {
                if (playerVel.x > 0)
                {
                    stopForceRight = true;
                }
                else
                {
                    stopForceLeft = true;
                }
                if (playerVel.x == 0)
                {
                    stopForceLeft = false;
                    stopForceRight = false;
                }
            }
        }
    }
}
