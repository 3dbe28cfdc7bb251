/*
 * Drives an enemy projectile from pool "P": a spear, or an axe when Topur is set. Spears turn to
 * face their velocity each frame. Hitting layer 16 or 8 despawns the projectile and, when the
 * target has no Rigidbody2D, leaves a stuck spear or an axe effect. Hitting layer 11 embeds a copy
 * in the target, takes 0.5 from PlayerManager's Life and knocks the dragon back.
 */
using UnityEngine;
using System.Collections;

public class Wlucznia : MonoBehaviour {

	Transform trans;
	Rigidbody2D Rig;
	public bool Stop;
	public bool Poczekaj;
	public Transform WluczniaAnim;
	public LayerMask GroundLayer;
	public LayerMask PlayerLayer;
	public float Czas = 1;
	public bool Topur;
	public Transform TopurMina;
	public string WbicieDzwiek = "ArrowWbicie";

	void OnEnable () {
	}
	void Start ()
	{
		trans = transform;
		Rig = rigidbody2D;
	}

	void OnSpawned()
{
	  // Schedules a despawn Czas seconds ahead each time the pool hands this object out, so shots
	  // that hit nothing still return to the pool.
	  PathologicalGames.PoolManager.Pools["P"].Despawn(transform,Czas);
	  Stop = false;
}
	IEnumerator StartWlucznia()
	{
		Poczekaj = true;
		yield return new WaitForSeconds(0.5f);
		Poczekaj = true;
	}
	// Update is called once per frame
	void Update () {
		if (!Topur)
		{
			// Looking at the point behind it along the velocity, then rotating by (0, 90, 90),
			// lines the sprite up with its flight.
			trans.LookAt(trans.position - new Vector3(Rig.velocity.x,Rig.velocity.y,0));
			trans.Rotate (0,90,90);
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == 16 ||other.gameObject.layer == 8)
		{
			PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
			if (other.gameObject.rigidbody2D == null)
			{
				if (!Topur)
				{
					PathologicalGames.PoolManager.Pools["P"].Spawn(WluczniaAnim,trans.position,trans.rotation);
					AudioManager.instance.Audio1FromString(AudioKontener.instance.StrzałaWbita,Random.Range(0.87f,1.34f),1f);
				}
				if (Topur)
				{
					// Volume falls with distance from OdlegloscOdP and is capped at 1, so anything
					// within 100 units plays at full volume.
					float Poglośność = 100/ObiektyManager.instance.OdlegloscOdP(trans.position);
					Poglośność = Poglośność > 1 ? 1 : Poglośność;
					AudioManager.instance.Audio1FromString("U4",Random.Range(0.89f,1.22f),Poglośność);

					PathologicalGames.PoolManager.Pools["P"].Spawn(TopurMina,trans.position,trans.rotation);
				}

			}
		}
		if (other.gameObject.layer == 11)
		{
			Stop = true;
			PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
			// Instantiated rather than pooled so it can stay parented to the hit object; dividing
			// its local x and y by 1.7 pulls it toward the target's centre.
			Transform InstanceATrempowski = Instantiate(WluczniaAnim,trans.position,trans.rotation) as Transform;
			InstanceATrempowski.parent = other.gameObject.transform;
			InstanceATrempowski.transform.localPosition		= 
				new Vector3( InstanceATrempowski.transform.localPosition.x/1.7f,InstanceATrempowski.transform.localPosition.y/1.7f,InstanceATrempowski.transform.localPosition.z);
			AudioManager.instance.Audio1FromString(AudioKontener.instance.WbicieWCialao,Random.Range(0.87f,1.34f),1f);
			AudioManager.instance.Audio2StringArrayRand(AudioKontener.instance.RykSmoka,Random.Range(0.89f,1.22f),0.7f);
			PlayerManager.instance.Life -= 0.5f;
			Camera_T.instance.Shake(0.5f,5);
			Vector3 LecącaStrzała = other.gameObject.transform.position - trans.position;
			LecącaStrzała = LecącaStrzała.normalized;
			if (Kulka.instance != null)
			{
				// The knockback always pushes left, and its vertical part comes from the
				// normalised spear-to-target direction: a y of 0.6 gives an impulse of (-30, 60).
				Kulka.instance.rigidbody2D.AddForce(new Vector2(-0.3f,LecącaStrzała.y)*100,ForceMode2D.Impulse);
			}

			
			if (Topur)
			{
				float Poglośność = 100/ObiektyManager.instance.OdlegloscOdP(trans.position);
				Poglośność = Poglośność > 1 ? 1 : Poglośność;
				AudioManager.instance.Audio1FromString("U4",Random.Range(0.89f,1.22f),Poglośność);
			}
		}
	
	}
}
