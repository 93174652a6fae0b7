using UnityEngine;

public class Enemy : MonoBehaviour {
	public float moveSpeed = 2f;
	public int HP = 2;
	/// <summary>
	/// The enemy stands still until this is set.
	/// </summary>
	[HideInInspector] public bool enableMovement = false;

	void FixedUpdate () {
		if (enableMovement)
			rigidbody2D.velocity = new Vector2(moveSpeed, rigidbody2D.velocity.y);
	}

	public void Hurt () {
		// With the default HP 2, the second Hurt destroys the enemy.
		HP--;
		if (HP <= 0)
			Destroy(gameObject);
	}
}
