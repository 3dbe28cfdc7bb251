/*
 * Runs a boss from CarSkr's events and a half-second polling loop. Non-fatal hits play a hit
 * animation and sound, kills fling the Skwaki pieces, and MegaBossKill runs a long explosion
 * sequence. The poll starts an attack when the boss is ahead of the player and roughly on screen,
 * and wAtaku blocks overlapping attacks.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Boss : MonoBehaviour {

    public Car_ CarSkr;
    public Transform BosObj;
    public Animator BossAnim;
    public bool wAtaku;

    public float OdstepPoAtaku = 4.0f;
    public Color MojKolor = Color.white;
    public float SizePartikli = 30.0f;

    public AudioSource Audio;
    public AudioClip[] HurthSound;
    public AudioClip DethDZweik;

    public Transform[] Skwaki;
    public Transform Explozja;

    void OnEnable()
    {
        wAtaku = false;
        // These subscriptions are removed in OnDisable, so a re-enabled pooled boss gets each
        // event once.
        CarSkr.KillEvent += Killed;
        CarSkr.MegaBossKill += MegaBossKill;
        StartCoroutine(CoJakisCzas());
        BossAnim.Play("Idle", 0, 0);
    }

    void OnDisable()
    {
        CarSkr.KillEvent -= Killed;
        CarSkr.MegaBossKill -= MegaBossKill;
    }

    void OnSpawned()
    {
    }

    void MegaBossKill(bool X)
    {
        StartCoroutine(SlowDeth());
    }

    IEnumerator SlowDeth()
    {
        BossAnim.Play("Deth", 0, 0);

        if (Audio != null)
        {
            Audio.clip = DethDZweik;
            Audio.Play();
        }

        int Liczba = 0;

        Master.instance.SlowMotion(0.3f, 0.2f, 0.2f, 0.8f);
            // Fifty bursts at random gaps of 0.005 to 0.15 s make the sequence last roughly 0.25
            // to 7.5 s of scaled time. Each burst sets Master's particle colour and size, spawns a
            // small particle or an Explozja near the boss, shakes the camera and plays explo2.
            while (Liczba < 50)
            {
                yield return new WaitForSeconds(Random.Range(0.005f, 0.150f));
                Master.instance.PartKol = MojKolor;
                Master.instance.PartSize = SizePartikli * 3;
                if (ExtRandom<bool>.SplitChance())
                {
                    PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, new Vector3(BosObj.position.x + Random.Range(0.0f, 50.5f), BosObj.position.y + Random.Range(10.0f, 90.5f), BosObj.position.z), Quaternion.identity);
                }
                else
                {
                    PoolManager.Pools["P"].Spawn(Explozja, new Vector3(BosObj.position.x + Random.Range(-30.5f, 30.5f), BosObj.position.y + Random.Range(-0.5f, 60.5f), BosObj.position.z), Quaternion.identity);
                }
               Camera_T.instance.Shake(0.5f, 5.5f);
               AudioManager.instance.Audio3FromString("explo2", Random.Range(0.89f, 1.22f), 1.0f);    
               Liczba++;
            }

    }

    void Killed(bool isKilled)
    {
        if (!isKilled)
        {
            BossAnim.Play("Hit", 0, 0);

            if (Audio != null)
            {
                // HurthSound must be non-empty whenever Audio is set, because an empty array gives
                // index 0.
                Audio.clip = HurthSound[Random.Range(0, HurthSound.Length)];
                Audio.Play();
            }

        }

        if (isKilled)
        {
            for (int i = 0; i < Skwaki.Length; i++)
            {
                Transform TraSk = PoolManager.Pools["P"].Spawn(Skwaki[i], new Vector3(BosObj.position.x, BosObj.position.y + Random.Range(0, 90), 0), Quaternion.identity);
                TraSk.rigidbody2D.velocity = new Vector2(Random.Range(0, Master.instance.OldVel * 2), Random.Range(100, 500));
                TraSk.rigidbody2D.angularVelocity = Random.Range(-400, 400);
            }

        }
    }

    IEnumerator CoJakisCzas()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            MojUpdate();
        }
    }

	void MojUpdate () 
    {

        if (Master.instance.Player != null)
        {
            Vector2 BosScreeny = Master.instance.Kamera2d.WorldToScreenPoint(BosObj.position);
            // Screen x divided by width is 0 at the left edge and 1 at the right. The check
            // accepts 0.2 to 1.4, so on a 1000-pixel screen a boss at pixel 1200, beyond the right
            // edge, still attacks.
            float Pozxcxx = BosScreeny.x / Screen.width;

            if (BosObj.position.x > Master.instance.Player.position.x && Pozxcxx > 0.2f && Pozxcxx < 1.4f && !wAtaku && !CarSkr.zabity)
            {
                StartCoroutine(Atak());
            }
        }

	}

    IEnumerator Atak()
    {

        wAtaku = true;

        BossAnim.CrossFade("Atak", 0.3f, 0, 0); // name, fadeLength, layer, normalisedtime

        float Rand = Random.Range(-0.5f,0.8f);
        // With the default 4 s, the lock lasts 3.5 to 4.8 s.
        yield return new WaitForSeconds(OdstepPoAtaku + Rand);
        wAtaku = false;
    }

    void Update()
    {

    }


}
