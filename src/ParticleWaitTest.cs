/*
 * Repeatedly spawns a pooled particle system to contrast three lifetimes: one instance waited on
 * until it has fully finished, one despawned after a fixed delay, and one left running. Start
 * looks up the named pool once and caches the prefab's position and rotation. It then loops
 * forever, waiting between phases, so the pool must already be registered in PoolManager when
 * Start runs.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;


/// <summary>
/// This example is for waiting for particle systems to stop emitting before despawning.
/// </summary>
public class ParticleWaitTest : MonoBehaviour
{
	public string particlesPoolName;
	public float spawnInterval = 0.25f;
	public ParticleSystem particleSystemPrefab;


	IEnumerator Start()
	{
		SpawnPool particlesPool = PoolManager.Pools[this.particlesPoolName];
		ParticleSystem prefab = this.particleSystemPrefab;
		// Every spawn reuses the prefab asset's own transform, so instances appear where the
		// prefab was authored, not at this object.
		Vector3 prefabXform = this.particleSystemPrefab.transform.position;
		Quaternion prefabRot = this.particleSystemPrefab.transform.rotation;

		// Loop spawning
		while (true)
		{
			// Wait a bit before spawning another copy of the prefab
			yield return new WaitForSeconds(this.spawnInterval);


			// This example has a particle system that lives long (3 secs) and emits over time. 

			// Here we will spawn the emitter and wait until it is no longer alive. This mean the particle system
			// has stopped emitting and all particles have disapeared. The below example tries to despawn before
			// the particles disappear.
			ParticleSystem emitter = particlesPool.Spawn(prefab, prefabXform, prefabRot);
			// IsAlive(true) also checks child systems. Polling only every 3 seconds means this
			// loop can run up to 3 seconds past the real end of the effect.
			while (emitter.IsAlive(true))
			{
				// wait until all particles have diappeared.
				yield return new WaitForSeconds(3.000f);		// (particle lifetime)
			}


			// Here we will wait a bit and then despawn. The particles will despawn long before the particles
			// disappear because half the lifetime of the particle has passed. You may get noticable popping if
			// you do this.
			ParticleSystem inst = particlesPool.Spawn(prefab, prefabXform, prefabRot);
			// A delayed Despawn returns the instance to the pool after 2 seconds, whether or not
			// its particles are still visible.
			particlesPool.Despawn(inst.transform, 2.0f);

			// Wait to spawn the next one so we can see both despawn behaviors.
			yield return new WaitForSeconds(2.0f);

			// This one stays alive and is not despawned.
			particlesPool.Spawn(prefab, prefabXform, prefabRot);
		}
	}
}
