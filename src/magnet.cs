using UnityEngine;

public class magnet : MonoBehaviour {
	public bool active = false;

	// Draws a star in the trigger to the player, whose own trigger collects it.
	void OnTriggerStay2D (Collider2D other) {
		if (active && other.GetComponent<CollectStar>() != null)
			other.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
	}
}
