/*
 * Plays random roar, attack and laugh clips on this object's AudioSource. PociskSpam also spawns
 * Pocisk at Celownik from pool P and may follow with Smiech, which plays the Smiech animation.
 */
using UnityEngine;
using PathologicalGames;

public class BossFire : MonoBehaviour {

    public Transform Celownik;
    public Transform Pocisk;
    public AudioClip[] RykDzwiek;
    public AudioClip[] Atak;
    public AudioClip[] SmiechDzwi;

    public Animator BossAnim;

	void Start () {

	
	}

    void Ryk()
    {
        audio.clip = RykDzwiek[Random.Range(0, RykDzwiek.Length)];
        audio.Play();
    }


    void PociskSpam()
    {
        audio.clip = Atak[Random.Range(0, Atak.Length)];
        audio.Play();

        PoolManager.Pools["P"].Spawn(Pocisk, Celownik.position, Quaternion.identity);

        if (ExtRandom<bool>.Chance(10, 90))
        {
            // Playing the laugh on the same source restarts it, cutting off the attack clip.
            Smiech();
        }
    }

    void Smiech()
    {
        audio.clip = SmiechDzwi[Random.Range(0, SmiechDzwi.Length)];
        audio.Play();

        BossAnim.Play("Smiech", 0, 0);
    }

}
