// Plays Unity's part for one small level until the time runs out.
using System;
using UnityEngine;

new Run().play();

class Run : Level {
	public void play () {
		begin();
		// Touches are never cleared per frame, so frame 1's touch holds until frame 200 replaces
		// it.
		for (int frame = 1; !timer.outOfTime; frame++) {
			if (frame == 1 || frame == 200)   // steer right, later jump
				Input.touches = new[] { new Touch { position = new Vector2(frame == 1 ? 300 : 600, 0) } };
			if (frame == 50)
				enter(star, player);
			if (frame == 100)
				enter(powerUp, player);
			if (frame == 150)
				enter(enemyTrigger, enemy);
			if (frame == 250) {
				// Engine.Frame clears Input.down after each frame, so the key counts for this
				// frame only.
				Input.down.Add(KeyCode.A);
				Input.acceleration = new Vector3(1, 0, 0);
			}
			if (frame == 300)
				hit(box);
			if (frame == 350)
				hit(enemy);
			Engine.Frame();
			// At 0.02 s a frame, 50 frames are one simulated second.
			if (frame % 50 == 0)
				Console.WriteLine(label("iGUI_Time") + "  score " + score.score);
		}
		Console.WriteLine($"health {label("iGUI_Health")}  game over {menu.isGameOver}  speed {body.velocity.x}  facing right {control.facingRight}"
			+ $"  shell {control.inShell}  action button {pad.actionButtonOn}  stars gone {GameObject.Find("Star") == null && GameObject.Find("PowerUp") == null}"
			+ $"  box gone {GameObject.Find("Box") == null}  enemy walks {enemy.GetComponent<Rigidbody2D>().velocity.x != 0}");
	}
}
