/*
 * Keeps an object easing toward a point above and to the right of the player, with a ball under it
 * that follows the ground. Start polls each second for Master.instance.Player, and FixedUpdate
 * does nothing until it is found.
 */
using UnityEngine;
using System.Collections;

public class Lawa : MonoBehaviour
{
    public Transform target;
    public Transform trans;
    public Transform KulaLawowa;
    public Transform KoniecRaycasta;
    public LayerMask LayerTrasa;
    public Vector3 StartPoz;
    public MeltaRa.Effects.Trails.SmoothTrail TrailLAwa;
    public float Odleglosc;
    public float NaliczanieSlabosci;

    IEnumerator Start()
    {
        StartPoz = transform.position;
        trans = transform;

        while(target == null)
        {
            yield return new WaitForSeconds(1);
            if(Master.instance.Player != null)
            {
                target = Master.instance.Player;
            }
        }
    }

    void FixedUpdate()
    {
        if (target != null)
        {
            Vector3 ToRough = new Vector3(0, -1, 0);
            // The ray points straight down, is 1500 long and hits only LayerTrasa; without a hit,
            // the end marker is placed 1000 below instead.
            RaycastHit2D hitDown = (Physics2D.Raycast(trans.position, ToRough, 1500, LayerTrasa));
            if (hitDown.collider != null)
            {
                KoniecRaycasta.position = new Vector3(hitDown.point.x, hitDown.point.y, KoniecRaycasta.position.z);
            }
            else
            {
                KoniecRaycasta.position = new Vector3(trans.position.x, trans.position.y - 1000, KoniecRaycasta.position.z);
            }

            Odleglosc = Vector3.Distance(target.position, KulaLawowa.position);

            // Beyond 300 units, Power is 10 divided by the distance, so 1000 gives 0.01. Nearer
            // than that it becomes 0.2, or 0.4 under 200, or 0.1 once more than 9 seconds have
            // been counted up close.
            float Power = 10/Odleglosc;

            if(Odleglosc < 300)
            {
                TrailLAwa.Emit = true;
                Power = 0.2f;

                if(Odleglosc < 200)
                {
                    Power = 0.4f;
                }


                NaliczanieSlabosci += 1*Time.deltaTime;

                if(NaliczanieSlabosci > 9)
                {
                    Power = 0.1f;
                }
            }
            else
            {
                TrailLAwa.Emit = false;
            }

            // The timer resets only past 350, so between 300 and 350 it neither grows nor resets.
            if(Odleglosc > 350)
            {
                NaliczanieSlabosci = 0;
            }


            // The easing rate is (0.5 - Power) per second: 0.49 at a distance of 1000 and 0.1 at
            // 150.
            trans.position = Vector3.Lerp(trans.position, new Vector3(target.position.x + 350, target.position.y + 1000, target.position.z), (0.5f - Power) * Time.deltaTime);
            KulaLawowa.position = Vector3.Lerp(KulaLawowa.position, KoniecRaycasta.position, 4 * Time.deltaTime);
        }
    }
}
