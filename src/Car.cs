/*
 * Drives a pooled enemy vehicle that runs along the ground, tilts a body part to the terrain,
 * takes hits and explodes. OnSpawned resets its state and starts a half-second loop that despawns
 * it when it is far behind the player, near the level end or sunk into ground, and that stops it
 * when ground lies at Sprawdzacz. Bosses are counted on Master and also order an army attack every
 * three seconds. Run sets a speed from Master.OldVel that PoczekajChwile keeps adjusting. Update
 * eases horizontal velocity toward Speed, spins the wheels and picks a tilt direction, which
 * FixedUpdate turns into angular velocity.
 */
using UnityEngine;
using System.Collections;

public class Car : MonoBehaviour 
{
    public Armia ArmiaSkr;
    public Demage DemageSkr;

    public Transform[] Obiekty;
    public Transform[] Kola;
    public LayerMask PodlozeMAska;
    public Transform trans;

    public Prel PrelSkr;

    public GameObject Wykrywacz;

    public float LifeSetup = 100;
    public bool hit;
    public float AngleForce = 150f;
    float Vel;
    float AngleSmoth;
    float Angle;

    float Vel1;
    float AngleSmoth1;
    float Angle1;


    float Vel2;
    float SpeedSmoth;
    public float Life;
    public LayerMask whatIsGround;

    public Animator Anim;

    public Transform Sprawdzacz;

    public float SpeedT;
    /// <summary>
    /// Setting Speed also drives the Run animation flag, and it enables the engine sound only when
    /// the value is nonzero.
    /// </summary>
    public float Speed
    {
        get 
        { 
            return SpeedT;
        }
        set
        {
            SpeedT = value;
            if (value == 0)
            {
                Anim.SetBool("Run", false);
                KonAudio.enabled = false;
            }
            else
            {
                Anim.SetBool("Run", true);
                KonAudio.enabled = true;
            }
        }
    }

    public float AngleRig;
    public float Obrot;
    void Awake()
    {
        trans = transform;
    }
    IEnumerator Start()
    {
        gameObject.tag = "Car";
        // Going through the property switches the Run animation and the sound off at start.
        Speed = 0;
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Pool spawn hook. It restores everything a previous life changed (hit flag, collider, life
    /// bar, health, speed and detector) before restarting the loops, since a despawned car is
    /// reused.
    /// </summary>
    void OnSpawned()
    {
        hit = false;
        collider2D.enabled = true;
        PrelSkr.gameObject.SetActive(false);
        Life = LifeSetup;
        Speed = 0f;
        Wykrywacz.SetActive(true);
        StartCoroutine(WPetli());
        if (Boss)
        {
            // Each boss spawn adds one to IloscBosowNaScenie; Zabij and Usun take it back off, and
            // EndBossFight runs once it reaches zero.
            Master.instance.IloscBosowNaScenie += 1;
            StartCoroutine(AtakArmi());
        }
        if (DemageSkr != null)
        {
            DemageSkr.Resetuj();
        }

    }
    IEnumerator WPetli()
    {
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.5f);

            if (Master.instance.Player != null)
            {
                // More than 300 units behind the player, an ordinary car is despawned, while a
                // boss is moved to the top-left corner of Kamera2d's view, keeping its Z.
                if (trans.position.x < Master.instance.Player.position.x - 300)
                {
                    if (!Boss)
                    {
                        Usun();
                    }
                    else
                    {
                        //daj go z powrotem na ekran żeby niedogonił kulki
                        Vector3 RogEkranu = Master.instance.Kamera2d.ViewportToWorldPoint(new Vector3(0, 1, 0));
                        trans.position = new Vector3(RogEkranu.x, RogEkranu.y, trans.position.z);
                        print("!!!!!!!!!!!!!!!!!!!!!!!!!!!" + RogEkranu);
                    }
                }
                if (trans.position.x > Master.instance.PozKoniec.x - 20)
                {
                    Usun();
                }
            }

            // A car that is told to move (Speed above 1) but travels slower than 50, and whose
            // position lies inside ground, is despawned.
            if (rigidbody2D.velocity.x < 50.0f && Speed > 1.0f)
            {
                bool CzyPodZiem = (bool)Physics2D.OverlapPoint(trans.position, whatIsGround);
                if (CzyPodZiem)
                {
                    print("POD ZIEMIA");
                    Usun();
                }
            }
            // Ground at the Sprawdzacz point sets Speed to zero; if PoczekajChwile is running, its
            // next tick sets a new speed.
            bool czyKolPrzed = (bool)Physics2D.OverlapPoint(Sprawdzacz.position, whatIsGround);
            if (czyKolPrzed)
            {
                Speed = 0.0f;
            }
        }
    }
    /// <summary>
    /// Runs while the object stays active; ArmiaSkr.Atak is called only while a Kulka instance
    /// exists.
    /// </summary>
    IEnumerator AtakArmi()
    {
        while (true)
        {
            yield return new WaitForSeconds(3.0f);
            if (Kulka.instance != null)
            {
                ArmiaSkr.Atak();
            }
        }
        
    }

