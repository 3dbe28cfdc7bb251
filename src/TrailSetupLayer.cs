/*
 * On Awake, puts the trail renderer on sorting layer Layer with order id, defaulting to Plan2 and
 * 10.
 */
using UnityEngine;
using MeltaRa.Effects.Trails;

public class TrailSetupLayer : MonoBehaviour 
{
	
	
	public Trail TrailSkr;
	public string Layer = "Plan2";
	public int id = 10;
	
	void Awake()
	{
		TrailSkr.renderer.sortingOrder = id;
		TrailSkr.renderer.sortingLayerName = Layer;
	}
	
	void Update()
	{
	}
}
