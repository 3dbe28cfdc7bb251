/*
 * Spawns a pooled copy of an audio source at this object's position every spawnInterval seconds,
 * each with a random pitch, using the SpawnPool component on the same GameObject.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Really simple audio spawning example.
/// </summary>
public class ReallySimpleAudioSpawner : MonoBehaviour
{
	public AudioSource prefab;
	public float spawnInterval = 2f;
	
	private SpawnPool pool;


	// Use this for initialization
	void Start ()
	{
		// pool item comp has it
		this.pool = GetComponent<SpawnPool>();
		this.StartCoroutine(this.Spawner());
	}


	private IEnumerator Spawner()
	{
		while (true)
		{
			AudioSource inst = this.pool.Spawn(this.prefab, this.transform.position, this.transform.rotation);
			// The pitch is set after every spawn, so a reused instance never keeps the pitch from
			// its previous use.
			inst.pitch = Random.Range(0.7f, 1.4f);
			yield return new WaitForSeconds(this.spawnInterval);
		}
	}
}
