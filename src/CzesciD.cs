/*
 * Shows one random sprite tinted with Master.PartDymKol and despawns after 1.1 to 2.2 s; on
 * despawn it spawns PartDrewno_ and plays a sound.
 */
using UnityEngine;

public class CzesciD : MonoBehaviour {

	public tk2dSprite[] Sprity;

	void OnEnable () {
		Losuj ();
		PathologicalGames.PoolManager.Pools ["P"].Despawn (transform, Random.Range (1.1f, 2.2f));
	}
	
	void Losuj () {
		foreach (tk2dSprite s in Sprity) {
			s.gameObject.SetActive (false);
		}
		
		// Integer Random.Range excludes the upper bound, so r is a valid index as long as Sprity
		// holds at least one sprite.
		int r = Random.Range (0, Sprity.Length);
		
		Sprity [r].color = Master.instance.PartDymKol;
		Sprity [r].gameObject.SetActive (true);
	}
	
	void OnDespawned () {
		Master.instance.PartSize = 15;
		PathologicalGames.PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDrewno_, transform.position, Quaternion.identity);
		AudioManager.instance.Audio1FromString ("Brr", Random.Range (0.89F, 1.22F), 1F);
	}
}
