/*
 * Paces a KonSkr by screen position: it starts at half of SetMaxSpeed plus a random offset when
 * the player comes near, slows as it moves right across the screen, and speeds up again near the
 * left edge. When it leaves on the left, it is not despawned but moved back to the top left of the
 * view.
 */
using UnityEngine;
using System.Collections;

public class Run_Boss : MonoBehaviour {

	public Kon KonSkr;
	public RigSpawnSetup RigSpawnSetupSkr;
	public Car_ CarSkr;
	public float SetMaxSpeed = 200;
	public float MaxSpeed = 200;
	public float OdlOdKtorejWidzi = 50;
	public bool Start;
    public LayerMask Ground;

    float RandomLiczba;

    public float KiedyZwalNaEkj = 0.4f;
    public float MocZwalnianiaa = 10;
    public float KiedyZatrzymac = 1f;
    public float MinSpeed = 100;

    void OnEnable()
    {
        // The int overload gives an offset from -20 to 19, fixed for this enable.
        RandomLiczba = Random.Range(-20, 20);
        MaxSpeed = SetMaxSpeed;
        Start = false;
        StartCoroutine(WPetli());
        CarSkr.KillEvent += Killed;
    }

    void OnDisable()
	{
		CarSkr.KillEvent -= Killed;
	}

	void Killed(bool isitKill)
	{
		if(isitKill)
		{
			Master.instance.Wozy.Remove(transform.parent);
		}
		
		if(!isitKill)
		{
            MaxSpeed = SetMaxSpeed + RandomLiczba;
			KonSkr.Speed = MaxSpeed;
			KonSkr.Anim.SetBool("Run",true);
			if(!Start)
			{
				Start = true;
			}
		}
	}




	IEnumerator WPetli()
	{


		while(true)
		{


			yield return new WaitForSeconds(0.1f);

			if(Master.instance.Player != null)
			{
				if(KonSkr.trans.position.x < Master.instance.Player.position.x + OdlOdKtorejWidzi && !Start)
				{
	                MaxSpeed = SetMaxSpeed + RandomLiczba;
	                KonSkr.Speed = MaxSpeed /2 ;
	                KonSkr.Anim.SetBool("Run", true);
	                Start = true;
				}

				if(Start && MaxSpeed > 50 && KonSkr.Speed > 0)
				{
					MaxSpeed = MaxSpeed - 0.5f;
				}
			}



			if(Start)
			{
				MojUpdate();
				
			}
			
		}

	}
	
	void MojUpdate()
	{
		
		Vector2 NAEkranie = Master.instance.Kamera2d.WorldToScreenPoint(KonSkr.trans.position);
		
		float XnaEkr = NAEkranie.x / Screen.width;
		
		if (XnaEkr > KiedyZatrzymac && KonSkr.Speed != 0)
		{
			KonSkr.Speed = 0;
			KonSkr.Anim.SetBool("Run",false);
		}

        // Between KiedyZwalNaEkj and KiedyZatrzymac each tick subtracts MocZwalnianiaa on top of
        // WPetli's 0.5 while MaxSpeed is above MinSpeed; with the defaults, 200 drops under 100
        // within 10 ticks, about 1 s.
        if (XnaEkr > KiedyZwalNaEkj && XnaEkr < KiedyZatrzymac && KonSkr.Speed != 0 && MaxSpeed > MinSpeed)
        {
            MaxSpeed = MaxSpeed - MocZwalnianiaa;
            KonSkr.Speed = MaxSpeed;
        }

        if (XnaEkr < 0.2f)
        {
            MaxSpeed = SetMaxSpeed + RandomLiczba;
            KonSkr.Speed = MaxSpeed;
            KonSkr.Anim.SetBool("Run", true);
        }
		// Being left of the screen also matched the 0.2 branch above; here the rig is reset,
		// MaxSpeed is derived from twice the Kulka velocity x, and the parent is placed at the
		// top-left viewport corner.
		if (XnaEkr < -0.1f)
		{
			Killed(true);
			MaxSpeed = Kulka.instance.rigidbody2D.velocity.x *2 + RandomLiczba;
			RigSpawnSetupSkr.Resetuj();
			Transform RigT = RigSpawnSetupSkr.transform.parent.transform;
			Vector3 Tymcz = Master.instance.Kamera2d.ViewportToWorldPoint(new Vector3(0f,1f,0));
			bool Szukaj = true;
			Vector3 TymcZ = Tymcz;
			// Steps up 100 units at a time until the point is outside Ground, so the parent is not
			// placed inside terrain.
			while(Szukaj)
			{
				bool CZyCosJest = (bool)Physics2D.OverlapPoint(TymcZ, Ground.value);
				
				if(CZyCosJest)
				{
					TymcZ = new Vector3(TymcZ.x, TymcZ.y + 100, TymcZ.z);
				}
				if(!CZyCosJest)
				{
					Szukaj = false;
				}
			}
			
			RigT.transform.position = new Vector3(TymcZ.x,TymcZ.y,RigT.transform.position.z);
		}
	}
}
