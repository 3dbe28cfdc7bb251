/*
 * Follows TrigerDragon's layer and tag routing, but instead of destroying targets it drops Cpack
 * pickups and yellow particles where they stand. Fences give Cpack0 with no particle. Trees and
 * any layer-14 object give Cpack1 with size-50 particles, and houses or K targets give Cpack2 with
 * size-100 particles. Layers 28 and 16 are handled whether or not Rozwalacz is set, and touched
 * objects stay active.
 */
using UnityEngine;

public class TrigerGold : MonoBehaviour {
			
	public Transform Cpack0;
	public Transform Cpack1;
	public Transform Cpack2;
	Transform PartikleDrewn;
	public bool Rozwalacz;
	
	void Start () {
		// These Resources loads replace whatever the inspector assigned to the three Cpack fields.
		Cpack0 = Resources.Load("Prefab/Cpack0", typeof(Transform)) as Transform;
		Cpack1 = Resources.Load("Prefab/Cpack1", typeof(Transform)) as Transform;
		Cpack2 = Resources.Load("Prefab/Cpack2", typeof(Transform)) as Transform;
		PartikleDrewn = ObiektyManager.instance.PartDrewno_;
		
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == 23)
		{
			if (other.gameObject.tag == "Plot")
			{
				
				PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack0,other.transform.position,Quaternion.identity);
			
			}
			
			else if (other.gameObject.tag == "Tree")
			{
				PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack1,other.transform.position,Quaternion.identity);
				// Colour and size go into Master before PartDSmal is spawned so they are current
				// at spawn time.
				Master.instance.PartKol = Color.yellow;
				Master.instance.PartSize = 50;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
			}
			
			else if (other.gameObject.tag == "Domek")
			{
				PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack2,other.transform.position,Quaternion.identity);
				Master.instance.PartKol = Color.yellow;
				Master.instance.PartSize = 100;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
			}
		}
		
		else if (other.gameObject.layer == 28)
		{
			
			if (other.gameObject.tag == "K")
			{
				PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack2,other.transform.position,Quaternion.identity);
				Master.instance.PartKol = Color.yellow;
				Master.instance.PartSize = 100;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
			}
		}
		else if (other.gameObject.layer == 16)
		{
			
			if (other.gameObject.tag == "Domek")
				{
				PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack2,other.transform.position,Quaternion.identity);
				Master.instance.PartKol = Color.yellow;
				Master.instance.PartSize = 100;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
			}
		}
		
		else if (other.gameObject.layer == 14)
		{
			PathologicalGames.PoolManager.Pools["P"].Spawn(Cpack1,other.transform.position,Quaternion.identity);
			Master.instance.PartKol = Color.yellow;
			Master.instance.PartSize = 50;
			PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
		}
	}
}
