using UnityEngine;

public class LevelMenuManager : MonoBehaviour {
	/// <summary>
	/// Set by PlayerHealth.die; while it is true, the timer pauses and steering is ignored.
	/// </summary>
	public bool isGameOver = false;
}
