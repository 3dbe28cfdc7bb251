/*
 * Reacts when the dragon's trigger touches scenery by destroying it and producing the hit
 * feedback. OnTriggerEnter2D routes on the other object's layer and then on its tag. Layer 23
 * fences, trees and houses are always handled, while layers 28 and 16 are handled only when
 * Rozwalacz is set. Each branch deactivates the target, writes Master's shared particle colour and
 * size just before spawning effects from pool "P", and plays a sound. Depending on the target it
 * may also shake the camera, add score, count the destruction and raise HitEvent.
 */
using UnityEngine;

public class TrigerDragon : MonoBehaviour {
			
	Transform PartikleDrewn;
	public bool Rozwalacz;
	public delegate void Hit (bool h);
	/// <summary>
	/// Subscribers hear about smashed houses and layer-28 K targets; every raise here passes true,
	/// and fences and trees never raise it.
	/// </summary>
	public event Hit HitEvent;

	void Start () {
		
		// Cached once from ObiektyManager, whose instance must already be set when this Start
		// runs.
		PartikleDrewn = ObiektyManager.instance.PartDrewno_;
		
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == 23)
		{
			if (other.gameObject.tag == "Plot")
			{
				other.gameObject.SetActive(false);
				// PartKol and PartSize are written before the Spawn call so they are the values
				// current when the wood particle is spawned.
				Master.instance.PartKol = Master.instance.Brazowy;
				Master.instance.PartSize = 10;
				PathologicalGames.PoolManager.Pools["P"].Spawn(PartikleDrewn,other.gameObject.transform.position,Quaternion.identity);
				// The int overload of Random.Range excludes its max, so only Destruct[0] or
				// Destruct[1] is ever played.
				AudioManager.instance.Audio2FromString(AudioKontener.instance.Destruct[Random.Range(0,2)],Random.Range(0.89f,1.22f),1f);
			}
			
			else if (other.gameObject.tag == "Tree")
			{
				other.gameObject.SetActive(false);
				AudioManager.instance.Audio1FromString("Brr",Random.Range(0.89f,1.22f),1f);
				Transform drzewko = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.ChoinkaP,other.transform.position,Quaternion.identity);
				// The trunk flies with the dragon: a dragon velocity of (200, -50) gives (220,
				// 250).
				drzewko.rigidbody2D.velocity = new Vector2(Kulka.instance.rigidbody2D.velocity.x*1.1f,Kulka.instance.rigidbody2D.velocity.y+300);
				drzewko.rigidbody2D.angularVelocity = Random.Range(-300,300);
			}
			
			else if (other.gameObject.tag == "Domek")
			{
				
				// Houses broken while RodzajSmoka is 3 are tallied separately in Master.
				if (Kulka.instance != null && Kulka.instance.RodzajSmoka == 3)
				{
					Master.instance.IleDomRozLatajacym ++;
				}
				
				other.gameObject.SetActive(false);
				
			
				if(ExtRandom<bool>.Chance((uint)5,(uint)95))
					{
					Master.instance.SlowMotion(0.25f,0.1f,0.01f,0.25f);
				}
				
				Master.instance.PartDymKol = Color.white;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2,other.transform.position,Quaternion.identity);
				Camera_T.instance.Shake(0.5f,5.5f);
				AudioManager.instance.Audio3FromString("explo1",Random.Range(0.89f,1.22f),1f);
				Master.instance.Score(1,other.transform.position);
				Transform Cdomek1 = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek,other.transform.position,Quaternion.identity);
				// Two debris pieces: one carried along at 1.5 times the dragon's velocity, one
				// thrown with x from 200 to 499 and y of 300.
				Cdomek1.rigidbody2D.velocity = Kulka.instance.rigidbody2D.velocity*1.5f;
				Cdomek1.rigidbody2D.angularVelocity = Random.Range(-300,300);
				Transform Cdomek = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek,other.transform.position,Quaternion.identity);
				Cdomek.rigidbody2D.velocity = new Vector2(Random.Range(200,500),300);
				Cdomek.rigidbody2D.angularVelocity = Random.Range(-300,300);
				Master.instance.PartKol = Color.red;
				Master.instance.PartSize = 250;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,other.transform.position,Quaternion.identity);
			
			
				if(ExtRandom<bool>.Chance((uint)10,(uint)100))
				{
					// Gold needs both ExtRandom.Chance(10, 100) to pass and TempLewelExp above 1;
					// the prefab is loaded from Resources on every such hit.
					if ( Master.instance.TempLewelExp > 1)
					{
						Transform Zloto = Resources.Load("Prefab/Zloto", typeof(Transform)) as Transform;
						Transform Cfdomek1 = PathologicalGames.PoolManager.Pools["P"].Spawn( Zloto ,other.transform.position,Quaternion.identity);
					}
				}
			
				Master.instance.ZliczanieDestuction(other.transform.position);
			
				// The event is null when nobody has subscribed, so it is checked before invoking.
				if (HitEvent != null)
				{
					HitEvent(true);
				}
			}
		}
		
		else if (other.gameObject.layer == 28 && Rozwalacz)
		{
			
			// Unlike houses, K targets add no score and leave a single debris piece.
			if (other.gameObject.tag == "K")
			{
				Master.instance.ZliczanieDestuction(other.transform.position);
				Master.instance.PartDymKol = Color.red;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2,other.transform.position,Quaternion.identity);
				Camera_T.instance.Shake(0.5f,5.5f);
				AudioManager.instance.Audio3FromString("Exp2",Random.Range(0.89f,1.22f),1f);
				
				Transform Cdomek1 = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek,other.transform.position,Quaternion.identity);
				Cdomek1.rigidbody2D.velocity = Kulka.instance.rigidbody2D.velocity*1.5f;
				Cdomek1.rigidbody2D.angularVelocity = Random.Range(-300,300);
			
			
				other.gameObject.SetActive(false);
				if (HitEvent != null)
				{
					HitEvent(true);
				}
			}
		}
		else if (other.gameObject.layer == 16 && Rozwalacz)
		{
			if (other.gameObject.tag == "Domek")
			{
				Master.instance.ZliczanieDestuction(other.transform.position);
				
				other.gameObject.SetActive(false);
				Master.instance.PartDymKol = Color.white;
				PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2,other.transform.position,Quaternion.identity);
				Transform Bomba = Resources.Load("Prefab/Bomba", typeof(Transform)) as Transform;
				// The bomb appears at this trigger's own position, not at the destroyed house.
				PathologicalGames.PoolManager.Pools["P"].Spawn(Bomba,transform.position,Quaternion.identity);
				Camera_T.instance.Shake(0.5f,5.5f);
				AudioManager.instance.Audio3FromString("explo2",Random.Range(0.89f,1.22f),1f);
				
				// Worth 25 points, against 1 for a layer-23 house.
				Master.instance.Score(25,other.transform.position);
				Transform Cdomek1 = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek,other.transform.position,Quaternion.identity);
				Cdomek1.rigidbody2D.velocity = Kulka.instance.rigidbody2D.velocity*1.5f;
				Cdomek1.rigidbody2D.angularVelocity = Random.Range(-300,300);
				Transform Cdomek = PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek,other.transform.position,Quaternion.identity);
				Cdomek.rigidbody2D.velocity = new Vector2(Random.Range(200,500),300);
				Cdomek.rigidbody2D.angularVelocity = Random.Range(-300,300);
				if (HitEvent != null)
				{
					HitEvent(true);
				}
			}
		}
	}
}
