/*
 * A pooled projectile that despawns 3 seconds after each activation. Hitting layer 16 or 8
 * replaces it with a Mina and a distance-scaled pop. Hitting layer 24 or 22 replaces it with an
 * Expl, a sound and a small camera shake.
 */
using UnityEngine;
using PathologicalGames;

public class PociskKula : MonoBehaviour {

		public Transform Mina;
		public Transform Explo;

	// Use this for initialization
	void Start () {
		// Both prefabs are loaded in Start, which runs once per instance, not on each respawn from
		// the pool.
		this.Mina = Resources.Load("Prefab/Mina", typeof(Transform)) as Transform;
		Explo = Resources.Load("Prefab/Expl", typeof(Transform)) as Transform;
	}
	void OnEnable () {
		PoolManager.Pools["P"].Despawn(transform, 3f);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.layer == 16 || other.gameObject.layer == 8) {
			// Volume is 100 divided by OdlegloscOdP's result, capped at 1. A result of 200 gives
			// 0.5.
			float volumen = 100 / ObiektyManager.instance.OdlegloscOdP (transform.position);
			volumen = volumen > 1 ? 1 : volumen;
			AudioManager.instance.Audio2FromString ("pop", UnityEngine.Random.Range (0.97f, 1.14f), volumen);
			PoolManager.Pools ["P"].Despawn (transform);
			PoolManager.Pools ["P"].Spawn (this.Mina, transform.position, Quaternion.identity);
		}

		if (other.gameObject.layer == 24 || other.gameObject.layer == 22) {
			PoolManager.Pools["P"].Despawn(transform);
			PoolManager.Pools["P"].Spawn(Explo, transform.position, Quaternion.identity);
			AudioManager.instance.Audio3FromString("Exp3", UnityEngine.Random.Range (0.97f, 1.14f), 1);
			Camera_T.instance.Shake(.5f, 5.5f);
		}

	}
}
