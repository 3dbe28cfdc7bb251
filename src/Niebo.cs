/*
 * A cloud layer: keeps spawning clouds from its pool PoolName at its marker KoniecChmur while
 * the marker is within a screen ahead of the camera, moving the marker on by Odstep, and records
 * them in Zespamowane; clouds left a screen behind go back to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class Niebo : MonoBehaviour {

	public string PoolName;
	public Transform KoniecChmur;
	public Vector3 StartPoz;
	public List<Transform> Zespamowane = new List<Transform>();
	public Transform[] Chmury;
	public float Odstep = 400f;

	void Awake ()
	{
		StartPoz = KoniecChmur.localPosition;
	}

	void Update ()
	{
		Camera Kamera = Master.instance.Kamera2d;
		float Przod = Kamera.ViewportToWorldPoint(new Vector3(2f, 0.5f, 0)).x;
		float Tyl = Kamera.ViewportToWorldPoint(new Vector3(-1f, 0.5f, 0)).x;

		while (KoniecChmur.position.x < Przod)
		{
			Transform Chmura = PoolManager.Pools[PoolName].Spawn(Chmury[Random.Range(0, Chmury.Length)], KoniecChmur.position, Quaternion.identity);
			Zespamowane.Add(Chmura);
			KoniecChmur.localPosition += new Vector3(Odstep, 0, 0);
		}

		while (Zespamowane.Count > 0 && Zespamowane[0].position.x < Tyl)
		{
			PoolManager.Pools[PoolName].Despawn(Zespamowane[0]);
			Zespamowane.RemoveAt(0);
		}
	}
}
