using UnityEngine;
using iGUI;

public class PlayerHealth : MonoBehaviour {
	public int health = 3;

	public void UpdateHealthBar () {
		// Shows the bare number, e.g. "3".
		GameObject.Find("iGUI_Health").GetComponent<iGUILabel>().label.text = "" + health;
	}

	public void die () {
		health = 0;
		UpdateHealthBar();
		// Needs the manager tagged "LevelManager".
		GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelMenuManager>().isGameOver = true;
	}
}
