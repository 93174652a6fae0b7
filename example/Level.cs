using UnityEngine;
using iGUI;

// One small level, as a scene joins it; each object is tagged with its name.
public class Level {
	public GameObject manager, player, magnetArea, gun, groundCheck, star, powerUp, box, enemy, enemyTrigger;
	public LevelTimer timer;
	public LevelMenuManager menu;
	public ScoreManager score;
	public TouchController pad;
	public PlayerControl control;
	public PlayerHealth health;
	public Rigidbody2D body;

	public Level () {
		// Engine.Reset clears the shared object list, waiting coroutines and touches, so Find
		// never returns objects of an earlier level; Input.down, Input.acceleration and Time.time
		// are not reset.
		Engine.Reset();
		manager = make("LevelManager");
		score = manager.AddComponent<ScoreManager>();
		timer = manager.AddComponent<LevelTimer>();
		// Ten seconds; the timer tests assert this starting value.
		timer.TimerInSecs = 10;
		menu = manager.AddComponent<LevelMenuManager>();
		pad = make("Gamepad", 0, 0, manager).AddComponent<TouchController>();
		// The labels must exist before begin(), since the health and timer code find them by name.
		make("iGUI_Time").AddComponent<iGUILabel>();
		make("iGUI_Health").AddComponent<iGUILabel>();

		player = make("Player");
		body = player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		player.AddComponent<Collider2D>();
		health = player.AddComponent<PlayerHealth>();
		control = player.AddComponent<PlayerControl>();
		control.boxBlow = make("boxBlow");
		control.explosion = make("explosion");
		groundCheck = make("groundCheck", 0, 0, player);
		magnetArea = make("Magnet", 0, 1, player);
		magnetArea.AddComponent<magnet>();
		gun = make("Gun", 0, 1, player);
		GameObject ground = make("Ground", 0, 0);
		ground.transform.localScale = new Vector3(100, 1, 1);
		// The stub's NameToLayer appends unknown names, so the first call gives "Ground" a new
		// layer.
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.AddComponent<Collider2D>();

		star = makeStar("Star", 3).gameObject;
		CollectStar power = makeStar("PowerUp", 6);
		power.isPowerUP = power.isTime = power.rocket = true;
		powerUp = power.gameObject;
		box = make("Box", 8);
		enemy = make("Enemy", 12);
		enemy.AddComponent<Enemy>();
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Collider2D>();
		enemyTrigger = make("EnemyTrigger", 10);
		enemyTrigger.AddComponent<EnableEnemyMotion>();
	}

	// Awake to every object, then Start; and where objects meet, the messages Unity sends.
	public void begin () {
		Engine.Send("Awake");
		Engine.Send("Start");
	}

	/// <summary>
	/// Passes the other object's Collider2D, so that object needs one.
	/// </summary>
	public static void enter (GameObject trigger, GameObject other) => trigger.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
	/// <summary>
	/// Collisions always go to the player.
	/// </summary>
	public void hit (GameObject other) => player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });

	public static string label (string name) => GameObject.Find(name).GetComponent<iGUILabel>().label.text;

	static GameObject make (string name, float x = 0, float y = 1, GameObject parent = null) {
		// The tag equals the name, so FindGameObjectWithTag("LevelManager") finds the manager. The
		// default y 1 stands one unit above the ground at y 0.
		GameObject g = new GameObject(name) { tag = name, transform = { position = new Vector3(x, y, 0) } };
		if (parent != null)
			g.transform.SetParent(parent.transform);
		return g;
	}

	static CollectStar makeStar (string name, float x) {
		GameObject g = make(name, x);
		// Kinematic, so the stub's AddForce leaves it still while isKinematic stays true.
		g.AddComponent<Rigidbody2D>().isKinematic = true;
		g.AddComponent<Collider2D>();
		g.AddComponent<AudioSource>();
		return g.AddComponent<CollectStar>();
	}
}
