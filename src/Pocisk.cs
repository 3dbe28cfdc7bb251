/*
 * A pooled projectile that moves along its local X axis at Speed. On layer 14 it calls Zabij on a
 * Car (tag Car) or otherwise on a Wrog, then despawns at once. On layer 23 it deactivates a Plot
 * or a Domek and spawns particles and a sound; a Domek also spawns a Bomba and shakes the camera.
 */
using UnityEngine;
using PathologicalGames;

public class Pocisk : MonoBehaviour {
	public Transform trans;
	public float Speed;
	private Transform Partikle1;

	// Use this for initialization
	void Start () {
	trans = transform;
	}
	void OnEnable () {
		// The despawn is scheduled on every enable, so each reuse from the pool gets a fresh
		// 0.4-second life.
		PoolManager.Pools["P"].Despawn(transform, 0.4f);
	}
	void FixedUpdate () {
		Vector3 forward = trans.TransformDirection(new Vector3(1, 0, 0));
		// Velocity is rewritten every physics step from the current rotation, so the projectile
		// keeps flying along its local +X.
		rigidbody2D.velocity = new Vector2(forward.x, forward.y)*Speed;
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.layer == 14) {
			if(other.gameObject.tag == "Car"){
				other.gameObject.GetComponent<Car>().Zabij();
			PoolManager.Pools["P"].Despawn(transform);

			} else {
				other.gameObject.GetComponent<Wrog>().Zabij();
				PoolManager.Pools["P"].Despawn(transform);
				}
		}
		if (other.gameObject.layer == 23) {
			if(other.gameObject.tag == "Plot"){
				other.gameObject.SetActive(false);
				// Partikle1 is loaded from Resources once and cached; Bomba is loaded again on
				// every Domek hit.
				if (Partikle1 == null) {
					Partikle1 = Resources.Load("Prefab/Partikle1", typeof(Transform)) as Transform;
				}
				PoolManager.Pools["P"].Spawn(Partikle1, other.gameObject.transform.position, Quaternion.identity);
				AudioManager.instance.Audio1FromString("ExploSmal", UnityEngine.Random.Range (0.89f, 1.22f), 1);
			} else if(other.gameObject.tag == "Domek"){
				other.gameObject.SetActive(false);
				PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2, transform.position, Quaternion.identity);
				Transform Bombkaa = Resources.Load("Prefab/Bomba", typeof(Transform)) as Transform;
				PoolManager.Pools["P"].Spawn(Bombkaa, transform.position, Quaternion.identity);
				Camera_T.instance.Shake(1.5f, 10.5f);
				AudioManager.instance.Audio3FromString("explo2", UnityEngine.Random.Range (0.89f, 1.22f), 1);
			}
		}
	}
}
