/*
 * Plays a random sound from Dzwieki on collision, with volume 300 divided by OdlegloscOdP and
 * capped at 1, then ignores further hits for PoczTime seconds.
 */
using UnityEngine;
using System.Collections;

public class CollisionSound : MonoBehaviour {

	bool Poczekaj;
	public string[] Dzwieki;
	public Transform trans;
	public float PoczTime = 0.1f;
	
	void OnEnable () {
		trans = transform;
		// Reset here because disabling the object stops the coroutine before it can clear the
		// flag.
		Poczekaj = false;
	}
	
	void OnCollisionEnter2D (Collision2D other) {
		if(!Poczekaj) {
			if(gameObject.activeSelf) {
				StartCoroutine(Poczkaj());
			}
		}
	}

	IEnumerator Poczkaj () {
		float Volumeee = 300/ObiektyManager.instance.OdlegloscOdP(trans.position);
		Volumeee = Volumeee>1 ? 1: Volumeee;
		AudioManager.instance.Audio1FromString(Dzwieki[Random.Range(0,Dzwieki.Length)], Random.Range(0.79f,1.22f), Volumeee);
		Poczekaj = true;

		yield return new WaitForSeconds(PoczTime);
				
		Poczekaj = false;
	}
}
