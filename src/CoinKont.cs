/*
 * A group of coins. Odejmij takes one off when the dragon picks one up itself; taking the last
 * one counts a perfect jump.
 */
using UnityEngine;

public class CoinKont : MonoBehaviour {

	public int IleMonet;

	void OnEnable ()
	{
		IleMonet = GetComponentsInChildren<CoinSet>().Length;
	}

	public void Odejmij ()
	{
		IleMonet--;
		if (IleMonet == 0)
		{
			Master.instance.IlePrefectJump++;
		}
	}
}
