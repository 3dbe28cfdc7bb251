/*
 * Fires pooled projectiles leftward whenever Kulka.instance is to the left of it and less than 800
 * units away. A polling loop checks every 1.6 seconds. wAtakuE holds wAtaku true for about 2.5
 * seconds, or 1.5 once Master.Dystans passes 500, so shots cannot overlap.
 */
using UnityEngine;
using System.Collections;

public class Armata : MonoBehaviour {

	public Transform Wyrzutnia;
	public Transform Pocisk;
	public bool wAtaku;

	public Animator Anim;

	// Use this for initialization
	void Awake () {


		// Loaded once per instance; Atak spawns copies of it from pool P.
		Pocisk = Resources.Load ("Prefab/PociskArm", typeof(Transform)) as Transform;

	
	}

	/// <summary>
	/// A re-enabled cannon restarts with wAtaku false and a fresh polling loop.
	/// </summary>
	void OnEnable () {
		wAtaku = false;
		StartCoroutine (CoJakisCzas ());
	}
	
	IEnumerator CoJakisCzas () {

		while (true) {

			yield return new WaitForSeconds(0.1f);
			
			if (Kulka.instance!=null) {
				if (Kulka.instance.trans.position.x<transform.position.x && !wAtaku) {
					if ((transform.position.x-Kulka.instance.trans.position.x)<800) {
						StartCoroutine(wAtakuE ());
					}
				}
			}
			
			yield return new WaitForSeconds (1.5f);
		}
	}

	IEnumerator wAtakuE () {
		wAtaku = true;
		Atak ();
		// Jitter of -0.03 to 0.04 seconds; for example, 0.02 gives a 2.52 second cooldown, or 1.52
		// past distance 500.
		float RAnd=Random.Range(-0.03f,0.04f);
		float Przewrwa=2.5f+RAnd;

		if(Master.instance.Dystans>500)
		{
			Przewrwa = 1.5f +RAnd;
		}

		yield return new WaitForSeconds(Przewrwa);

		wAtaku = false;

	}

	void Atak () {
		
		if (Anim != null) {
			Anim.Play("Dzialo_Bum",0,0);
		}

		AudioManager.instance.Audio1FromString ("Armata", Random.Range(0.79f, 1.22f), 1.0f);

		Transform Obiekt = PathologicalGames.PoolManager.Pools ["P"].Spawn (Pocisk, Wyrzutnia.position, Wyrzutnia.rotation);
		// Pooled projectiles are reused, so velocity and spin are zeroed before the leftward 700
		// impulse.
		Obiekt.rigidbody2D.velocity = Vector2.zero;
		Obiekt.rigidbody2D.angularVelocity = 0;
		Obiekt.rigidbody2D.AddRelativeForce (new Vector2 (-700, 0), ForceMode2D.Impulse);


		Master.instance.PartKol = Color.yellow;
		Master.instance.PartSize = 40;
		
		PathologicalGames.PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDSmal, Wyrzutnia.position, Quaternion.identity);
	}
}
