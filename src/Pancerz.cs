/*
 * The dragon's armour. PancKont holds the armour holders of the tail segments (Kulka adds them);
 * KtoryPancerz shows on each holder the armour of that upgrade level (child level - 1) and hides
 * the others, so level 0 shows none.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pancerz : MonoBehaviour {

	public static Pancerz instance;
	public List<Transform> PancKont = new List<Transform>();

	void Awake ()
	{
		instance = this;
	}

	public void KtoryPancerz (int Poziom)
	{
		foreach (Transform Kont in PancKont)
		{
			for (int i = 0; i < Kont.childCount; i++)
			{
				Kont.GetChild(i).gameObject.SetActive(i == Poziom - 1);
			}
		}
	}
}
