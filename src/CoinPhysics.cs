/*
 * Launches a pooled coin upward, then after 0.4 s turns it into a trigger that homes in on Target,
 * and once it is close it credits its value, despawns to pool "P" and plays a sound.
 */
using UnityEngine;
using System.Collections;

public class CoinPhysics : MonoBehaviour {

	public bool Przyciagaj;
	public Transform Target;
	public Transform trans;

	public int KasaDoPRzekaz;

	void OnEnable () {
		trans = transform;
		
		Przyciagaj = false;
		// Clears motion left over from the previous pooled use before the fixed launch velocity is
		// applied.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity = 0;
		collider2D.isTrigger = false;

		Target = Master.instance.Player;

		rigidbody2D.velocity = new Vector2(200,300);
		
		// The int is copied when the coin is enabled, so whoever spawns the coin must set
		// PodajMonety before calling Spawn.
		KasaDoPRzekaz = Master.instance.PodajMonety;

		StartCoroutine(Poczekaj());
	}

	IEnumerator Poczekaj() {
		yield return new WaitForSeconds(0.4f);

		Przyciagaj = true;
		collider2D.isTrigger = true;
	}

	void FixedUpdate() {
		if(Target != null && Przyciagaj) {
			Vector3 v = Target.position - trans.position;
			v = v.normalized;
			// Blends toward a speed of 1600 along the direction to Target; with a 0.02 s fixed
			// step the blend factor is 15 × 0.02 = 0.3.
			rigidbody2D.velocity = Vector2.Lerp(rigidbody2D.velocity, new Vector2(v.x, v.y) * 1600, 15 * Time.deltaTime);

			Vector3 war = Target.position - trans.position;
			float magnitude = war.magnitude;

			if(magnitude < 35) {				
				PlayerManager.instance.CoinCollected += KasaDoPRzekaz;
				PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
				AudioManager.instance.Audio2FromString(AudioKontener.instance.CoinBlum, 1,1);
			}
		}
	}

}
