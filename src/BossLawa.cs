/*
 * Plays roar, attack, laugh and hurt clips on this object's AudioSource. LawaSpam also drops a
 * lava object onto the ground below Celownik and may follow with a laugh.
 */
using UnityEngine;
using PathologicalGames;

public class BossLawa : MonoBehaviour {

    public LayerMask MaskaZiemi;

    public Transform Celownik;
    public Transform LawaZiemia;
    public AudioClip[] RykDzwiek;
    public AudioClip[] Atak;
    public AudioClip[] SmiechDzwi;
    public AudioClip[] HurthSound;

    public Animator BossAnim;

    void Start()
    {


    }

    void Ryk()
    {
        audio.clip = RykDzwiek[Random.Range(0, RykDzwiek.Length)];
        audio.Play();
    }


    void LawaSpam()
    {
        audio.clip = Atak[Random.Range(0, Atak.Length)];
        audio.Play();

        // Casts straight down from Celownik for at most 150 units, hitting only layers in
        // MaskaZiemi. With no ground in range, no lava spawns and there is no shake or explosion
        // sound.
        RaycastHit2D MojeUderzenie = Physics2D.Raycast(Celownik.position, new Vector3(0,-1,0), 150.0f, MaskaZiemi);
        if (MojeUderzenie.collider != null)
        {
            AudioManager.instance.Audio2FromString("Exp2", 1.0f, 1.0f);
            Camera_T.instance.Shake(0.5f, 10.5f);
            // The hit point is flattened to z 0 before spawning.
            Vector3 MojaPozycja = new Vector3(MojeUderzenie.point.x, MojeUderzenie.point.y, 0);
            PoolManager.Pools["P"].Spawn(LawaZiemia, MojaPozycja, Quaternion.identity);
        }

        if (ExtRandom<bool>.Chance(30, 70))
        {
            Smiech();
        }
    }
  
    void Smiech()
    {
        audio.clip = SmiechDzwi[Random.Range(0, SmiechDzwi.Length)];
        // Restarting the same source cuts off the attack clip.
        audio.Play();

        BossAnim.Play("Smiech", 0, 0);
    }

    public void Hurt()
    {
        audio.clip = HurthSound[Random.Range(0, HurthSound.Length)];
        audio.Play();
    }
}
