/*
 * Collectible that, when touched by an object on layer 10 or 12, hides itself and spawns a snow
 * particle effect from pool P.
 */
using UnityEngine;
using PathologicalGames;

public class Punkty : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject.layer == 12 || other.gameObject.layer == 10){
			
			gameObject.SetActive(false);
			PoolManager.Pools["P"].Spawn(Master.instance.PartikleSnow, transform.position, Quaternion.identity);

			
		}
		
		
	}
}
