/*
 * Runs a scripted sequence: KonSkr moves to KonecThief, WrogThief walks left to
 * Teren.instance.Okno and hides, the door opens with effects and Teren animations, then WrogThief
 * comes back past KontSkarb, is re-parented onto KontRyc, and KonSkr leaves at speed 250. WPetli
 * drives every step with timed waits and position polling, while LudkiUciekaja and WysylajLydki
 * make each enemy in Master.instance.Wrogowie laugh and start moving. Killed is attached to
 * CarSkr.KillEvent only between OnEnable and OnDisable.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class RunKonThief : MonoBehaviour {

	public Kon KonSkr;
	public RigSpawnSetup RigSpawnSetupSkr;
	public Car_ CarSkr;
	public float SetMaxSpeed = 200;
	public float MaxSpeed = 200;
	public float OdlOdKtorejWidzi = 50;
	public bool Start;
	public AudioClip[] Smiechy;
	
	public Wrog WrogThief;
	public Transform KontRyc;
	public Transform KontSkarb;
	public Transform KontSkarbR;
	public GameObject DoorOpen;
	public ParticleSystem PartHeart;
	public Transform KonecThief;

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
		KonSkr.Speed = 100;
		KonSkr.Anim.SetBool("Run",true);
		
		bool Stop = false;
		while(!Stop)
		{
			yield return new WaitForSeconds(0.1f);
			// Polled every 0.1 s, so KonSkr may pass KonecThief by up to one interval's travel
			// before stopping.
			if(KonecThief.position.x <= KonSkr.trans.position.x)
			{
				Stop = true;
			}
		}
		
		KonSkr.Speed = 0;
		KonSkr.Anim.SetBool("Run",false);
		yield return new WaitForSeconds(0.5f);
		WrogThief.rigidbody2D.isKinematic = false;
		WrogThief.trans.parent = null;
		yield return new WaitForSeconds(0.5f);
		WrogThief.Kierunek = -1;
		WrogThief.Speed = -100;
		
		bool Stop2 = false;
		while(!Stop2)
		{
			yield return new WaitForSeconds(0.1f);
			if(WrogThief.trans.position.x <= Teren.instance.Okno.position.x)
			{
				Stop2 = true;
			}
		}
		WrogThief.Kierunek = 1;
		WrogThief.Speed = 0;
		
		WrogThief.gameObject.SetActive(false);
		AudioManager.instance.MusicSource.Stop();
		AudioManager.instance.Audio4FromString("Zamek/Walk_Tower2", 1, 1);
		AudioManager.instance.Audio1FromString("Zamek/door",  1, 1);
		
		DoorOpen.SetActive(true);
		
        Master.instance.PartDymKol = Color.white;
        PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, DoorOpen.transform.position, Quaternion.identity);
        AudioManager.instance.Audio3FromString("Exp", Random.Range(0.89f, 1.22f), 1);
		
		AudioManager.instance.Audio3FromString("Cry/Supr",  1, 1);
		
		Teren.instance.Anim.Play("Stoi",0,0);
		yield return new WaitForSeconds(0.1f);
		Teren.instance.Anim.Play("happy",0,0);
		
		PartHeart.Play();
		yield return new WaitForSeconds(0.2f);
		Teren.instance.Anim.transform.localEulerAngles = new Vector3(0,180,0);
		yield return new WaitForSeconds(2f);
		PartHeart.Stop();
		
		// Counting from when the hearts start, WrogThief reappears 5.2 s later (0.2 + 2 + 3),
		// along with KontSkarbR.
		yield return new WaitForSeconds(3f);
		KontSkarbR.gameObject.SetActive(true);
		WrogThief.gameObject.SetActive(true);
		WrogThief.Kierunek = 1;
		WrogThief.Speed = 50;
		Teren.instance.Anim.Play("Angrry",0,0);
		StartCoroutine(LudkiUciekaja());
		
		yield return new WaitForSeconds(0.4f);
		Teren.instance.Anim.transform.localEulerAngles = new Vector3(0,0,0);
		
		Stop2 = false;
		while(!Stop2)
		{
			yield return new WaitForSeconds(0.01f);
			// The activeSelf check makes the KontSkarb swap and the speed-up to 100 happen once,
			// the first time WrogThief passes it.
			if(WrogThief.trans.position.x >= KontSkarb.transform.position.x && !KontSkarb.gameObject.activeSelf)
			{
				KontSkarb.gameObject.SetActive(true);
				KontSkarbR.gameObject.SetActive(false);
				WrogThief.Speed = 100;
			}
			
			
			if(WrogThief.trans.position.x >= KonSkr.trans.position.x)
			{
				Stop2 = true;
			}
		}
		WrogThief.Kierunek = 1;
		WrogThief.Speed = 0;
		yield return new WaitForSeconds(0.1f);
		WrogThief.rigidbody2D.isKinematic = true;
		WrogThief.trans.parent = KontRyc;
		WrogThief.trans.localPosition = new Vector3(0,0,0);
		yield return new WaitForSeconds(0.3f);
		KonSkr.Speed = 250;
		KonSkr.Anim.SetBool("Run",true);
		yield return new WaitForSeconds(0.2f);
		// In Movie mode the sequence ends by setting Podstrona to 7; otherwise the camera tweens
		// over 2 s to x 280 before the button is created.
		if (Master.instance.Movie)
        {
            Master.instance.intManagerSkr.Podstrona = 7;
        }
        else
        {
            Go.defaultEaseType = GoEaseType.QuartInOut;
            Vector3 Poz = Camera_T.instance.transform.position;
            float PrzesuniecieX = 280;
            Go.to(Camera_T.instance.gameObject.transform, 2, new GoTweenConfig().localPosition(new Vector3(PrzesuniecieX, 18, -600), false));

            yield return new WaitForSeconds(2);

            Master.instance.intManagerSkr.StworzenieBtn();
            // Unless LevelExp is 1, the curtain gets 0.5 s before the intro ends; at LevelExp 1
            // Podstrona is reset to 0 and the parent object is destroyed.
            if (DataCR.instance.LevelExp != 1)
            {
                Master.instance.intManagerSkr.Zaslona();
                yield return new WaitForSeconds(0.5f);
                Master.instance.intManagerSkr.KoniecIntroIPowrot();
            }
            else
            {
                Master.instance.intManagerSkr.Podstrona = 0;
                Destroy(transform.parent.gameObject);
            }
        }
	}
	
	IEnumerator LudkiUciekaja()
	{
		int x = 0;
		// Count is read on each pass, and a random 0.02 to 0.72 s gap staggers the enemies so they
		// do not all react together.
		while(x < Master.instance.Wrogowie.Count)
		{
			yield return new WaitForSeconds(Random.Range(0.02f, 0.72f));
			StartCoroutine(WysylajLydki(Master.instance.Wrogowie[x].GetComponent<Wrog>()));
			x++;
		}
		
	}
	IEnumerator WysylajLydki(Wrog WroSkr)
	{
		int Losuj = 0;
		do{
			Losuj = Random.Range(0, Smiechy.Length);
		}while(Losuj == Master.instance.KrzykId && Smiechy.Length > 1);
		AudioManager.instance.Audio2S(Smiechy[Losuj], Random.Range(0.88f, 1.22f), 1);
		WroSkr.Anim.Play("Smiech");
		yield return new WaitForSeconds(1f);
		// The int overload picks a speed from 90 to 199, applied after the 1 s laugh.
		WroSkr.Speed = Random.Range(90, 200);
	}
}
