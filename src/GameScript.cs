/*
 * Counts enemy hits: each onEnemyHit call adds one to the public total.
 */
using UnityEngine;

public class GameScript : MonoBehaviour {
	public int enemyHits;

	public void onEnemyHit(){
		enemyHits++;
	}
}
