using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public int score = 0;

	public void addScore (int points) {
		// No bounds: negative points lower the score.
		score += points;
	}
}
