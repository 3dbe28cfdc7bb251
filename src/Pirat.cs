/*
 * An enemy used with the "P" pool. When spawned it adds its transform and Animator to the lists on
 * LudkaSkr. Touching layer 11, 22, 24 or 19 calls Zabij, which removes it from those lists, gives
 * coins and 10 score, spawns a coin, plays hit and death sounds, throws a pooled RycerzDeth body
 * and deactivates this object.
 */
using UnityEngine;
using PathologicalGames;
using System;
using System.Collections.Generic;

public class Pirat : MonoBehaviour {

	public Animator Anim;
	public int IleMamKasy = 1;
	public Ludka LudkaSkr;
	private Vector3 wektor;
	private Vector3 PozZabijaka;
	// Use this for initialization
	void OnSpawned () {
		gameObject.SetActive(true);
		// When Ludki is empty, both lists are replaced together, so Ludki and LudkiAnim start out
		// the same length.
		if (LudkaSkr.Ludki.Count == 0) {
			LudkaSkr.Ludki = new List<Transform>();
			LudkaSkr.LudkiAnim = new List<Animator>();
		}
		
		LudkaSkr.Ludki.Add(transform);
		LudkaSkr.LudkiAnim.Add(Anim);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.layer == 11) {
			// Only a layer 11 hit sets wektor: the unit direction from Kulka's WagonLista[2]
			// toward the hitter. Other layers reuse the last value, which is zero until the first
			// such hit.
			PozZabijaka = other.gameObject.transform.position;
			wektor = PozZabijaka - ((Kulka.instance.WagonLista[2]).gameObject.transform.position);
			wektor = wektor.normalized;
			this.Zabij();
		} else if (other.gameObject.layer == 22) {
			this.Zabij();
		}
		if (other.gameObject.layer == 24) {
			this.Zabij();
		} else if (other.gameObject.layer == 19) {
			this.Zabij();
		}
	}
	public void Zabij(){
		LudkaSkr.LudkiAnim.Remove(Anim);
		LudkaSkr.Ludki.Remove(transform);
		Master.instance.PodajMonety = IleMamKasy;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CoinPhysics, transform.position, Quaternion.identity);
		Master.instance.Score(10, transform.position);
		// Death volume is 300 divided by OdlegloscOdP's result, capped at 1. A result of 600 gives
		// 0.5; any result up to 300 gives 1.
		float volumen = 300 / ObiektyManager.instance.OdlegloscOdP(transform.position);
		volumen = volumen > 1 ? 1 : volumen;
		AudioManager.instance.Audio2S(AudioKontener.instance.Udezenia[UnityEngine.Random.Range (0, 4)], UnityEngine.Random.Range (0.78f, 1.23f), 1);
		AudioManager.instance.Audio1FromString(AudioKontener.instance.Deth[UnityEngine.Random.Range (0, 4)], UnityEngine.Random.Range (0.89f, 1.22f), volumen);
		Transform pObj = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.RycerzDeth, transform.position, transform.rotation);
		pObj.rigidbody2D.angularVelocity = 0;
		// X is weighted 1.5 times before the 400 multiplier. For example, wektor (1, 0) gives
		// velocity (600, 0), and (0, 1) gives (0, 400).
		pObj.rigidbody2D.velocity = new Vector2(wektor.x*1.5f, wektor.y)*400;
		Master.instance.ZliczanieKombo(transform.position);
		
		gameObject.SetActive(false);
	}
}
