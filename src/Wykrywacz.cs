/*
 * Trails its owner and starts the owner's action once Kulka catches up. On enable it takes the
 * owner's transform as Matka. At the end of each frame it places itself 300 units below Matka and
 * OldVel times 1.2 to its left. When Kulka's x reaches it, Akcja runs once and the loop stops.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Wykrywacz : MonoBehaviour
{
    public Wrog WrogSkr;
    public Car CarSkr;
    public Ptak PtakSkr;
    public int AkcjaState;

    public Transform Matka;
    Transform trans;

    public LayerMask MaskaDoWukrycia;
    public bool Poczekaj;
    public float Zasieg = 30;

    // Use this for initialization
    void Awake()
    {
        trans = transform;
    }

    void OnEnable()
    {
        Poczekaj = false;

        trans = transform;
        // If more than one owner field is set, the last assignment wins: Ptak over Car over Wrog.
        if (WrogSkr!=null)
        { Matka = WrogSkr.trans; }
        if (CarSkr != null)
        { Matka = CarSkr.trans; }
        if (PtakSkr != null)
        { Matka = PtakSkr.trans; }
        StartCoroutine(Wykrywaj());
    }

    IEnumerator Wykrywaj()
    {
        while (!Poczekaj)
            
        {
            yield return new WaitForEndOfFrame();
            if (Kulka.instance != null)
            {
                // Example: an owner at x 1000 with OldVel 100 puts the sensor at 880, so the
                // action starts when Kulka is 120 units short of the owner.
                trans.position =
                    new Vector3(Matka.position.x - Master.instance.OldVel * 1.2f, Matka.position.y - 300, trans.position.z);
            if (trans.position.x <= Kulka.instance.trans.position.x )
            {
                StartCoroutine(Akcja());
            }
            }
        }
    }
    IEnumerator Akcja()
    {
        Poczekaj = true;
        if (WrogSkr!=null)
        {
            if (WrogSkr.StateId != AkcjaState)
            {
                WrogSkr.State(AkcjaState);
            }
        }
        if (CarSkr != null)
        { CarSkr.Run(); }
        if (PtakSkr != null)
        { PtakSkr.Run(); }
        // Clearing Poczekaj after 25 seconds does not restart Wykrywaj; only a new OnEnable does.
        yield return new WaitForSeconds(25);
        Poczekaj = false;
    }
}
