/*
 * Controls a pooled KonSkr that starts moving once it is less than OdlOdKtorejWidzi ahead of the
 * player, then paces itself by screen position every 0.1 s. Killed hooks CarSkr.KillEvent while
 * enabled; a kill removes the parent from Master.instance.Wozy.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Run_ : MonoBehaviour {



	public Kon KonSkr;
	public RigSpawnSetup RigSpawnSetupSkr;
	public Car_ CarSkr;
	public float SetMaxSpeed = 200;
	public float MaxSpeed = 200;
	public float OdlOdKtorejWidzi = 50;
	public bool Start;



	void OnEnable()
	{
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
				if(KonSkr.trans.position.x < Master.instance.Player.position.x + OdlOdKtorejWidzi)
				{
					Start = true;
				}

				if(Start && MaxSpeed > 50 && KonSkr.Speed > 0)
				{
					// MaxSpeed falls 0.5 per tick while moving, 5 per second, so from 200 it
					// reaches the 50 floor after 30 s.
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

        // Past 80% of screen width KonSkr stops, below 50% it runs at MaxSpeed, and between the
        // two it keeps its current speed.
        if (XnaEkr > 0.8 && KonSkr.Speed != 0)
        {
            KonSkr.Speed = 0;
           KonSkr.Anim.SetBool("Run",false);
        }
      
        if (XnaEkr < 0.5f)
        {
            KonSkr.Speed = MaxSpeed;
            KonSkr.Anim.SetBool("Run", true);
        }
        // Once it is left of the screen edge by 10% of the width, it is treated as killed and its
        // parent goes back to pool P.
        if (XnaEkr < -0.1f)
        {
			Killed(true);
			PoolManager.Pools["P"].Despawn(transform.parent);
        }
    }
}
