/*
 * Turns on movement for any Enemy-tagged collider entering this trigger.
 */
using UnityEngine;

public class EnableEnemyMotion : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "Enemy"){
			Enemy enemy = col.gameObject.GetComponent<Enemy>();
			enemy.enableMovement = true;
		}
	}
}
