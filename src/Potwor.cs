/*
 * Removes this monster when a collider on layer 10 or 12 enters its trigger. It hides the object,
 * spawns puff and blood particles where it stood and plays a death sound at a random pitch.
 */
using UnityEngine;
using PathologicalGames;


public class Potwor : MonoBehaviour {


	void Start () {
	

	}


		void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.layer == 10 || other.gameObject.layer == 12) {
			
			this.gameObject.SetActive(false);
			
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Partikle_puff,this.transform.position,Quaternion.identity);	
			
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Partikle_blood,this.transform.position,Quaternion.identity);	
			
			AudioManager.instance.Audio2FromString(AudioKontener.instance.PotworGinie,Random.Range(0.89f,1.23f),1.0f);

		}		
		
		
	}
}
