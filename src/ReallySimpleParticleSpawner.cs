/*
 * Spawns the particle prefab from a named pool at this object's position and rotation every
 * spawnInterval seconds, for as long as the object stays active.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;




/// <summary>
/// Shows how easy it is to start spawning.
/// </summary>
public class ReallySimpleParticleSpawner : MonoBehaviour
{
	public string poolName;
	public ParticleSystem prefab;
	public float spawnInterval = 1f;

	// Use this for initialization
	void Start ()
	{
		// Plus kick off the auto spawning.
		StartCoroutine( ParticleSpawner() );
	}
	

	IEnumerator ParticleSpawner()
	{
		// The pool is looked up by name on every pass, so poolName must name a pool registered in
		// PoolManager for the whole run.
		while (true)
		{
			// get the pool object using a registry. 
			// could also use whatever script calls SpawnPool.CreatePool
			PoolManager.Pools[poolName].Spawn 
				(this.prefab, this.transform.position, this.transform.rotation);		

			// Wait    
			yield return new WaitForSeconds(this.spawnInterval);
		}
	}
}
