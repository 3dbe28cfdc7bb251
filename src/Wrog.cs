/*
 * Drives one pooled enemy: its speed and facing, a per-spawn checking loop, scripted behaviour
 * coroutines and its death. Setting Speed updates the Run animation and flips Kierunek, which in
 * turn turns the animated body. Update then pushes Speed into the Rigidbody2D and eases its tilt
 * toward the angle GroundCheck measures. OnSpawned resets state and starts StartE, which despawns
 * the enemy when it is too far behind the player, near the level end or inside ground. A Wykrywacz
 * calls State to start a behaviour, and trigger contacts set the knockback vector wektor before
 * Zabij despawns the enemy and launches a RycerzDeth body with it.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Wrog : MonoBehaviour
{
    /// <summary>
    /// Backing field of Speed; writing it directly skips the animation and facing updates in the
    /// Speed setter.
    /// </summary>
    public float SpeedTemp;
    /// <summary>
    /// Backing field of Kierunek; writing it directly leaves the body unturned.
    /// </summary>
    public int KierunekTemp;
    /// <summary>
    /// Horizontal speed as applied by Update. Zero turns the Run animation off and any other value
    /// turns it on, unless frozen. The sign changes facing only when it disagrees with Kierunek,
    /// and zero leaves facing alone: Speed = -150 with Kierunek 1 gives Kierunek -1, and a later
    /// Speed = 0 keeps -1.
    /// </summary>
    public float Speed
    {
        get
        {
            return SpeedTemp;
        }
        set
        {
            SpeedTemp = value;
            if (SpeedTemp==0)
            {
                if (!Zamrozony)
                {Anim.SetBool("Run", false);}
            }
            else
            {
                 if (!Zamrozony)
                {Anim.SetBool("Run", true);}
            }
            if (SpeedTemp < 0 && Kierunek >= 0)
            { Kierunek = -1; }
            if (SpeedTemp > 0 && Kierunek <= 0)
            { Kierunek = 1; }
        
        }
    }
    /// <summary>
    /// Facing: exactly 1 turns the Anim transform to 180 degrees yaw and every other value turns it
    /// to 0. While frozen the value is stored but the body is not turned.
    /// </summary>
    public int Kierunek
    {
        get
        {
            return KierunekTemp;
        }
        set
        {
            KierunekTemp = value;
            if (KierunekTemp == 1)
            {
                if (!Zamrozony)
                { Anim.transform.localEulerAngles = new Vector3(0, 180, 0); }
            }
            else
            {
                if (!Zamrozony)
                { Anim.transform.localEulerAngles = new Vector3(0, 0, 0); }
            }
        
        }
    }
    public Armia ArmiaSkr;
    public int IdArm;
    public Rigidbody2D Rig;
    public LayerMask PodlozeMAska;
    public Transform trans;
    public Vector3 TargRot;
    public Transform Trzymak;
    //Wlocznik
    public Transform WluczniaKont;
    public Transform Nabuj;
    public Animator Anim;
    float AngleSmoth;
    float Vel;
    public int StateId;
    public bool Wlocznik;
    public Transform RycerzDeth;
    Vector3 PozZabijaka;
    public AudioClip[] SKiled;
    public string NabujNazwa;
    public float NabujForceX = 100f;
    public float Odl;
    public string DzwiekStrzalu = "Whoosh";
    public Wykrywacz WykrSkr;
    public float MaxSpeed = 300;
    /// <summary>
    /// The setter runs its effects on every assignment. Assigning true twice spawns the ice effect
    /// twice and counts IloscZamrozonych twice, which is why OnTriggerEnter2D checks the flag
    /// first. Unfreezing hides Lud, re-enables the Animator and shows Zabijak.
    /// </summary>
    public bool Zamrozony
    {
        get
        {
            return ZamrozonyT;
        }
        set
        {
            ZamrozonyT = value;
            if (!Zamrozony)
            {
                if (Lud != null)
                {
                    Lud.SetActive(false);
                    Anim.enabled = true;
                }
                if (Zabijak != null)
                { Zabijak.gameObject.SetActive(true); }
            }
            else
            {


                if (Zamrozony)
                {
                    // Particle colour and size are written to shared Master fields just before
                    // Spawn, so they affect the spawned effect only if it reads them at that
                    // point.
                    Master.instance.PartKol = Color.white;
                    Master.instance.PartSize = 40;
                    PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, trans.position, Quaternion.identity);
                    AudioManager.instance.Audio2FromString("IceFroz", Random.Range(0.89f, 1.22f), 1f);
                    Master.instance.IloscZamrozonych++;
                    if (Lud != null)
                    {
                        Lud.SetActive(true);
                        // Turning the Animator off holds the current pose while Lud is shown; the
                        // Speed and Kierunek setters also leave Anim alone while frozen.
                        Anim.enabled = false;
                    }
                    if (Zabijak != null)
                    { Zabijak.gameObject.SetActive(false); }
                }
            }
        
        }
    }
    float Angle;
    public LayerMask whatIsGround;
    public Transform Zabijak;
    public bool PodWoda;
    public GameObject Lud;
    public bool ZamrozonyT;
    public bool OkrzykNaPowitanie;
    public int IleMamKasy=1;
    public int Nagroda=5;
	// Use this for initialization

    void Awake()
    {trans = transform;
    // Loads the projectile prefab by name from a Resources folder under Prefab, replacing whatever
    // Nabuj held; Atak and AtakLucznik spawn this prefab.
    Nabuj = Resources.Load("Prefab/" + NabujNazwa, typeof(Transform)) as Transform;
    }

    /// <summary>
    /// Every half second this refreshes the ground angle. When a player exists, it despawns the
    /// enemy if it is more than 300 units left of the player, within 100 units of PozKoniec.x or
    /// beyond it, or overlapping whatIsGround. Example: player at x 1000 and enemy at x 650 gives
    /// 650 &lt; 700, so Usun is called.
    /// </summary>
    IEnumerator StartE()
    {

        while (gameObject.activeSelf)
        {
            GroundCheck();
            yield return new WaitForSeconds(0.5f);

            if (Master.instance.Player != null)
            {
                if (trans.position.x < Master.instance.Player.position.x - 300)
                { Usun(); }
                if (trans.position.x > Master.instance.PozKoniec.x - 100)
                { Usun(); }
                
                
                bool CzyPodZiem = Physics2D.OverlapPoint(trans.position, whatIsGround);
                if (CzyPodZiem)
                { print("POD ZIEMIA"); Usun(); }
            }
        }
        

    }

    /// <summary>
    /// Pool spawn hook that resets the per-life fields, since a reused instance keeps the values of
    /// its previous life. Zamrozony is reset first so that Lud, the Animator and Zabijak are
    /// restored before Speed and Kierunek touch Anim.
    /// </summary>
    void OnSpawned()
    {
        Zamrozony = false;
        Speed = 0;
        StateId = 0;
        Trzymak.gameObject.SetActive(true);
        Kierunek = -1;
        WykrSkr.Poczekaj = false;
        OkrzykNaPowitanie = false;

        // Default knockback for a death that comes before any trigger has set wektor, for example
        // a direct call to Zabij.
        wektor = new Vector3(0.5f,0.7f, 0);

        // Started on every spawn, so each reuse from the pool gets its own checking loop.
        StartCoroutine(StartE());
        PodWoda = false;
    }
    void OnDespawned()
    {
        // Restores collider and rigidbody settings for the next life and enables the detector
        // again, whose OnEnable clears Poczekaj and restarts its loop.
        collider2D.isTrigger = false;
        rigidbody2D.isKinematic = false;
        WykrSkr.gameObject.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
        // Under water the enemy moves at a third of Speed even when frozen. On land a frozen enemy
        // has both velocity axes set to zero every frame, so it also does not fall.
        if (!PodWoda)
        {
            if (!Zamrozony)
            { Rig.velocity = new Vector2(Speed, Rig.velocity.y); }
            else if (Zamrozony)
            { Rig.velocity = Vector2.zero; }
        }
        else
        {
            Rig.velocity = new Vector2(Speed / 3, Rig.velocity.y);
        }
        // Eases the body rotation toward the GroundCheck angle over about 0.1 seconds instead of
        // snapping to it.
        AngleSmoth = Mathf.SmoothDampAngle(AngleSmoth, Angle, ref Vel, 0.1f);
        rigidbody2D.rotation = AngleSmoth;
	}
    
    /// <summary>
    /// Measures the slope under the enemy with two rays cast 20 units straight down from 3 units to
    /// either side. Example: hits at (-3, 0) and (3, 6) give diff (6, 6) and an Angle of 45
    /// degrees. If either ray misses, Angle keeps its previous value.
    /// </summary>
    void GroundCheck()
    {
        Vector3 one = new Vector3(trans.position.x - 3, trans.position.y, 0) ;
        Vector3 two = new Vector3(trans.position.x + 3, trans.position.y, 0) ;

        RaycastHit2D hitOne = Physics2D.Raycast(one, new Vector3(0, -1, 0), 20, PodlozeMAska);
        RaycastHit2D hitTwo = Physics2D.Raycast(two, new Vector3(0, -1, 0), 20, PodlozeMAska);

        if (hitOne.collider != null && hitTwo.collider != null)
        {
            Vector3 diff = hitTwo.point - hitOne.point;
            Angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        }
    }
    /// <summary>
    /// StateId is set before StateE starts. The looping states re-check StateId only at the top of
    /// each pass, so an older state's coroutine may finish its current pass after a switch.
    /// </summary>
    public void State(int id)
    {
        StateId = id;
        StartCoroutine(StateE(id));
    }
    IEnumerator StateE(int id)
    {
        if (id == 3)
        {
            Speed = 0;
            Anim.Play("Atack", 0);
            // Volume falls with distance from the player and is capped at 1: distance 400 gives
            // 0.25, and distance 50 gives 2, which becomes 1. The same formula is used for every
            // distance-based sound here.
            float Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
            Volumeee = Volumeee > 1 ? 1 : Volumeee; 
            AudioManager.instance.Audio1FromString("A_Wlucz", Random.Range(0.89f, 1.12f), Volumeee);
                
            yield return new WaitForSeconds(0.7f);
            // Goes through State rather than StateE so that StateId becomes 4 as well.
            State(4);
        }
        if (id == 4)
        {
            // The int overload of Random.Range excludes the upper bound, so this gives 120 to 249.
            // The loop below only keeps the coroutine waiting while the state lasts.
            Speed = Random.Range(120, 250);
            while (StateId == 4)
            {
                float rand = Random.Range(8, 15);
                yield return new WaitForSeconds(rand);
            }
            
        }
        //Tarczownik
        if (id == 5)
        {
            yield return new WaitForSeconds(Random.Range(0f, 0.9f));
            // Speed follows the player's OldVel. Below MaxSpeed it is scaled; otherwise it is
            // MaxSpeed with an integer jitter of -20 to 19. Example: MaxSpeed 300 and OldVel 200
            // give 220 here and 180 with the 0.9 factor below.
            if (Master.instance.OldVel < MaxSpeed)
            { Speed = Master.instance.OldVel * 1.1f; }
            else
            { Speed = MaxSpeed + Random.Range(-20, 20); }


            // One cycle of this loop runs about a second slightly slower than the player, then two
            // seconds of attack slightly faster, then two sounds. It ends with a 3.5 second stop
            // facing backwards before moving forward again at a random speed.
            while (StateId == 5)
            {
                float Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
                Volumeee = Volumeee > 1 ? 1 : Volumeee; 
                AudioManager.instance.Audio1FromString(AudioKontener.instance.AAA[UnityEngine.Random.Range(0, AudioKontener.instance.AAA.Length)], Random.Range(0.89f, 1.12f), Volumeee);
                if (Master.instance.OldVel < MaxSpeed)
                { Speed = Master.instance.OldVel * 0.9f; }
                else
                { Speed = MaxSpeed + Random.Range(-20, 20); }
                Kierunek = 1;
                yield return new WaitForSeconds(Random.Range(0.9f, 1.2f));
                if (Master.instance.OldVel < MaxSpeed)
                { Speed = Master.instance.OldVel * 1.1f; }
                else
                { Speed = MaxSpeed + Random.Range(-20, 20); }
                Anim.Play("Atack", 0);
                yield return new WaitForSeconds(2f);
                if (Master.instance.OldVel < MaxSpeed)
                { Speed = Master.instance.OldVel * 0.9f; }
                else
                { Speed = MaxSpeed + Random.Range(-20, 20); }
                
                Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
                Volumeee = Volumeee > 1 ? 1 : Volumeee; 
                AudioManager.instance.Audio1FromString(
                    AudioKontener.instance.TarczownikAtak[UnityEngine.Random.Range(0, AudioKontener.instance.TarczownikAtak.Length)], 
                    Random.Range(0.89f, 1.12f), Volumeee);
                yield return new WaitForSeconds(1);
                Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
                Volumeee = Volumeee > 1 ? 1 : Volumeee; 
                AudioManager.instance.Audio2FromString(AudioKontener.instance.Metal_Pac, Random.Range(0.89f, 1.12f), Volumeee);
                Speed = 0;
                // Setting Speed to 0 never changes Kierunek, so facing backwards has to be set
                // explicitly.
                Kierunek = -1;
                
                yield return new WaitForSeconds(3.5f);
                Kierunek = 1;
                Speed = Random.Range(120, 250);
                
            }
        }
        // Lukcznik
        if (id == 6)
        {
            Anim.Play("Atack_GdyStoi", 0);
            float Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
            Volumeee = Volumeee > 1 ? 1 : Volumeee; 
            AudioManager.instance.Audio3FromString(AudioKontener.instance.ChargeA[UnityEngine.Random.Range(0, AudioKontener.instance.ChargeA.Length)], Random.Range(0.89f, 1.12f), Volumeee);
            yield return new WaitForSeconds(Random.Range(0.26f, 0.6f));


            if (Master.instance.OldVel < MaxSpeed)
            { Speed = Master.instance.OldVel * 1.1f; }
            else
            { Speed = MaxSpeed + Random.Range(-20, 20); }
            
            
            // liczba grows by 0.1 each pass and lowers the factors 1.1 - liczba and 1 - liczba, so
            // the archer gradually drops back. With OldVel 200, the pass with liczba 0.2 uses 180.
            // Once liczba passes 1.1 the factor is negative, so Speed becomes negative and the
            // setter turns the archer backwards.
            float liczba = 0;
            // Ends when the state changes or water is entered; both are checked only at the start
            // of each pass.
            while (StateId == 6 && !PodWoda)
            {
                if (Master.instance.OldVel < MaxSpeed)
                { Speed = Master.instance.OldVel * (1.1f - liczba); }
                else
                { Speed = MaxSpeed + Random.Range(-20, 20); }



                yield return new WaitForSeconds(1);
                // The archer counts as blocked when the body moves slower than 50 although Speed
                // asks for more. It then backs off briefly, stops and fires while standing.
                if (rigidbody2D.velocity.x < 50 && Speed > 50)
                {
                    Kierunek = -1;
                    Speed = Random.Range(80, 240);

                    yield return new WaitForSeconds(Random.Range(0.56f, 1.12f));
                    Speed = 0;
                    Anim.Play("Atack_GdyStoi", 0);
                    yield return new WaitForSeconds(2.5f);

                }
                

                // When the player is slow (OldVel below 100) and the archer is more than 20 units
                // ahead, it stops, faces back and fires before moving on.
                if (Master.instance.OldVel < 100)
                {
                    if (Master.instance.Player.position.x + 20 < trans.position.x)
                    {
                        Speed = 0;
                        Kierunek = -1;
                        Anim.Play("Atack_GdyStoi", 0);
                        yield return new WaitForSeconds(0.5f);
                        Speed = Random.Range(100, 150);
                        yield return new WaitForSeconds(0.5f);
                    }
                    else
                    {
                        if (Master.instance.OldVel < MaxSpeed)
                        { Speed = Master.instance.OldVel * 1f; }
                        else
                        { Speed = MaxSpeed + Random.Range(-20, 20); }
                    }
                }
                else
                {
                    if (Master.instance.OldVel < MaxSpeed)
                    { Speed = Master.instance.OldVel * 1f; }
                    else
                    { Speed = MaxSpeed + Random.Range(-20, 20); }
                }

                // When the archer is more than 500 units ahead of the player, it waits facing back
                // and re-checks every 0.1 seconds until it is within 200. It then fires and sets
                // off again.
                if (trans.position.x - Master.instance.Player.position.x > 500)
                {
                    Speed = 0; Kierunek = -1;
                    while (trans.position.x - Master.instance.Player.position.x > 200)
                    {
                        yield return new WaitForSeconds(0.1f); Kierunek = -1; Speed = 0;
                    }
                    Anim.Play("Atack_GdyStoi", 0);
                    yield return new WaitForSeconds(1);
                    Kierunek = 1;
                    Speed = Random.Range(100, 200) * (1.1f - liczba);
                }



                Anim.Play("Atack", 0);
                // Unlike the other speed updates in this state, this one applies no MaxSpeed cap.
                Speed = Master.instance.OldVel * (1 - liczba);
                yield return new WaitForSeconds(1.5f);

                if (rigidbody2D.velocity.x < 50 && Speed > 50)
                {
                    Kierunek = -1;
                    Speed = Random.Range(80, 240);
                    print("Cofam");
                    yield return new WaitForSeconds(Random.Range(0.56f, 1.12f));
                    Speed = 0;
                    Anim.Play("Atack_GdyStoi", 0);
                    yield return new WaitForSeconds(2.5f);


                }


                if (Master.instance.OldVel < MaxSpeed)
                { Speed = Master.instance.OldVel * (1.1f - liczba); }
                else
                { Speed = MaxSpeed + Random.Range(-20, 20); }

                yield return new WaitForSeconds(1.5f);
                liczba += 0.1f;
            }
            // After water contact the archer only moves forward at 50 to 149, with a new value
            // each second, for as long as the coroutine runs.
            if (PodWoda)
            {
                while (true)
                {
                    Speed = Random.Range(50, 150);
                    yield return new WaitForSeconds(1);
                }
            }
                
        }
    }
    Vector3 wektor;
    /// <summary>
    /// Sets the knockback vector from the contact and kills the enemy. The layer checks form two
    /// separate chains, but a single contact matches at most one branch because an object has one
    /// layer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 11)
        {
            PozZabijaka = other.gameObject.transform.position;
            // Knockback points away from the third entry of WagonLista, with the vertical part
            // made non-negative and scaled by twice OldVel. Example: a wagon at offset (-3, -4)
            // gives normalized (-0.6, -0.8), negated (0.6, 0.8), and with OldVel 100 the vector
            // (120, 160).
            wektor = Kulka.instance.WagonLista[2].transform.position - trans.position;

            wektor = -wektor.normalized;
            Vector2 wek = new Vector2(wektor.x * 1f, Mathf.Abs(wektor.y)) * (Master.instance.OldVel * 2f);
            wektor = new Vector3(wek.x, wek.y, 0);
            this.Zabij();
        }
        //ptaki
        else if (other.gameObject.layer == 22)
        {
            wektor = other.transform.position - trans.position;

            wektor = -wektor.normalized;
            // Pushes away from the contact, with the vertical part doubled, forced upward and the
            // whole vector scaled by 300.
            Vector2 wek = new Vector2(wektor.x, Mathf.Abs(wektor.y * 2)) * 300;
            wektor = new Vector3(wek.x, wek.y, 0);
            this.Zabij();
        }


        if (other.gameObject.layer == 24)
        {if (other.gameObject.tag == "F")
        {
            // Tag F only freezes and does not kill; checking the flag first avoids running the
            // freeze effects again.
            if (!Zamrozony) Zamrozony = true;
        }
        else
        { 
        wektor = other.transform.position - trans.position;

            wektor = -wektor.normalized;
            // The horizontal push is 350 times the normalized x, and the vertical push is a fixed
            // 350.
            Vector2 wek = new Vector2(wektor.x * 5, 5) * 70;
            wektor = new Vector3(wek.x, wek.y, 0);
        
            this.Zabij();
        }}
        else if (other.gameObject.layer == 19)
        {
            // PodWoda is set before Zabij. wektor keeps its last value, or the spawn default if no
            // contact has changed it.
            PodWoda = true;
            Zabij();
        }
        //Ogien
        else if (other.gameObject.layer == 30)
        {
            Master.instance.PartDymKol = Color.black;
            Master.instance.PartSize = 10;
            Master.instance.PartSpeed = 500;
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartOwca_, transform.position, Quaternion.identity);
            
            this.Zabij();
        }
        
    }
    /// <summary>
    /// SpamujDeth despawns the enemy and spawns the body first. The enemy then leaves Master's
    /// list, a death sound plays (an ice sound when frozen), the combo counter runs and the army is
    /// told once. Clearing ArmiaSkr stops a later Zabij from reporting again.
    /// </summary>
    public void Zabij()
    {
        SpamujDeth();
        Master.instance.Wrogowie.Remove(trans);
        
        if (!Zamrozony)
        { AudioManager.instance.Audio2S
            (SKiled[Random.Range(0, SKiled.Length)],
        Random.Range(0.78f, 1.23f), 1); }
        else
        {
            AudioManager.instance.Audio2S(AudioKontener.instance.IceChrup[Random.Range(0, AudioKontener.instance.IceChrup.Length)],
        Random.Range(0.78f, 1.23f), 1);
        }
        Master.instance.ZliczanieKombo(trans.position);
        
        if (ArmiaSkr != null)
        {
            ArmiaSkr.Zabity(IdArm);
            ArmiaSkr = null;
        }
    }
    public void SpamujDeth()
    {
        // PodajMonety is written before Score is called, which matters if Score reads it.
        Master.instance.PodajMonety= IleMamKasy;
        Master.instance.Score(Nagroda, trans.position);
        // After the despawn, the body is spawned at this transform's position and rotation, with
        // no spin and the current wektor as its velocity.
        PoolManager.Pools["P"].Despawn(trans);
            Transform rcero = PoolManager.Pools["P"].Spawn(RycerzDeth,
            trans.position, trans.rotation);
            rcero.rigidbody2D.angularVelocity = 0;
            rcero.rigidbody2D.velocity = wektor;
    }
    /// <summary>
    /// Removes the enemy without score or a death body; it is skipped while the object is inactive
    /// or while an army owns it.
    /// </summary>
    public void Usun()
    {
        if (gameObject.activeSelf&&ArmiaSkr==null)
        {
            PoolManager.Pools["P"].Despawn(trans);
            Master.instance.Wrogowie.Remove(trans);
        }
    }
    /// <summary>
    /// Throws one projectile from WluczniaKont with horizontal speed NabujForceX in the facing
    /// direction and a fixed 280 upward; Kierunek -1 and 100 give (-100, 280). Trzymak stays hidden
    /// until the next OnSpawned shows it.
    /// </summary>
    public void Atak()
    {
        Transform wewew =
            PoolManager.Pools["P"].
            Spawn(Nabuj, WluczniaKont.position, WluczniaKont.rotation);
        float Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
        Volumeee = Volumeee > 1 ? 1 : Volumeee; 
        AudioManager.instance.Audio1FromString(DzwiekStrzalu, Random.Range(0.87f, 1.34f), Volumeee);
    wewew.rigidbody2D.velocity =
        new Vector2(Kierunek * NabujForceX, 280);
    Trzymak.gameObject.SetActive(false);
    }
    public void AtakLucznik()
    {
        Transform wewew =
            PoolManager.Pools["P"].
            Spawn(Nabuj, WluczniaKont.position, WluczniaKont.rotation);
        // The archer adds half its distance from the player to the throw: distance 400 with
        // NabujForceX 100 gives 300 horizontally.
        wewew.rigidbody2D.velocity =
    new Vector2(Kierunek * (NabujForceX + ObiektyManager.instance.OdlegloscOdP(trans.position)/ 2), 280);
        float Volumeee = 100 / ObiektyManager.instance.OdlegloscOdP(trans.position);
        Volumeee = Volumeee > 1 ? 1 : Volumeee; 
        AudioManager.instance.Audio1FromString(DzwiekStrzalu, Random.Range(0.87f, 1.34f), Volumeee);

        Trzymak.gameObject.SetActive(false);

    }
}
