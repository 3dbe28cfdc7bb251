/*
 * An on-screen banner with two lines ("LEVEL 3"; "BOSS" / "FIGHT"), shown for CzasPokazu seconds
 * and then hidden. The boss banner is shown in red.
 */
using UnityEngine;
using System.Collections;

public class TabliceInfo : MonoBehaviour {

	public GameObject Tablica;
	public UILabel Napis1;
	public UILabel Napis2;
	public float CzasPokazu = 3f;

	public void StworzTablice (string Tekst1, string Tekst2, bool Boss)
	{
		StopAllCoroutines();
		Napis1.text = Tekst1;
		Napis2.text = Tekst2;
		Napis1.color = Boss ? Color.red : Color.white;
		Napis2.color = Napis1.color;
		StartCoroutine(Pokaz());
	}

	IEnumerator Pokaz ()
	{
		Tablica.SetActive(true);
		yield return new WaitForSeconds(CzasPokazu);
		Tablica.SetActive(false);
	}
}
