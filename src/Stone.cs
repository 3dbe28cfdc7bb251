/*
 * Pooled thrown piece that despawns itself for one of three reasons. Its random lifetime of
 * MinCzas to MaxCzas seconds may run out. Its speed may fall below 5, checked every 0.5 s. Or
 * TrigSkr may report more than IleUdezen hits. On despawn, if it is still visible, ZabijF spawns
 * brown stone or wood debris, chosen by Kamien.
 */
using UnityEngine;
using System.Collections;

public class Stone : MonoBehaviour {
	public int Naliczanie;
	public TrigerDragon TrigSkr;
	public float MaxCzas = 9;
	public float MinCzas = 6;
	public int IleUdezen = 1;
	public bool Kamien = true;

	void OnEnable(){
		Naliczanie = 0;
		PathologicalGames.PoolManager.Pools["P"].Despawn(transform,Random.Range(MinCzas,MaxCzas));  
		TrigSkr.HitEvent += new TrigerDragon.Hit(BylHit); 
		StartCoroutine (MojUpdate());
	}
	
	IEnumerator MojUpdate(){
		while(true){
			yield return new WaitForSeconds (0.5f);
			MyUpdate();
				}
	}

	void OnDisable(){
		TrigSkr.HitEvent -= new TrigerDragon.Hit(BylHit); 
	}

	void MyUpdate(){
		// The check runs every 0.5 s, so a piece can be despawned at its first check if it is
		// already almost still by then.
		if(rigidbody2D.velocity.magnitude < 5){
			PathologicalGames.PoolManager.Pools["P"].Despawn(transform); 
			}
	}

	void BylHit(bool b){
		Naliczanie ++;
		// With IleUdezen 1, the first hit only counts and the second despawns the piece.
		if(Naliczanie > IleUdezen)
			{
				PathologicalGames.PoolManager.Pools["P"].Despawn(transform);
			}
	}

	void OnDespawned(){
				// Debris is spawned only for pieces the camera can still see.
				if (gameObject.renderer.isVisible) {
						ZabijF ();
				}
		}

		public void ZabijF(){
		if(Kamien){
			Master.instance.PartKol = Master.instance.Brazowy;
			Master.instance.PartSize = 15;
				}else{
					Master.instance.PartKol = Master.instance.Brazowy;
			Master.instance.PartSize = 15;
		}

		if(Kamien){	
		PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_,transform.position,Quaternion.identity);
				}else{
					PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDrewno_,transform.position,Quaternion.identity);
		}
		}
}
