/*
 * The dragon's face: Mina is the expression shown; ZmienTwarz shows that one of Twarze and hides
 * the others.
 */
using UnityEngine;

public class Miny : MonoBehaviour {

	public GameObject[] Twarze;
	public int Mina;

	public void ZmienTwarz (int KtoraMina)
	{
		Mina = KtoraMina;
		for (int i = 0; i < Twarze.Length; i++)
		{
			Twarze[i].SetActive(i == KtoraMina);
		}
	}
}
