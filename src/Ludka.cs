/*
 * Runs a pooled floating object that may own an Armia. OnSpawned resets its state; until
 * Kulka.instance comes within 1000 units it is pinned at its spawn spot. After that, Update rocks
 * it with a sign that flips each second and pulls it back toward upright, while FixedUpdate pushes
 * it up whenever it sinks below its start height. It is destroyed by leaving a layer 1 trigger
 * while PodZiemiaOld is set, by entering a layer 22 trigger tagged N or G, or by hitting layer 8
 * after leaving layer 19. Each of these paths runs Explo and then Zabij.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class Ludka : MonoBehaviour
{
    /// <summary>
    /// This is the target sign of the rocking, flipped between -1 and 1 each second by CoJakisCZas
    /// and eased into SmothF.
    /// </summary>
    public float Fale = -1;
    public float SmothF = 0;
    public float Vel = 0;
    public Transform trans;
    /// <summary>
    /// This scales AddAngularForce: an input of 2 changes angular velocity by -10.
    /// </summary>
    private float AngleForce = 5.0f;
    public float AngleRig = 0;
    public float StartY;
    public bool Zabity;
    public bool Widziana;
    public float odl;
    public Vector3 StartPoz;
    public bool poZaWoda;

    public Transform Skrawki;
    public Transform SkrawkiP;
    public Transform SkrawkiK;
    public int Nagroda = 5;

    public List<Transform> Ludki;
    public List<Animator> LudkiAnim;

    public bool wAtaku;
    public Transform Nabuj;

    public Armia ArmiaSkr;
    public Woda WodaSkr;

    void Awake()
    {
        trans = transform;
        Skrawki = Resources.Load("Prefab/CZ_Ludka", typeof(Transform)) as Transform;
        SkrawkiP = Resources.Load("Prefab/CZ_LudkaP", typeof(Transform)) as Transform;
        SkrawkiK = Resources.Load("Prefab/CZ_LudkaK", typeof(Transform)) as Transform;
        // The arrow prefab is loaded only when Ludki has entries; AtakLucznik spawns it.
        if(Ludki.Count > 0)
        {
            Nabuj = Resources.Load("Prefab/Strzala", typeof(Transform)) as Transform;
        }
    }

    /// <summary>
    /// This pool callback clears all per-life flags and records the current local position as both
    /// the rest point and the buoyancy line.
    /// </summary>
    void OnSpawned()
    {
        Fale = -1;
        SmothF = 0;
        Vel = 0;
        StartY = trans.localPosition.y;
        StartPoz = trans.localPosition;
        odl = 10000;
        wAtaku = false;
        Widziana = false;
        poZaWoda = false;
        Zabity = false;
        StartCoroutine(CoJakisCZas());
        trans.localPosition = StartPoz;
        rigidbody2D.velocity = new Vector2(0, 0);
        rigidbody2D.angularVelocity = 0;

        if(ArmiaSkr != null)
        {
            StartCoroutine(AtakCoJakisCZas());
        }
    }
    void OnDisable()
    {
        if (Ludki.Count > 0)
        {

        }
    }

    IEnumerator AtakCoJakisCZas()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            // Checked once per second: an attack starts only when odl is under 500 and the Kulka
            // instance is to the left.
            if (odl < 500)
            {
                if(Kulka.instance != null)
                {
                    if (Kulka.instance.trans.position.x < trans.position.x)
                    {
                        if (!wAtaku)
                        {
                            StartCoroutine(Atak());
                        }
                    }
                }
            }
        }
    }

    IEnumerator Atak()
    {
        // wAtaku stays set for only a single frame after ArmiaSkr.Atak.
        wAtaku = true;
        if (ArmiaSkr != null)
        {
            ArmiaSkr.Atak();
            yield return null;
        }
        wAtaku = false;
    }

    public void AtakLucznik(int x)
    {
        Vector3 NowyWektor = new Vector3(LudkiAnim[x].transform.position.x - 5, LudkiAnim[x].transform.position.y, 0);
        Transform Nowy = PathologicalGames.PoolManager.Pools["P"].Spawn(Nabuj, NowyWektor, LudkiAnim[x].transform.rotation);

        // Volume is 100 divided by OdlegloscOdP, capped at 1: a value of 400 gives 0.25, and 50
        // gives 1.
        float Odl = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
        Odl = Odl > 1 ? 1 : Odl;
        AudioManager.instance.Audio1FromString("WhipFast", Random.Range(0.87f, 1.34f), Odl);

        // The x speed grows with OdlegloscOdP: 400 gives -250, with y fixed at 280.
        Nowy.rigidbody2D.velocity = new Vector2(-1 * (50 + ObiektyManager.instance.OdlegloscOdP(trans.position) / 2), 280);
    }

    void Update()
    {
        if (Kulka.instance != null)
        {

            odl = Vector3.Distance(trans.position, Kulka.instance.trans.position);

            // Once within 1000 units, Widziana stays set for this life; before that, the object is
            // held at StartPoz with its motion cleared every frame.
            if (odl < 1000 && !Widziana)
            {
                Widziana = true;
            }
            else if (!Widziana)
            {
                trans.localPosition = StartPoz;
                rigidbody2D.velocity = new Vector2(0, 0);
                rigidbody2D.angularVelocity = 0;
            }
        }

        if (Widziana)
        {
            SmothF = Mathf.SmoothDamp(SmothF, Fale, ref Vel, 1);

            if (Ludki.Count > 0)
            {
                for (int i = 0; i < Ludki.Count; i++)
                {
                    // The Ludki are reset to zero world rotation every frame, so they stay level
                    // while the body tilts.
                    Ludki[i].transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }

            AngleRig = trans.eulerAngles.z;

            // eulerAngles.z lies between 0 and 360. A tilt between 270 and 350 gets input -2,
            // which raises angular velocity by 10, and a tilt between 10 and 270 gets the
            // opposite; both are damped by 0.9. At exactly 270, 10, 350 or beyond those limits,
            // the rocking input is used with the lighter 0.99 damping.
            if(AngleRig > 270 && AngleRig < 350)
            {
                AddAngularForce(-2.0f);
                rigidbody2D.angularVelocity = rigidbody2D.angularVelocity * 0.9f;
            }
            else if(AngleRig > 10 && AngleRig < 270)
            {
                AddAngularForce(2.0f);
                rigidbody2D.angularVelocity = rigidbody2D.angularVelocity * 0.9f;
            }
            else
            {
                AddAngularForce(SmothF);
                rigidbody2D.angularVelocity = rigidbody2D.angularVelocity * 0.99f;
            }
        }
    }

    void FixedUpdate()
    {
        // A force of 1000 times mass, an upward acceleration of 1000, is applied each physics step
        // while below StartY, once the object is seen and until poZaWoda is set.
        if(trans.localPosition.y < StartY && Widziana && !poZaWoda)
        {
            rigidbody2D.AddForce(new Vector2(0, 1000 * rigidbody2D.mass));
        }
    }

    IEnumerator CoJakisCZas()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Fale = Fale == -1 ? 1 : -1;
        }
    }

    public void AddAngularForce(float input)
    {
        if (input == 0) { return; }
        float temp = rigidbody2D.angularVelocity;
        rigidbody2D.angularVelocity += -input * AngleForce;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Zabity blocks a second kill by this path; the push follows the direction of Kulka's
        // velocity.
        if (other.gameObject.layer == 1 && Kulka.instance.PodZiemiaOld && !Zabity)
        {
            Vector3 NewDir = new Vector3(Kulka.instance.rigidbody2D.velocity.x, Kulka.instance.rigidbody2D.velocity.y, 0);
            NewDir = NewDir.normalized;
            StartCoroutine(Przewiercony(NewDir));
        }
        else if(other.gameObject.layer == 19)
        {
            // Leaving layer 19 turns off the upward push and arms the layer 8 collision kill.
            poZaWoda = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 22)
        {
            if (other.gameObject.tag == "N")
            {
                Explo();
                Zabij();
            }
            else if(other.gameObject.tag == "G")
            {
                Transform G = Resources.Load("Prefab/Cpack2", typeof(Transform)) as Transform;
                PathologicalGames.PoolManager.Pools["P"].Spawn(G, transform.position, Quaternion.identity);
                Explo();
                Zabij();
            }
        }  
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == 8 && poZaWoda)
        {
            Explo();
            Zabij();
        }
    }

    IEnumerator Przewiercony(Vector3 kierunek)
    {
        AudioManager.instance.Audio1FromString(AudioKontener.instance.Destruct[0], Random.Range(0.87f, 1.34f), 1);
        Zabity = true;
        Vector2 NewDir = new Vector2(kierunek.x,  kierunek.y);
        // An impulse of 200 times mass changes speed by 200 along the direction; the explosion
        // follows 0.1 seconds later.
        rigidbody2D.AddForce(NewDir * (200 * rigidbody2D.mass), ForceMode2D.Impulse);
        yield return new WaitForSeconds(0.1f);
        Explo();
        Zabij();
    }

    void Zabij()
    {
        // The object is removed from WodaSkr's list before the pool takes it back.
        WodaSkr.Ludki.Remove(trans);
        PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
    }

    void Explo()
    {
        if(ArmiaSkr != null)
        {
            // i tracks the index in WrogSkr and counts null entries too, so GdyUsuniete gets each
            // enemy's position in that list.
            int i = 0;

            foreach(Wrog X in ArmiaSkr.WrogSkr)
            {
                if (X != null)
                {
                    X.SpamujDeth();
                    ArmiaSkr.GdyUsuniete(i);
                    X.Usun();
                }
                i++;
            }
        }

        Master.instance.ZliczanieDestuction(transform.position);
        Master.instance.Score(Nagroda, transform.position);
        Camera_T.instance.Shake(0.5f, 5.5f);
        AudioManager.instance.Audio3FromString("ExploKaroca", Random.Range(0.89f, 1.22f), 1);
        // The smoke colour is red only around the explosion spawn and is set back to white right
        // after.
        Master.instance.PartDymKol = new Color(0.8f, 0.2f, 0.2f, 1);
        PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, transform.position, Quaternion.identity);
        Master.instance.PartDymKol = Color.white;
        Transform Spawnnnn = PathologicalGames.PoolManager.Pools["P"].Spawn(Skrawki, transform.position, Quaternion.identity);
        // Integer ranges exclude their maximum: the main piece rises at 500 to 599, with x from
        // -10 to 199.
        Spawnnnn.rigidbody2D.velocity = new Vector2(Random.Range(-10, 200), Random.Range(500, 600));
        Spawnnnn.rigidbody2D.angularVelocity = Random.Range(-300, 300);

        Transform Spawnnnn2 = PathologicalGames.PoolManager.Pools["P"].Spawn(SkrawkiP, new Vector3(transform.position.x - 40, transform.position.y, transform.position.z), Quaternion.identity);
        Spawnnnn2.rigidbody2D.velocity = new Vector2(Random.Range(-10, 10), Random.Range(0, 200));
        Spawnnnn2.rigidbody2D.angularVelocity = Random.Range(-300, 300);
        Transform Spawnnnn3 = PathologicalGames.PoolManager.Pools["P"].Spawn(SkrawkiK, new Vector3(transform.position.x + 60, transform.position.y, transform.position.z), Quaternion.identity);
        Spawnnnn3.rigidbody2D.velocity = new Vector2(Random.Range(-10, 50), Random.Range(0, 200));
        Spawnnnn3.rigidbody2D.angularVelocity = Random.Range(-300, 300);
        Master.instance.IleStatkow++;
    }
  }
