/*
 * Logs a line each time a pooled instance carrying this component is spawned or despawned, naming
 * the instance and the pool that handled it.
 */
using System;

using UnityEngine;

using PathologicalGames;

/// <summary>
/// This example demonstrates use of the OnSpawned and OnDespawned methods for poolified prefabs. You can use 
/// these methods to perform initialization for instances on aspawn or instantiate.
/// </summary>
public class OnSpawnedExample : MonoBehaviour
{

	/// <summary>
	/// The OnSpawned method will be called after spawning for a prefab instance.
	/// </summary>
	/// <param name="pool">The pool the instance belongs to.</param>
	private void OnSpawned(SpawnPool pool)
	{
		// Runs on every spawn, including each reuse of an instance that was despawned earlier, so
		// per-spawn setup belongs here rather than in Start, which Unity runs only once per
		// object.
		Debug.Log(String.Format("OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.", name, pool.poolName));
	}

	/// <summary>
	/// The OnDespawned method will be called after despawning for a prefab instance.
	/// </summary>
	/// <param name="pool">The pool the instance belongs to.</param>
	private void OnDespawned(SpawnPool pool)
	{
		Debug.Log(String.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.", name, pool.poolName));
	}
}
