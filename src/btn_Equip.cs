/*
 * Passes a click on its object on to Equip of the ItemStore set in ItemStoreSkr.
 */
using UnityEngine;

public class btn_Equip : MonoBehaviour {

	public ItemStore ItemStoreSkr;

	void OnClick ()
	{
		ItemStoreSkr.Equip();
	}
}
