/*
 * The coin doubler button: asks Android to buy coin_dubler. Kupione shows it as bought (greyed,
 * no longer buying).
 */
using UnityEngine;

public class btnCoinDubbler : MonoBehaviour {

	public static btnCoinDubbler instance;
	public bool Kupiony;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		if (DataCR.instance.CoinDubler)
			Kupione();
	}

	void OnClick ()
	{
		if (!Kupiony)
			Android.instance.BtnInApp(0);
	}

	public void Kupione ()
	{
		Kupiony = true;
		GetComponent<UISprite>().color = Color.grey;
	}
}
