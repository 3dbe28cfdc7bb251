/*
 * Clears the trail each time the pool spawns this object.
 */
using UnityEngine;
using MeltaRa.Effects.Trails;

public class TrailReset : MonoBehaviour 
{
	public Trail Trailsss;
	
	void OnSpawned()
	{
		Trailsss.ClearSystem(true);
	}
}
