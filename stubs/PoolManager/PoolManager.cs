// Stand-in for PoolManager (PathologicalGames): the registry of spawn pools by name, PoolManager.Pools.
// A SpawnPool adds itself when it wakes and leaves when it is destroyed; a delegate added for a
// name runs each time a pool of that name is created.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		public delegate void OnCreatedDelegate(SpawnPool pool);

		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
		readonly Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

		public SpawnPool this[string poolName]
		{
			get
			{
				SpawnPool p;
				if (pools.TryGetValue(poolName, out p) && p != null) return p;
				throw new KeyNotFoundException("A pool with the name '" + poolName + "' is not in PoolManager.Pools.");
			}
		}

		public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
		{
			OnCreatedDelegate d;
			onCreated.TryGetValue(poolName, out d);
			onCreated[poolName] = d + createdDelegate;
		}

		// Destroys the pool's object (at the end of the frame, with the instances under it); the
		// name is free at once.
		public void Destroy(string poolName)
		{
			SpawnPool p;
			if (!pools.TryGetValue(poolName, out p)) { Debug.LogWarning("PoolManager: no pool named '" + poolName + "' to destroy."); return; }
			pools.Remove(poolName);
			if (p != null) Object.Destroy(p.gameObject);
		}

		internal void Add(SpawnPool pool)
		{
			SpawnPool old;
			if (pools.TryGetValue(pool.poolName, out old) && old != null && (object)old != pool)
				Debug.LogWarning("PoolManager: the pool '" + pool.poolName + "' is replaced by a new one.");
			pools[pool.poolName] = pool;
			OnCreatedDelegate d;
			if (onCreated.TryGetValue(pool.poolName, out d) && d != null) d(pool);
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool p;
			if (pools.TryGetValue(pool.poolName, out p) && (object)p == pool) pools.Remove(pool.poolName);
		}
	}
}
