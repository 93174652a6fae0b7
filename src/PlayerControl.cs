/*
 * Moves a 2D player character. Update reads ground contact, the shell toggle key and jump input,
 * and only queues a jump in the jump field. FixedUpdate then applies horizontal force from the
 * touch controller, or from device tilt while in the shell, flips the sprite, applies the queued
 * jump, and halves fast sliding when there is no input. While in the shell, collisions hurt
 * enemies or destroy boxes, spawning effects.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	[HideInInspector] public bool facingRight = true;
	[HideInInspector] public bool jump = false;
	public float moveForce = 365f;
	public float maxSpeed = 5f;
	public float jumpForce = 1000f;
	public AudioClip[] jumpClips;
	public AudioClip[] taunts;
	public float tauntProbability = 50f;
	public float tauntDelay = 1f;
	public bool inShell = false;
	public GameObject boxBlow;
	public GameObject explosion;
	private bool mobileControls = true;
	
	private int tauntIndex;
	private Transform groundCheck;
	private bool grounded = false;
	private Animator anim;
	private TouchController controller;
	private LevelMenuManager menu;
	
	
	void Awake()
	{
		groundCheck = transform.Find("groundCheck");
		anim = GetComponent<Animator>();
		// Both lookups need an object tagged LevelManager; with mobileControls true, the touch
		// controller gives the horizontal input.
		controller = GameObject.FindGameObjectWithTag("LevelManager").GetComponentInChildren<TouchController>();
		menu = GameObject.FindGameObjectWithTag("LevelManager").GetComponentInChildren<LevelMenuManager>();
		
	}
	
	
	void Update()
	{

		// This is computed every frame. It is true when the line to the
		// groundCheck child touches the Ground layer.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));

		if (Input.GetKeyDown(KeyCode.A))
		{
			hideInShell ();
		}


		if (grounded)
		{
			anim.SetBool("Jump", false);		

			// Only sets the flag, and no jump is queued while in the shell; the force is added in
			// FixedUpdate.
			if (Input.GetButtonDown("Jump") || controller.getJumpTrigger())
			{
				if (!inShell)
					jump = true;
			}
			
		}
		else
		{
			anim.SetBool("Jump", true);
		}
		
	}
	
	
	void FixedUpdate () 
	{		
		float h = 0;
	
		if (mobileControls)
		{
			h = controller.getMoveTrigger();
		}
		else
		{
			h = Input.GetAxis ("Horizontal");
		}
		anim.SetFloat("Speed", Mathf.Abs(h));
		
		if (!inShell)
		{
			move (h);
		}
		else
		{
			// Tilt replaces h after the Speed animator value was already set from the normal
			// input.
			h = Input.acceleration.x;
			move (h);
		}

		if (h > 0 && !facingRight)
			Flip();
		else if (h < 0 && facingRight)
			Flip();
		
		if (jump)
		{		
			anim.SetBool("Jump", true);
			
			// Jump force is added only when vertical speed is near zero; the flag is cleared
			// either way.
			if (Mathf.Abs(rigidbody2D.velocity.y) <= 0.5f)
			{
				rigidbody2D.AddForce(new Vector2(0f, jumpForce));
			}
			
			jump = false;
		}
		
		if (h == 0)
		{

			// With no input, x speed above 4 is halved each physics step: 10 becomes 5, then 2.5,
			// and halving then stops.
			if (rigidbody2D.velocity.x > 4 || rigidbody2D.velocity.x < -4)
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x / 2, rigidbody2D.velocity.y);
			}
				
		}
		
	}
	
	void move (float h)
	{
		
		// Example: with h 1, x speed 5 and maxSpeed 5, no force is added; pushing against the
		// motion gives a negative product, so force is added.
		if (h*rigidbody2D.velocity.x < maxSpeed)
		{
			rigidbody2D.AddForce (Vector2.right * h * moveForce);
		}
		
		

		if(Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
		{
			// In the shell the cap doubles, so with maxSpeed 5 the speed is clamped to 10.
			if (!inShell)
				rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			else
				rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed * 2, rigidbody2D.velocity.y);
		}
		
	}
	
	void Flip ()
	{
		// After game over, facing no longer changes.
		if (!menu.isGameOver) {
				// Switch the way the player is labelled as facing.
				facingRight = !facingRight;
			
				// Multiply the player's x local scale by -1.
				Vector3 theScale = transform.localScale;
				theScale.x *= -1;
				transform.localScale = theScale;
		}
	}
	


	void OnCollisionEnter2D (Collision2D col) {
		if (inShell)
		{
			checkCollisions (col);
			
		}
	}
	
	void checkCollisions (Collision2D col) {
		

		if (col.gameObject.tag == "Enemy")
		{
			// Enemy-tagged objects need an Enemy component; they are hurt, while boxes are
			// destroyed.
			col.gameObject.GetComponent<Enemy>().Hurt ();
			Instantiate (boxBlow, col.transform.position, col.transform.rotation);
			Instantiate (explosion, col.transform.position, col.transform.rotation);
		}
		else if (col.gameObject.tag == "Box")
		{
			Instantiate (boxBlow, col.transform.position, col.transform.rotation);
			Instantiate (explosion, col.transform.position, col.transform.rotation);
			Destroy (col.gameObject);
		}
	}

	/// <summary>
	/// Toggles the shell state and the Shell animator flag; Update calls it on the A key.
	/// </summary>
	public void hideInShell ()
	{
		if (inShell == false) {
			inShell = true;
			anim.SetBool ("Shell", true);
		} else {
			inShell = false;
			anim.SetBool ("Shell", false);
		}
	}

	
	
}
