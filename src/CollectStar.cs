/*
 * A pickup that, on first trigger contact with a Player-tagged collider, marks itself collected,
 * flings itself away, adds value to the score, applies any set power-up flags, plays its sound and
 * is destroyed three seconds later. For rocket pickups, Awake finds the Gun-tagged object so Start
 * can hide it until collection.
 */
using UnityEngine;
using System.Collections;

public class CollectStar : MonoBehaviour {
	public bool isPowerUP;
	public bool oneUP;
	public bool isMagnet;
	public bool isTime;
	public bool jetpack;
	public bool rocket;

	[HideInInspector]
	public bool collected = false;
	public int value = 100;

	private GameObject bazooka;

	void Awake () {
		if(rocket == true)
			bazooka = GameObject.FindGameObjectWithTag("Gun");
	}

	// Use this for initialization
	void Start () {
		// Bazooka is only looked up for rocket pickups, so otherwise it stays null.
		if(rocket == true) {
			bazooka.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(!collected && other.tag == "Player"){
			collect(other);
		}
	}

	void OnTriggerStay2D(Collider2D other){
		if(!collected && other.tag == "Player"){
			collect(other);
		}
	}

	void collect(Collider2D other){
		collected = true;
		// Turning off kinematic lets the force below move the body.
		transform.rigidbody2D.isKinematic = false;
		transform.rigidbody2D.AddForce(new Vector2(-1000,1000)); //make julia fling it up
		
		ScoreManager scoreManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<ScoreManager>();
		scoreManager.addScore(value);
		
		if(isPowerUP){
			applyPowerUPs(other);
		}
		
		
		StartCoroutine(WaitForDestroy());
		audio.Play();
	}
	
	void applyPowerUPs(Collider2D other) {
		
		if (isMagnet){
			magnet m  = GameObject.FindGameObjectWithTag("Magnet").GetComponent<magnet>();
			m.active  = true;
		}
		
		if (oneUP){
			PlayerHealth health = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
			health.health++;
			health.UpdateHealthBar();
		}
		
		if (isTime){
			LevelTimer timer  = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelTimer>();
			timer.addTime(60);
		}

		if (jetpack){
		}

		if (rocket){
			//enable the bazooka object on the hand
			bazooka.SetActive(true);
			TouchController tc = GameObject.FindGameObjectWithTag("Gamepad").GetComponent<TouchController>();
			tc.setActionButtonOnIf(true);
		}
	}
	
	IEnumerator WaitForDestroy(){
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
}
