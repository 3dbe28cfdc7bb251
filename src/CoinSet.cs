/*
 * Handles a placed coin: its animation runs only while visible, and when an object on layer 26
 * enters it, the coin hides itself, spawns a flying coin from pool "P" and plays a sound whose
 * pitch climbs with each pickup.
 */
using UnityEngine;

public class CoinSet : MonoBehaviour {
	
	public tk2dSpriteAnimator Anim;
	public CoinKont CoinKontSkr;
	public int Rodzaj;
	
	void OnBecameVisible () {
		// Starting at a random time keeps neighbouring coins out of step with each other.
		Anim.PlayFrom(Random.Range(0.00001f,0.5f));
	}

	void OnBecameInvisible () {
		Anim.Stop();
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == 26){
			// Pitch rises by 0.1 per pickup and drops back to 0.7 once it has reached 1.2 or more.
			if (Master.instance.PiczCoin < 1.2f){
				Master.instance.PiczCoin += 0.1f;
			} else {
				Master.instance.PiczCoin = 0.7f;
			}

			if(Rodzaj == 0) {
				
				if (CoinKontSkr !=null && other.gameObject.layer == 26 && !Master.instance.MamMagnez) {
					CoinKontSkr.Odejmij();
				}
				
				gameObject.SetActive(false);
				Master.instance.RodzajZebr = Rodzaj;
				
				// Set before Spawn because the spawned object can read it in OnEnable, as
				// CoinPhysics does.
				Master.instance.PodajMonety = 1;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CoinLataO, transform.position, Quaternion.identity);

				if(!Master.instance.MamMagnez) {
					AudioManager.instance.Audio1FromString(AudioKontener.instance.CoinBlum, Master.instance.PiczCoin,1);
				} else {
					AudioManager.instance.Audio2FromString("struna2", Master.instance.PiczCoin, 1);
				}
			} else if(Rodzaj == 1) {
				
				gameObject.SetActive(false);
				Master.instance.RodzajZebr = Rodzaj;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CoinLataO, transform.position, Quaternion.identity);
				AudioManager.instance.Audio1FromString("WhipFast", Master.instance.PiczCoin, 1);
			}
		}		
	}
}