	void Update () 
    {
        GroundCheck2();
        // While hit, the velocity is left to the knock-back from DostalE instead of being forced
        // to SpeedSmoth.
        if (!hit)
        {
            SpeedSmoth = Mathf.SmoothDamp(SpeedSmoth, Speed, ref Vel2, 0.5f);
            rigidbody2D.velocity = new Vector2(SpeedSmoth, rigidbody2D.velocity.y);
        }

       // eulerAngles.z runs from 0 to 360. A tilt between 45 and 180 gives 1 and one between 180
       // and 315 gives −1, and AddAngularForce then pushes against that sign. For example, a tilt
       // of 60 degrees lowers angular velocity by AngleForce each physics step, while exactly 180
       // gives 0.
       AngleRig = trans.eulerAngles.z;
       if (AngleRig > 45 && AngleRig < 180)
       {
           Obrot = 1.0f;
        }else
        {
            if (AngleRig > 180 && AngleRig < 315)
            {
                Obrot = -1.0f;
            }
            else
            {
                Obrot = 0;
            }
        }

        float Pred = rigidbody2D.velocity.x;
        // The wheels turn 4 degrees per unit of horizontal speed each second, clockwise when
        // moving right.
        Kola[0].Rotate(new Vector3(0,0,-Pred*4*Time.deltaTime));
        Kola[1].Rotate(new Vector3(0,0,-Pred*4*Time.deltaTime));

	}
    /// <summary>
    /// Kill path: the Kulka notice, an explosion effect, camera shake, sound, debris and boss
    /// bookkeeping, then a despawn back to pool "P".
    /// </summary>
    public void Zabij()
    {
        Kulka.instance.KsiazeZlapany();
        PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2, transform.position, Quaternion.identity);
        Camera_T.instance.Shake(0.5f, 5.5f);
        AudioManager.instance.Audio3FromString(AudioKontener.instance.ExploKaroca, UnityEngine.Random.Range(0.89f, 1.22f), 1.0f);

