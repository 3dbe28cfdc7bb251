/*
 * Passes a click on its object on to Buy of the ItemStore set in ItemStoreSkr.
 */
using UnityEngine;

public class btnBuy : MonoBehaviour {

	public ItemStore ItemStoreSkr;

	void OnClick ()
	{
		ItemStoreSkr.Buy();
	}
}
