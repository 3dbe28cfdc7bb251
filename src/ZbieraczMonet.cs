/*
 * The dragon's coin collector: the trigger on layer 26 that CoinSet answers to. Powieksz (the
 * magnet) widens it to a radius for some seconds, with Master.MamMagnez on meanwhile.
 */
using UnityEngine;
using System.Collections;

public class ZbieraczMonet : MonoBehaviour {

	public static ZbieraczMonet instance;
	public CircleCollider2D Kolider;
	float PromienStart;

	void Awake ()
	{
		instance = this;
		Kolider = GetComponent<CircleCollider2D>();
		PromienStart = Kolider.radius;
	}

	public void Powieksz (float Promien, float Czas)
	{
		StopAllCoroutines();
		StartCoroutine(PowiekszE(Promien, Czas));
	}

	IEnumerator PowiekszE (float Promien, float Czas)
	{
		Master.instance.MamMagnez = true;
		Kolider.radius = Promien;
		yield return new WaitForSeconds(Czas);
		Kolider.radius = PromienStart;
		Master.instance.MamMagnez = false;
	}
}
