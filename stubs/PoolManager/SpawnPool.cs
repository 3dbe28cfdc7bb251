// Stand-in for PoolManager's SpawnPool (PathologicalGames): a component that spawns copies of prefabs
// under its own transform and keeps despawned ones inactive to use again. Spawned and despawned
// objects get the messages OnSpawned and OnDespawned (with the pool). A spawned audio source or
// particle system plays, and goes back to the pool once it has stopped playing or is no longer alive.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";

		class Item
		{
			public Transform inst, prefab;
			public bool spawned;
			public int life;		// counts the spawns, so a timer set in one life leaves the next alone
			public Component watch;	// the audio source or particle system whose end despawns it
		}
		class Timer { public Item item; public int life; public float due; public Transform inst; }

		readonly List<Item> items = new List<Item>();
		readonly List<Timer> timers = new List<Timer>();
		// a new instance wakes inside Instantiate, before Spawn takes it in: a delayed despawn it
		// asks for then (OnEnable) waits here for its item
		readonly List<Timer> early = new List<Timer>();
		int creating;

		void Awake()
		{
			if (poolName == "") poolName = name;
			PoolManager.Pools.Add(this);
		}

		void OnDestroy() { PoolManager.Pools.Remove(this); }

		void Update()
		{
			items.RemoveAll(i => i.inst == null);
			foreach (Timer t in timers.ToArray())
			{
				if (Time.time < t.due) continue;
				timers.Remove(t);
				if (t.item.spawned && t.item.life == t.life && t.item.inst != null) Despawn(t.item.inst);
			}
			foreach (Item i in items.ToArray())
			{
				if (!i.spawned || i.watch == null) continue;
				ParticleSystem ps = i.watch as ParticleSystem;
				bool over = ps != null ? !ps.IsAlive(true) : !((AudioSource)i.watch).isPlaying;
				if (over) Despawn(i.inst);
			}
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Item item = items.Find(i => !i.spawned && (object)i.prefab == prefab && i.inst != null && !i.inst.gameObject.activeSelf);
			if (item == null)
			{
				creating++;
				GameObject go = (GameObject)Instantiate(prefab.gameObject, pos, rot);
				creating--;
				item = new Item { inst = go.transform, prefab = prefab };
				items.Add(item);
			}
			Transform t = item.inst;
			t.parent = transform;
			t.position = pos;
			t.rotation = rot;
			item.spawned = true;
			item.life++;
			item.watch = null;
			foreach (Timer e in early.FindAll(e => (object)e.inst == t)) { early.Remove(e); e.item = item; e.life = item.life; timers.Add(e); }
			t.gameObject.SetActive(true);
			t.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return t;
		}

		public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
		{
			Transform t = Spawn(prefab.transform, pos, rot);
			ParticleSystem ps = t.GetComponent<ParticleSystem>();
			ps.Play();
			Watch(t, ps);
			return ps;
		}

		public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
		{
			Transform t = Spawn(prefab.transform, pos, rot);
			AudioSource src = t.GetComponent<AudioSource>();
			src.Play();
			Watch(t, src);
			return src;
		}

		void Watch(Transform t, Component c)
		{
			Item item = Find(t);
			if (item != null && item.spawned) item.watch = c;
		}

		Item Find(Transform t) { return items.Find(i => (object)i.inst == t); }

		public void Despawn(Transform instance)
		{
			Item item = Find(instance);
			if (item == null || !item.spawned || instance == null)
			{
				Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " is not a spawned instance of this pool.");
				return;
			}
			// still active while OnDespawned runs, so a spawn made there can't pick this instance
			item.spawned = false;
			item.watch = null;
			instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
		}

		public void Despawn(Transform instance, float seconds)
		{
			Item item = Find(instance);
			if (item == null && creating > 0) { early.Add(new Timer { inst = instance, due = Time.time + seconds }); return; }
			if (item == null || !item.spawned) { Despawn(instance); return; }
			timers.Add(new Timer { item = item, life = item.life, due = Time.time + seconds });
		}

		public void DespawnAll()
		{
			foreach (Item i in items.ToArray())
				if (i.spawned && i.inst != null) Despawn(i.inst);
		}
	}
}