        SpamSkrawki();
        if (Boss)
        {
           
            Master.instance.IloscBosowNaScenie -= 1;
            if (Master.instance.IloscBosowNaScenie <= 0)
            {
                Master.instance.EndBossFight(trans.position);
            }
        }
        PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
    }
    /// <summary>
    /// Three debris prefabs are loaded from Resources and thrown away from the fourth entry of
    /// Kulka's WagonLista, so that list needs at least four entries. Each piece has its own speed
    /// scale and spin, and the second and third weight the horizontal part more.
    /// </summary>
    void SpamSkrawki()
    {
        Transform Skr1 = Resources.Load("Prefab/Skr_", typeof(Transform)) as Transform;
        Transform Skr2 = Resources.Load("Prefab/Skr_1", typeof(Transform)) as Transform;
        Transform Skr3 = Resources.Load("Prefab/Skr_2", typeof(Transform)) as Transform;

        Transform Skr1d = PathologicalGames.PoolManager.Pools["P"].Spawn(Skr1, trans.position, Quaternion.identity);
        Vector3 Kier = trans.position - Kulka.instance.WagonLista[3].transform.position;
        Kier = Kier.normalized;
        Skr1d.rigidbody2D.velocity = new Vector2(Kier.x, Kier.y) * 500;
        Skr1d.rigidbody2D.angularVelocity = 200;

        Transform Skr2d = PathologicalGames.PoolManager.Pools["P"].Spawn(Skr2, trans.position, Quaternion.identity);
        Kier = trans.position - Kulka.instance.WagonLista[3].transform.position;
        Kier = Kier.normalized;
        Skr2d.rigidbody2D.velocity = new Vector2(Kier.x*1.5f, Kier.y) * 400;
        Skr2d.rigidbody2D.angularVelocity = -600;

        Transform Skr3d = PathologicalGames.PoolManager.Pools["P"].Spawn(Skr3, trans.position, Quaternion.identity);
        Kier = trans.position - Kulka.instance.WagonLista[3].transform.position;
        Kier = Kier.normalized;
        Skr3d.rigidbody2D.velocity = new Vector2(Kier.x * 2, Kier.y) * 250;
        Skr3d.rigidbody2D.angularVelocity = -300;
    }
    /// <summary>
    /// The activeSelf check keeps a car that is already despawned from being despawned or uncounted
    /// twice; a boss lowers the count before the end-of-fight check.
    /// </summary>
    void Usun()
    {
        if (gameObject.activeSelf)
        {
            if (Boss && --Master.instance.IloscBosowNaScenie <= 0)
                Master.instance.EndBossFight(trans.position);
            PathologicalGames.PoolManager.Pools["P"].Despawn(trans);
        }
    }

    void GroundCheck()
    {
        Vector3 MyStartpos = new Vector3(Obiekty[0].position.x - 3, Obiekty[0].position.y, 0);
        Vector3 MyStartpos2 = new Vector3(Obiekty[0].position.x + 3, Obiekty[0].position.y, 0);
        RaycastHit2D hit = Physics2D.Raycast(MyStartpos, new Vector3(0, -10, 0), 400, PodlozeMAska);
        RaycastHit2D hit2 = Physics2D.Raycast(MyStartpos2, new Vector3(0, -10, 0), 400, PodlozeMAska);
        
        if (hit.collider != null && hit2.collider != null)
        {
            Vector3 Kier = (Vector3)hit2.point - hit.point;
            Angle = Mathf.Atan2(Kier.y, Kier.x) * Mathf.Rad2Deg;
        }    
        AngleSmoth = Mathf.SmoothDampAngle(AngleSmoth, Angle, ref Vel, 0.1f);
        Obiekty[0].eulerAngles = new Vector3(Obiekty[0].eulerAngles.x, Obiekty[0].eulerAngles.y, AngleSmoth);
    }
    void GroundCheck2()
    {
        // Two rays from 3 units left and right of Obiekty[1] aim down up to 400, and the slope
        // between their hits sets the target tilt; hits at (−3, 0) and (3, 6) give 45 degrees.
        // When both rays hit, KonGround becomes true if the left ray's distance is under 20.
        Vector3 MyStartpos = new Vector3(Obiekty[1].position.x - 3, Obiekty[1].position.y, 0);
        Vector3 MyStartpos2 = new Vector3(Obiekty[1].position.x + 3, Obiekty[1].position.y, 0);
        RaycastHit2D hit = Physics2D.Raycast(MyStartpos, new Vector3(0, -10, 0), 400, PodlozeMAska);
        RaycastHit2D hit2 = Physics2D.Raycast(MyStartpos2, new Vector3(0, -10, 0), 400, PodlozeMAska);

        if (hit.collider != null && hit2.collider != null)
        {
            Vector3 Kier = (Vector3)hit2.point - hit.point;
            Angle1 = Mathf.Atan2(Kier.y, Kier.x) * Mathf.Rad2Deg;

            if (hit.distance < 20)
            {
                // The flag is written only when it changes, so the mute setter runs only on
                // takeoff or landing.
                if (!KonGround)
                {
                    KonGround = true;
                }
            }
            else
            {
                if (KonGround)
                {
                    KonGround = false;
                }
            }
        }
        else
        {
            if (KonGround)
            {
                KonGround = false;
            }
        }
        // Without both hits Angle1 keeps its last value, so the tilt holds steady.
        AngleSmoth1 = Mathf.SmoothDampAngle(AngleSmoth1, Angle1, ref Vel1, 0.1f);
        Obiekty[1].eulerAngles = new Vector3(Obiekty[1].eulerAngles.x, Obiekty[1].eulerAngles.y, AngleSmoth1);
    }
    /// <summary>
    /// Starts the chase at twice Master.OldVel and hides Wykrywacz.
    /// </summary>
    public void Run()
    {
        print("RUN");
        Wykrywacz.SetActive(false);
        Speed = Master.instance.OldVel * 2;
        StartCoroutine(PoczekajChwile());
    }

    float Liczba;
    /// <summary>
    /// Every 0.15 seconds: past 95% of the screen width, speed is half of OldVel. If the ball is
    /// ahead, speed is OldVel times 1.5 plus a random offset fixed for this run, and Liczba resets
    /// to 2. Otherwise Liczba shrinks by 0.02 each tick, so the car slows down relative to OldVel;
    /// starting from 1.3, ten ticks bring it to 1.1.
    /// </summary>
    IEnumerator PoczekajChwile()
    {
        Liczba = 1.3f;
        float rand = UnityEngine.Random.Range(-0.214f, 0.545f);
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.15f);
            Liczba -= 0.02f;
            Vector2 NAEkranie = Master.instance.Kamera2d.WorldToScreenPoint(trans.position);
            float XnaEkr = NAEkranie.x / Screen.width;
            if (XnaEkr > 0.95f)
            {
                Speed = Master.instance.OldVel / 2f;
            }else
            {
                if (Kulka.instance.trans.position.x > trans.position.x)
                {
                    Speed = Master.instance.OldVel * (1.5f + rand);
                    Liczba = 2.0f;
                }
                else
                {
                    Speed = Master.instance.OldVel * Liczba;
                }
            }
        }
    }

    /// <summary>
    /// Knock-back starts and Liczba is set to 2 before the damage is applied. At zero life the car
    /// is killed; otherwise the life bar appears and shows the remaining fraction, so 60 of 100
    /// shows 0.6, and slow motion runs when SplitChance returns true.
    /// </summary>
    public void Dostal(Vector3 Poz,float Moc)
    {
        StartCoroutine(DostalE(Poz));
        Liczba = 2;
        Life -= Moc;
        if (Life <= 0)
        {
            Zabij();
        }
        else
        {
            if (!PrelSkr.gameObject.activeSelf)
            {
                PrelSkr.gameObject.SetActive(true);
            }
            if (ExtRandom<bool>.SplitChance())
            {
                Master.instance.SlowMotion(0.5f, 0.1f, 0.1f, 0.5f);
            }
            PrelSkr.SetLife(Life/LifeSetup);
            DemageSkr.Uszkodzony(Life/LifeSetup);
            Master.instance.PartDymKol = Color.white;
            PathologicalGames.PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, transform.position, Quaternion.identity);
            AudioManager.instance.Audio3FromString("Exp", UnityEngine.Random.Range(0.89f, 1.22f), 1.0f);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only contacts on layer 24 do damage, 2 each time, and none while the car is already in a
        // hit.
        if (other.gameObject.layer == 24)
        {
            if (!hit)
            { 
                Dostal(other.gameObject.transform.position, 2.0f);
            }
        }
    }
    /// <summary>
    /// Waits to the end of the frame before disabling the collider, then throws the car up at 300
    /// and forward at 1.5 times the ball's horizontal speed. SpeedSmoth is set to that same speed,
    /// so Update's easing continues from it once hit clears after 0.8 seconds.
    /// </summary>
    IEnumerator DostalE(Vector3 Poz)
    {
        hit = true;
        yield return new WaitForEndOfFrame();
        collider2D.enabled = false;
        Vector3 Kier = Poz - trans.position;
        Kier = Kier.normalized;

        rigidbody2D.velocity = new Vector2(Kulka.instance.rigidbody2D.velocity.x * 1.5f, 300);
        SpeedSmoth = Kulka.instance.rigidbody2D.velocity.x * 1.5f;
        Liczba = 1.2f;

        yield return new WaitForSeconds(0.8f);
        hit = false;
        collider2D.enabled = true;
    }
    public bool Boss = false;
    void FixedUpdate()
    {
        AddAngularForce(Obrot);
    }
    public bool KonGroundT;
    /// <summary>
    /// Mutes the engine sound while off the ground and unmutes it on landing.
    /// </summary>
    public bool KonGround
    {    
        get
        {
            return KonGroundT;
        }
        set{

            KonGroundT = value;
            if (!KonGroundT)
            {
                KonAudio.mute = true;
            }else
            {
                KonAudio.mute = false;
            }
           
        }    
    }
    public AudioSource KonAudio;

    /// <summary>
    /// Zero input adds nothing; any other input changes angular velocity against its sign, scaled
    /// by AngleForce.
    /// </summary>
    public void AddAngularForce(float input)
    {
        if (input == 0)
             return;

        rigidbody2D.angularVelocity += -input * AngleForce;
    }
}
