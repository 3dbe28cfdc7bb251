/*
 * The remove-ads button: asks Android to buy remove_ads. Kupione shows it as bought (greyed,
 * no longer buying).
 */
using UnityEngine;

public class btnRemovAdds : MonoBehaviour {

	public static btnRemovAdds instance;
	public bool Kupiony;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		if (DataCR.instance.RemoveAdds)
			Kupione();
	}

	void OnClick ()
	{
		if (!Kupiony)
			Android.instance.BtnInApp(4);
	}

	public void Kupione ()
	{
		Kupiony = true;
		GetComponent<UISprite>().color = Color.grey;
	}
}
