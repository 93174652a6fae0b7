using UnityEngine;
using Xunit;

// One class: the stand-ins' static state allows one test at a time, each on a new level;
// the star is a second rocket.
public class LevelTests : Level {
	/// <summary>
	/// The star is made a rocket so that collecting it flings it. begin() runs here because each
	/// test needs Awake and Start on a fresh level.
	/// </summary>
	public LevelTests () { get<CollectStar>(star).rocket = true; begin(); }

	void frames (int count) { for (int i = 0; i < count; i++) Engine.Frame(); }
	void touch (float x) => Input.touches = new[] { new Touch { position = new Vector2(x, 0) } };
	T get<T> (GameObject g) where T : Component => g.GetComponent<T>();

	[Fact]
	public void StarIsCollectedOnceByThePlayerFlungAndDestroyedThreeSecondsLater () {
		// Only the player scores; an enemy entering the star adds nothing.
		enter(star, enemy);
		Assert.Equal(0, score.score);
		enter(star, player);
		// Staying after entering must not score again, so the total is still 100.
		star.SendMessage("OnTriggerStay2D", get<Collider2D>(player));
		Assert.Equal((100, new Vector2(-20, 20), true), (score.score, get<Rigidbody2D>(star).velocity, get<AudioSource>(star).isPlaying));
		// 150 frames of 0.02 s make the 3 seconds before the star is removed.
		frames(150);
		Assert.Null(GameObject.Find("Star"));
	}

	[Fact]
	public void PowerUpsAddTimeArmDrawStarsAndAddHealth () {
		CollectStar collect = get<CollectStar>(star);
		collect.isPowerUP = collect.isMagnet = collect.oneUP = true;
		Assert.False(gun.activeSelf);
		enter(powerUp, player);
		enter(star, player);
		magnetArea.SendMessage("OnTriggerStay2D", get<Collider2D>(powerUp));
		// Health "4" is the starting 3 plus the oneUP. The magnet pulls the power-up onto the
		// player's position.
		Assert.Equal((70f, true, true, "4", player.transform.position),
			(timer.TimerInSecs, gun.activeSelf, pad.actionButtonOn, label("iGUI_Health"), powerUp.transform.position));
	}

	[Fact]
	public void PowerUpFlagsDoNothingWithoutIsPowerUp () {
		get<CollectStar>(powerUp).isPowerUP = false;
		enter(powerUp, player);
		Assert.Equal((10f, false, false), (timer.TimerInSecs, gun.activeSelf, pad.actionButtonOn));
	}

	[Fact]
	public void EnemyWalksOnceAnEnemyEntersTheTrigger () {
		enter(enemyTrigger, player);
		frames(1);
		Assert.Equal(0, get<Rigidbody2D>(enemy).velocity.x);
		enter(enemyTrigger, enemy);
		frames(1);
		Assert.Equal(2, get<Rigidbody2D>(enemy).velocity.x);
	}

	[Theory]
	[InlineData(605.5f, "10:05")]
	[InlineData(65.5f, "1:05")]
	public void TimerShowsMinutesAndSeconds (float seconds, string shown) {
		timer.TimerInSecs = seconds;
		frames(1);
		Assert.Equal(shown, label("iGUI_Time"));
	}

	[Fact]
	public void TimerPausesAtGameOverKillsThePlayerOnceAndCountsAddedTime () {
		menu.isGameOver = true;
		frames(1);
		Assert.Equal(10, timer.TimerInSecs);
		menu.isGameOver = false;
		// 0.01 minus one 0.02 s frame runs the time out within that frame.
		timer.TimerInSecs = 0.01f;
		frames(1);
		Assert.Equal(("Out of Time!", 0, true), (label("iGUI_Time"), health.health, menu.isGameOver));
		health.health = 3;
		menu.isGameOver = false;
		// Time already ran out, so the player is not killed a second time.
		frames(1);
		Assert.Equal(3, health.health);
		timer.addTime(30);
		timer.TimerInSecs = 15;
		// 10 starting seconds plus 30 added, minus the 15 left, gives 25.
		Assert.Equal(25, timer.getTimeElapsed());
	}

	[Fact]
	public void SteeringPushesUpToMaxSpeedFlipsAndJumpsButNotAtGameOver () {
		touch(300);
		frames(1);
		Assert.Equal((5f, 1f), (body.velocity.x, get<Animator>(player).values["Speed"]));
		touch(100);
		frames(1);
		Assert.False(control.facingRight);
		touch(600);
		frames(1);
		Assert.Equal(20, body.velocity.y);
		menu.isGameOver = true;
		touch(300);
		frames(1);
		Assert.False(control.facingRight);
	}

	[Fact]
	public void JumpNeedsGroundNoShellAndNearZeroVerticalSpeed () {
		touch(600);
		// The ground box spans y -0.5 to 0.5, so at y 0.8 the ground check no longer meets it and
		// there is no jump.
		groundCheck.transform.position = new Vector3(0, 0.8f, 0);
		frames(1);
		Assert.Equal(0, body.velocity.y);
		groundCheck.transform.position = new Vector3();
		body.velocity = new Vector2(0, 0.6f);
		frames(1);
		Assert.Equal(0.6f, body.velocity.y);
		control.hideInShell();
		body.velocity = new Vector2();
		frames(1);
		Assert.Equal(0, body.velocity.y);
	}

	[Fact]
	public void OnlyTheShellRollsToTwiceMaxSpeedBreaksBoxesHurtsEnemiesThenSlowsByHalvesToFour () {
		hit(box);
		hit(enemy);
		Assert.NotNull(GameObject.Find("Box"));
		Input.down.Add(KeyCode.A);
		Input.acceleration = new Vector3(1, 0, 0);
		frames(2);
		// 10 is twice the walking maximum of 5.
		Assert.Equal((true, 10f), (get<Animator>(player).values["Shell"], body.velocity.x));
		hit(box);
		hit(enemy);
		// The explosion appears at the box's x of 8.
		Assert.Equal((null, 8f, 1), (GameObject.Find("Box"), GameObject.Find("explosion(Clone)").transform.position.x, get<Enemy>(enemy).HP));
		Input.acceleration = new Vector3();
		frames(1);
		Assert.Equal(5, body.velocity.x);
		frames(2);
		Assert.Equal(2.5f, body.velocity.x);
	}
}
