/*
 * When hit by layer 22, plays its sound at raised pitch, sets Master's particle colour to Kolor
 * and size to 15, spawns stone particles and despawns itself.
 */
using UnityEngine;
using PathologicalGames;

public class Rozw : MonoBehaviour {

	public string Dzwiek;
	public Color Kolor;

	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject.layer == 22){

			AudioManager.instance.Audio1FromString(Dzwiek, Random.Range(1.29f, 1.52f), 1);
			
			Master.instance.PartKol = Kolor;
			Master.instance.PartSize = 15;
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_, transform.position, Quaternion.identity);
			
			PoolManager.Pools["P"].Despawn(transform);
		}
	}
}
