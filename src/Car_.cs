/*
 * Tracks an enemy cart's health and reacts to its hits. Dostal takes off Life, starts a knockback
 * and plays hit effects. While the cart lives it shows the PrelSkr bar and raises
 * KillEvent(false). Once Life reaches zero it runs Zabij, or ZabijMegaBoss, which calls Zabij
 * after a delay. OnTriggerEnter2D sends collisions by layer and tag into Dostal, freezing, an
 * instant Zabij or Kulka's attack. Zabij scores, despawns the parent from pool "P" and keeps the
 * shared boss count in Master.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Car_ : MonoBehaviour {

    public Kon KonSkr;
    public Prel PrelSkr;
    /// <summary>
    /// Reset to LifeSetup on every enable and reduced by each hit's Moc.
    /// </summary>
    public float Life;
    public float LifeSetup = 100;
    public int Nagroda = 5;
    public bool Boss; //warunek konczacy poziom
    public bool MegaBoss;
    /// <summary>
    /// Set once a kill starts, which blocks repeat kills and knockbacks; only OnEnable clears it.
    /// </summary>
    public bool zabity;
    public bool CanBeFreez;
    public bool FrozenBool;
    public bool WrogNaKonu;
    public Transform PartKont;
    /// <summary>
    /// Health bar countdown in 0.1 s ticks, where each hit adds 100: one hit keeps the bar up about
    /// 10 s and two quick hits about 20 s.
    /// </summary>
    int LiczbaDoWylPrel;

    public delegate void Kill(bool IsItKill);
    public event Kill KillEvent;
    public delegate void MegaBossK(bool IsItKill);
    public event MegaBossK MegaBossKill;

    /// <summary>
    /// Raised with true by an F-tagged trigger and with false by any later hit, when CanBeFreez is
    /// set.
    /// </summary>
    public delegate void Froz(bool IsItKill);
    public event Froz Frozen;

	/// <summary>
	/// Resets a pooled instance each time it is reused.
	/// </summary>
	void OnEnable () 
    {	
        GetComponent<Collider2D>().enabled = true;
        PrelSkr.gameObject.SetActive(false);
        Life = LifeSetup;
        zabity = false;
        KonSkr.Speed = 0;
        FrozenBool = false;
        LiczbaDoWylPrel = 0;
	}

    /// <summary>
    /// Boss instances add themselves to the scene count that Zabij later decrements.
    /// </summary>
    void OnSpawned()
    {
        if (Boss)
        {
            Master.instance.IloscBosowNaScenie++;
        }
    }

    IEnumerator WPetli()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void Dostal(Vector3 Poz, float Moc)
    {
        // Any hit thaws a freezable cart, even the hit that kills it.
        if (CanBeFreez && Frozen != null)
        {
            Frozen(false);
        }

        if (!zabity)
            StartCoroutine(DostalE(Poz, Moc));
        Life -= Moc;
        if (Life <= 0)
        {
            // Keeps hits that land after Life reaches zero from starting a second kill coroutine.
            if (!zabity)
            {
                if (!MegaBoss)
                    StartCoroutine(Zabij());
                if (MegaBoss)
                    StartCoroutine(ZabijMegaBoss());
            }
        }
        else
        {
            if (!PrelSkr.gameObject.activeSelf)
                PrelSkr.gameObject.SetActive(true);
            // Only the first hit starts the countdown coroutine and later hits extend it, so one
            // runs at a time.
            if (LiczbaDoWylPrel == 0)
            {
                LiczbaDoWylPrel += 100;
                StartCoroutine(OdliczIWylaczPrel());
            }
            else
            {
                LiczbaDoWylPrel += 100;
            }
            // Fill is the health fraction, for example Life 60 of LifeSetup 100 gives 0.6.
            PrelSkr.SetLife(Life / LifeSetup);
        }
        if (Life > 0 && KillEvent != null)
        {
            KillEvent(false);
        }

        if (ExtRandom<bool>.SplitChance())
        {
        }


        if (!MegaBoss)
        {
            Master.instance.PartDymKol = Color.white;
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, KonSkr.transform.position, Quaternion.identity);
            AudioManager.instance.Audio3FromString("Exp", Random.Range(0.89f, 1.22f), 1);
        }
        else
        {
            Master.instance.PartDymKol = Color.white;
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, PartKont.transform.position, Quaternion.identity);
            AudioManager.instance.Audio3FromString("Exp", Random.Range(0.89f, 1.22f), 1);
        }
    }


    /// <summary>
    /// Re-shows the bar each tick if it was hidden while alive, and hides it when the count reaches
    /// zero.
    /// </summary>
    IEnumerator OdliczIWylaczPrel()
    {
        while (LiczbaDoWylPrel >0)
        {
            yield return new WaitForSeconds(0.1f);
            if (!PrelSkr.gameObject.activeSelf && !zabity)
                PrelSkr.gameObject.SetActive(true);
            LiczbaDoWylPrel--;
        }
        if (PrelSkr.gameObject.activeSelf)
            PrelSkr.gameObject.SetActive(false);

    }

    IEnumerator Zabij()
    {
        Master.instance.Score(Nagroda, transform.position);
        zabity = true;
        PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2, KonSkr.trans.position, Quaternion.identity);
        Camera_T.instance.Shake(0.5f,5.5f);
        AudioManager.instance.Audio3FromString(AudioKontener.instance.ExploKaroca, Random.Range(0.89f,1.22f),1);
        if (KillEvent != null)
        {
            KillEvent(true);
        }
        // No yield follows the despawn, so the boss bookkeeping below still runs in this frame.
        yield return null;

        // The parent must leave the shared WrogNaKoniu list before it goes back to the pool.
        if (WrogNaKonu)
            Master.instance.WrogNaKoniu.Remove(transform.parent.transform);
        PoolManager.Pools["P"].Despawn(transform.parent.transform);
        

        if (Boss)
        {
            Master.instance.IleMegaBossow++;
            Master.instance.IloscBosowNaScenie--;
            // Only the last boss ends the fight: with two spawned, the first kill leaves the count
            // at 1 and the second drops it to 0.
            if (Master.instance.IloscBosowNaScenie <= 0)
            {
                Master.instance.EndBossFight(transform.position);


                if(PartKont != null)
                {
                    Transform Cpack3 = Resources.Load("Prefab/Cpack3", typeof(Transform)) as Transform;
                    PoolManager.Pools["P"].Spawn(Cpack3, PartKont.transform.position, Quaternion.identity);
                }
            }
        }
    }


    /// <summary>
    /// Marks the cart killed at once and raises MegaBossKill, then delays Zabij by 1 to 2.5 s.
    /// </summary>
    IEnumerator ZabijMegaBoss()
    {
        zabity = true;
        PrelSkr.gameObject.SetActive(false);
        if (DataCR.instance.UgradeItems[1] == 5)
        {
            Master.instance.IleMegaBosPokNajlMiecz++;
        }

        if (MegaBossKill != null)
        {
            MegaBossKill(true);
        }

        yield return new WaitForSeconds(Random.Range(1,2.5f));

        StartCoroutine(Zabij());
    }

    /// <summary>
    /// Stops KonSkr and turns the collider off for the push, then after 0.8 s passes the current x
    /// speed to SpeedSmoth and restores both.
    /// </summary>
    IEnumerator DostalE(Vector3 Poz, float Moc)
    {
        KonSkr.Stop = true;
        yield return new WaitForEndOfFrame();

        GetComponent<Collider2D>().enabled = false;


        Vector3 Kier = Poz - KonSkr.trans.position;
        Kier = -Kier.normalized;
        // With OldVel 3 and Moc 2, x becomes 3*2 + 2*10 = 26 and y gains 20.
        KonSkr.Rig.velocity = new Vector2( (Master.instance.OldVel * 2) + (Moc * 10), KonSkr.Rig.velocity.y + (Moc * 10));
        yield return new WaitForSeconds(0.8f);
        KonSkr.SpeedSmoth = KonSkr.Rig.velocity.x;
        KonSkr.Stop = false;
        GetComponent<Collider2D>().enabled = true;
        yield break;      
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Hits from layers 24 and 22 are ignored while KonSkr.Stop is set during a knockback.
        if (other.gameObject.layer == 24 && !KonSkr.Stop)
        {
            if (other.gameObject.tag != "F")
            {
                Dostal(other.gameObject.transform.position, 2);
            }
            else if (other.gameObject.tag == "F" && CanBeFreez)
            {
                if (Frozen != null)
                    Frozen(true);
                FrozenBool=true;
            }
        }
        else if (other.gameObject.layer == 22 && !KonSkr.Stop)
        {
            // Deals 4 damage, and unless the other object is tagged N or G, it hides that object's
            // parent and spawns stone particles.
            Dostal(other.gameObject.transform.position, 4);
            if (other.gameObject.activeSelf && other.gameObject.tag != "N" && other.gameObject.tag != "G")
            {
                other.transform.parent.gameObject.SetActive(false);
                Master.instance.PartKol = Master.instance.Brazowy;
                Master.instance.PartSize = 15;
                PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_, other.transform.position, Quaternion.identity);
            }
        }
        else if (other.gameObject.layer == 30 && !zabity && !Boss)
        {
            StartCoroutine(Zabij());
        }
        else if (other.gameObject.layer == 11 && !Kulka.instance.Atak)
        {
            Kulka.instance.AtakF(this);
        }

    }
}
