/*
 * Counts the level's time limit down each frame while the game is not over, shows it on a GUI
 * label as minutes and seconds, and kills the tagged player once it falls below zero. addTime
 * raises both the remaining and the starting time, so getTimeElapsed is unaffected by bonuses.
 */
using UnityEngine;
using iGUI;

public class LevelTimer : MonoBehaviour 
{
	iGUILabel timerText; 
	public float TimerInSecs = 180f;
	PlayerHealth playerHealth;
	float origTime;
	LevelMenuManager menu;


	public bool outOfTime;
	// Use this for initialization
	void Start () 
	{
		timerText = GameObject.Find ("iGUI_Time").GetComponent<iGUILabel> ();
		origTime = TimerInSecs;
		menu = gameObject.GetComponent<LevelMenuManager>();
	}
	
	public void setPlayer ()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		playerHealth = player.GetComponent<PlayerHealth>();
	}
	// Update is called once per frame
	void Update () 
	{
		if (!outOfTime)
		{
			if (!menu.isGameOver)
			{
				TimerInSecs -= Time.deltaTime;
				timerText.label.text = formatTimeInMins (TimerInSecs);
			}
			
			// Once outOfTime is set, Update skips both blocks, so die is called only once.
			if (TimerInSecs < 0 && !menu.isGameOver)
			{
				setPlayer();
				outOfTime = true;
				timerText.label.text = "Out of Time!";
				playerHealth.die();
				
			}
		}
	}
	
	public float getTimeElapsed()
	{
		// Example: 180 s at start, 30 s added, 100 s left gives 110 s.
		return origTime - TimerInSecs;
	}
	
	string formatTimeInMins(float timer)
	{
		string format = "0";
		// Example: 125 seconds gives 2 minutes with format 0 and 5 seconds, so the label reads
		// 2:05.
		if (Mathf.Floor (timer / 60f) > 9)
			format = "00";
		
		string minutes = Mathf.Floor (timer / 60f).ToString (format);
		string seconds = Mathf.Floor (timer % 60f).ToString ("00");
		
		return minutes + ":" + seconds; 
	}
	
	void showWarningMessage ()
	{
		outOfTime = true;
	}
	
	public void addTime (int time) {
		TimerInSecs += time;
		origTime += time;
	}
	
}
