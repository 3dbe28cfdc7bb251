/*
 * Restores a pooled set of rigidbodies to their authored pose: the first enable records each
 * element's local position and rotation, and every later enable, or a direct Resetuj call, puts
 * them back and zeroes linear and angular velocity.
 */
using UnityEngine;

public class RigSpawnSetup : MonoBehaviour {

	public bool PierwszyRaz;
	public Rigidbody2D[] ElemntyRig;
	public Vector3[] StartPoz;
	public Vector3[] StartRot;

	// Use this for initialization
	void OnEnable () 
	{
		if(!PierwszyRaz)
		{
			PierwszyRaz = true;
			StartPoz = new Vector3[ElemntyRig.Length];
			StartRot = new Vector3[ElemntyRig.Length];

			for(int x = 0; x < ElemntyRig.Length; x++)
			{
				StartPoz[x] = (ElemntyRig[x]).transform.localPosition;
				StartRot[x] = (ElemntyRig[x]).transform.localEulerAngles;

			}
		}else if(PierwszyRaz)
		{
			Resetuj();
		}
	}
	
	public void Resetuj () 
	{
		for(int x = 0; x < ElemntyRig.Length; x++)
		{
			(ElemntyRig[x]).transform.localPosition = StartPoz[x];
			(ElemntyRig[x]).transform.localEulerAngles = StartRot[x];

			(ElemntyRig[x]).rigidbody2D.velocity  = Vector2.zero;
			(ElemntyRig[x]).angularVelocity = 0;


		}
	}
}
