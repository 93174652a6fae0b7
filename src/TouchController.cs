using UnityEngine;

public class TouchController : MonoBehaviour {
	public bool actionButtonOn = false;

	// The left quarter of the screen steers left, the next quarter right; the right half jumps.
	public float getMoveTrigger () {
		foreach (Touch touch in Input.touches) {
			if (touch.position.x < Screen.width / 2)
				return touch.position.x < Screen.width / 4 ? -1 : 1;
		}
		return 0;
	}

	public bool getJumpTrigger () {
		foreach (Touch touch in Input.touches) {
			if (touch.position.x >= Screen.width / 2)
				return true;
		}
		return false;
	}

	public void setActionButtonOnIf (bool on) {
		actionButtonOn = on;
	}
}
