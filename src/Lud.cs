/*
 * Breaks a structure apart the first time a layer 12 or layer 10 collider enters it. Rozwal turns
 * its collider into a trigger, notifies BudowlaSkr and spawns snow particles. It then spawns one
 * DoSpamowania piece per Poz point, one frame apart, flings each away from the hit, and finally
 * deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class Lud : MonoBehaviour
{
    public Transform[] Poz;
    public bool Koniec;
    public Transform DoSpamowania;
    public PolygonCollider2D Kol;
    public Budowla BudowlaSkr;

    IEnumerator Start()
    {
        // The collider is fetched one frame late, so a hit before then skips the trigger switch,
        // the notification and the particles.
        yield return null;
        Kol = gameObject.GetComponent<PolygonCollider2D>();
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 12 || other.gameObject.layer == 10)
        {
            if(!Koniec)
            {
                Koniec = true;
                StartCoroutine(Rozwal(other.transform.position));
            }
        }
    }

    IEnumerator Rozwal(Vector2 pozKol)
    {
        if (Kol)
        {
            Kol.isTrigger = true;
            BudowlaSkr.Rozwalona();
            PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.PartikleSnow, transform.position, Quaternion.identity);
        }

        foreach (Transform poz in Poz)
        {
            yield return null;
            Transform nowyLud = PathologicalGames.PoolManager.Pools["P"].Spawn(DoSpamowania, poz.position, Quaternion.identity);
            Vector2 Dir = pozKol - new Vector2(nowyLud.position.x, nowyLud.position.y);
            Dir = Dir.normalized; Rigidbody2D Rig = nowyLud.rigidbody2D;
            Rig.velocity = Vector2.zero;
            Rig.angularVelocity = 0;
            yield return new WaitForFixedUpdate();
            Rig.velocity = Vector2.zero;
            // Dir points from the piece to the hit, so -200 flings the piece away at 200 units per
            // second.
            Rig.velocity = Dir * -200;
            Rig.angularVelocity = Random.Range(-50, 50);
        }
        gameObject.SetActive(false);
        yield return null;
    }
}
