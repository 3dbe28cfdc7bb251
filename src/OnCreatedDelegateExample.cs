/*
 * In Awake, registers RunMe with PoolManager as the on-created callback for the pool named Audio,
 * so creating that pool logs its name to the console.
 */
using UnityEngine;
using PathologicalGames; // <- NEEDED to use spawn pools


public class OnCreatedDelegateExample : MonoBehaviour {

	void Awake() {
		// Register the delegate
		PoolManager.Pools.AddOnCreatedDelegate(
            "Audio",											// poolName
            new SpawnPoolsDict.OnCreatedDelegate(RunMe));		// delegate
		// NOTE: When registering the delegate you are already in the signature for the delegate
		// thus you they are NOT needed.  The line above registers the 'RunMe' method below.
	}

	// THIS is the method that will get called every time a new pool form of
	// the above is created.
	// NOTE: The signature HAS to match that of the OnCreatedDelegate.
	public void RunMe(SpawnPool pool) {
		// pool is the newly created pool, so this prints "Audio".
		Debug.Log("Delegate ran for pool " + pool.poolName);
	}

}
