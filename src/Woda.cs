/*
 * Simulates water for 2D rigidbodies. Bodies entering the trigger are collected in ListaRig, and
 * while the water is visible a coroutine damps their velocity after every physics step and pushes
 * them toward the Poziom level. Entering and leaving play one of two splash sounds at a random
 * pitch and spawn a Plusk effect at the surface. Bodies on layers 12 and 10 also toggle flags on
 * Camera_T. After a short delay, Start spawns pooled Ludka units at the SamperArm and SamperLucz
 * points, and OnDisable returns them to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class Woda : MonoBehaviour
{
    /// <summary>
    /// Bodies the water currently acts on; OnTriggerEnter2D fills it, and both OnTriggerExit2D and
    /// wWodzie remove entries.
    /// </summary>
    public List<Rigidbody2D> ListaRig;
    public Transform Plusk;
    public Transform Poziom;
    public string[] WodaS;
    /// <summary>
    /// Set by Unity's renderer visibility callbacks; while false, wWodzie applies no forces at all.
    /// </summary>
    public bool Widziana;
    public Transform[] SamperArm, SamperLucz;
    /// <summary>
    /// Every unit spawned by SpamujLudki, kept so OnDisable can despawn them.
    /// </summary>
    public List<Transform> Ludki;
    void OnBecameVisible()
    {
        Widziana = true;
    }
    void OnBecameInvisible()
    {
        Widziana = false;
    }
    IEnumerator Start()
    {
        // Created before wWodzie starts, since that coroutine indexes it.
        ListaRig = new List<Rigidbody2D>();
        StartCoroutine(wWodzie());
        Plusk = Resources.Load("Prefab/Plusk", typeof(Transform)) as Transform;
        WodaS = new string[2];
        WodaS[0] = "woda1";
        WodaS[1] = "woda2";
        // Units are spawned only after two frames and a further 0.1 seconds.
        yield return null;
        yield return null;
        yield return new  WaitForSeconds(0.1f);
        SpamujLudki();
    }

    /// <summary>
    /// The prefab depends on Master.instance.TempLewelExp, and the paired conditions give each
    /// point exactly one unit; e.g. at 3, SamperArm points get Ludka_Arm0 and SamperLucz points get
    /// Ludka_0, while at 5 they get Ludka_Arm0 and Ludka_Lucz_0.
    /// </summary>
    void SpamujLudki()
    {
        Ludki = new List<Transform>();
        //arm
        if (SamperArm.Length > 0 && Master.instance.TempLewelExp>2)
        {
            Transform LudkaArm0 = Resources.Load("Prefab/Ludka_Arm0", typeof(Transform)) as Transform;
            for (int s = 0; s < SamperArm.Length; s++)
            {
                Transform Nowa = PoolManager.Pools["P"].Spawn(LudkaArm0, SamperArm[s].transform.position, SamperArm[s].transform.rotation);
                Ludka skrLudki = Nowa.GetComponent<Ludka>();
                // Each unit gets a back reference to this water.
                skrLudki.WodaSkr = this;
                Ludki.Add(Nowa);
            }
        }
        if (SamperArm.Length > 0 && Master.instance.TempLewelExp <= 2)
        {
            Transform LudkaArm0 = Resources.Load("Prefab/Ludka_0", typeof(Transform)) as Transform;
            for (int s = 0; s < SamperArm.Length; s++)
            {
                Transform Nowa = PoolManager.Pools["P"].Spawn(LudkaArm0, SamperArm[s].transform.position, SamperArm[s].transform.rotation);
                Ludka skrLudki = Nowa.GetComponent<Ludka>();
                skrLudki.WodaSkr = this;
                Ludki.Add(Nowa);
            }
        }
        //lucz
        if (SamperLucz.Length > 0 && Master.instance.TempLewelExp > 4)
        {
            Transform LudkaArm0 = Resources.Load("Prefab/Ludka_Lucz_0", typeof(Transform)) as Transform;
            for (int s = 0; s < SamperLucz.Length; s++)
            {
                Transform Nowa = PoolManager.Pools["P"].Spawn(LudkaArm0, SamperLucz[s].transform.position, SamperLucz[s].transform.rotation);
                Ludka skrLudki = Nowa.GetComponent<Ludka>();
                skrLudki.WodaSkr = this;
                Ludki.Add(Nowa);
            }
        }
        if (SamperLucz.Length > 0 && Master.instance.TempLewelExp <= 4)
        {
            Transform LudkaArm0 = Resources.Load("Prefab/Ludka_0", typeof(Transform)) as Transform;
            for (int s = 0; s < SamperLucz.Length; s++)
            {
                Transform Nowa = PoolManager.Pools["P"].Spawn(LudkaArm0, SamperLucz[s].transform.position, SamperLucz[s].transform.rotation);
                Ludka skrLudki = Nowa.GetComponent<Ludka>();
                skrLudki.WodaSkr = this;
                Ludki.Add(Nowa);
            }
        }
    }

    void OnDisable()
    {
        // Returns each unit in Ludki to pool P.
        for (int l = 0; l < Ludki.Count; l++)
        {
            PoolManager.Pools["P"].Despawn(Ludki[l]);
        }
    }

    IEnumerator wWodzie()
    {
        while (true)
        {
            // Resumes once per physics step, so the forces below follow the fixed timestep.
            yield return new WaitForFixedUpdate();
            if (Widziana)
            {
                // Iterating backward lets an entry at index s be removed without skipping entries
                // not yet visited.
                for (int s = ListaRig.Count - 1; s >= 0; s--)
                {
                    if (ListaRig[s] != null && ListaRig[s].gameObject != null)
                    {
                        // odl is positive when the body is below Poziom; e.g. 10 units below gives
                        // an upward force of 7 * 10 / 2 = 35, and the force points down once the
                        // body rises above the level.
                        float odl = Poziom.position.y - ListaRig[s].transform.position.y;
                        if (ListaRig[s].gameObject.layer != 12 && ListaRig[s].gameObject.layer != 10)
                        {
                            // Each step keeps half the horizontal and 90% of the vertical
                            // velocity, so motion in the water dies out quickly.
                            ListaRig[s].velocity = new Vector2(ListaRig[s].velocity.x * 0.5f, ListaRig[s].velocity.y * 0.9f);
                            ListaRig[s].AddForce(new Vector2(0, 7 * (odl / 2)), ForceMode2D.Force);
                          
                        }

                        //tutaj uilepszenia jelsi to jednostka dzeigu
                        if (ListaRig[s].gameObject.layer == 12)
                        {
                            // Layer 12 bodies get no damping and no level-seeking force, only this
                            // fixed upward push.
                            ListaRig[s].AddForce(new Vector2(0, 2500), ForceMode2D.Force);
                        }
                        
                        if (ListaRig[s].gameObject.layer == 10) //dinam
                        {
                           ListaRig[s].AddForce(new Vector2(0, 10), ForceMode2D.Force);
                        }

                        // Deactivated bodies are dropped; bodies more than 20 units above Poziom
                        // (odl below -20) are dropped and also clear the camera's wycentruj and
                        // Wwodzie flags.
                        if (!ListaRig[s].gameObject.activeSelf)
                        {
                            ListaRig.Remove(ListaRig[s]);
                        }
                        else if (odl < -20 && s < ListaRig.Count)
                        {
                            ListaRig.Remove(ListaRig[s]);
                            Camera_T.instance.wycentruj = false;
                            Camera_T.instance.Wwodzie = false;
                        }
                    }
                    else if(s < ListaRig.Count)
                    {
                        // Entries whose body or object no longer exists are removed here.
                        ListaRig.Remove(ListaRig[s]);
                    }
                    
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only non-kinematic bodies outside layers 1 and 31 with a mass above 0.01 are taken in.
        if (other.rigidbody2D != null && other.rigidbody2D.isKinematic == false && other.gameObject.layer != 1 && other.gameObject.layer != 31 && other.gameObject.rigidbody2D.mass > 0.01f)
        {
            if (ExtRandom<bool>.SplitChance())
            {
                // Pitch is a random value between 0.89 and 1.33.
                AudioManager.instance.Audio1FromString(WodaS[0], Random.Range(0.89f, 1.33f), 1f);
            }
            else
            {
                AudioManager.instance.Audio1FromString(WodaS[1], Random.Range(0.89f, 1.33f), 1f);
            }

            // The splash appears at the object's x but 15 units above Poziom, whatever the contact
            // point.
            PoolManager.Pools["P"].Spawn(Plusk, new Vector3(other.gameObject.transform.position.x, Poziom.position.y + 15f, Poziom.position.z), Quaternion.identity);
            

            // Layers 12 and 10 are added at most once and set the camera flags; other bodies are
            // added without a duplicate check.
            if (other.gameObject.layer == 12 || other.gameObject.layer == 10) //dzwig
            {

                for (int s = 0; s < ListaRig.Count; ++s)
                {
                    if(ListaRig[s] == other.rigidbody2D)
                    {
                        // The body is already tracked, so returning here also skips the camera
                        // flag updates.
                        return;

                    }
                }
                ListaRig.Add(other.rigidbody2D);
                Camera_T.instance.wycentrujKAm = true;
                Camera_T.instance.Wwodzie = true;
            }
            else
            {
                ListaRig.Add(other.rigidbody2D);
            }  
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Exit drops the body whatever its layer or mass; Remove does nothing if the body was
        // never added.
        if (other.rigidbody2D != null && other.rigidbody2D.isKinematic == false)
        {
            ListaRig.Remove(other.rigidbody2D);
            if (ExtRandom<bool>.SplitChance())
            {
                AudioManager.instance.Audio1FromString(WodaS[0], Random.Range(0.89f, 1.33f), 1f);
            }
            else
            {
                AudioManager.instance.Audio1FromString(WodaS[1], Random.Range(0.89f, 1.33f), 1f);
            }
            PoolManager.Pools["P"].Spawn(Plusk, new Vector3(other.gameObject.transform.position.x, Poziom.position.y+15f, Poziom.position.z), Quaternion.identity);
            if (other.gameObject.layer == 12 || other.gameObject.layer == 10) //dzwig
            {
                // Clears the camera flags that entry set for these layers.
                Camera_T.instance.wycentrujKAm = false;
                Camera_T.instance.Wwodzie = false;
            }
        }
        
    }

}
