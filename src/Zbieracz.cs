/*
 * Handles Kulka meeting two kinds of trigger. A layer 25 object that Kulka reaches from the left
 * pulls Kulka in with an impulse, and leaving the remembered Target damps its velocity. A layer 31
 * object starts Pzyciagaj, which drags Kulka's position toward that object each physics step.
 * Przyciganie marks an active drag and blocks a second one.
 */
using UnityEngine;
using System.Collections;

public class Zbieracz : MonoBehaviour
{
    public Transform Target;
    public Transform Ptak;
    public bool Przyciganie;
    public Vector2 myOldVel;
    /// <summary>
    /// Each physics step moves Kulka 10 * deltaTime of the remaining gap toward Ptak, for example
    /// 20 percent with a 0.02 step. The loop stops when the drag flag is cleared, Ptak is
    /// deactivated or the distance reaches 100. Odl starts at 50, so the first step always runs.
    /// </summary>
    IEnumerator Pzyciagaj()
    {
        Przyciganie=true;
        float Odl = 50;
        AudioManager.instance.Audio3FromString
                ("MonstArgh2", Random.Range(0.89f, 1.22f), 1);
        while (Przyciganie && Ptak.gameObject.activeSelf && Odl <100 )
        {
            
            yield return new WaitForFixedUpdate();
            Odl = Vector3.Distance(Kulka.instance.trans.position, Ptak.position);
            Kulka.instance.trans.position = 
                Vector3.Lerp(Kulka.instance.trans.position, Ptak.position, 10 * Time.deltaTime);
        }
        Ptak = null;
        Przyciganie = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer ==25)
        {
            if (Kulka.instance.trans.position.x <= other.transform.position.x)
            {
                AudioManager.instance.Audio3FromString
                ("MonstArgh2", Random.Range(0.89f, 1.22f), 1);
                Kulka.instance.wAtaku = true;
                Vector3 wektor = Kulka.instance.trans.position - other.gameObject.transform.position;
                wektor = -wektor.normalized;
                // Example: Kulka at (0, 0) and the object at (3, 4) give a direction of (0.6, 0.8)
                // toward the object and an impulse of (48, 64).
                Kulka.instance.rigidbody2D.AddForce(new Vector2(wektor.x, wektor.y) * 80, ForceMode2D.Impulse);
                Target = other.transform;
            }
        }
        else if (other.gameObject.layer == 31&&!Przyciganie)
        {
            if (Kulka.instance.trans.position.x - 10 <= other.transform.position.x)
            {
                AudioManager.instance.Audio3FromString
                ("MonstArgh2", Random.Range(0.89f, 1.22f), 1);
                Kulka.instance.wAtaku = true;
                Vector3 wektor = Kulka.instance.trans.position - other.gameObject.transform.position;
                wektor = -wektor.normalized;
                myOldVel = Kulka.instance.rigidbody2D.velocity;
                Ptak = other.transform;
                StartCoroutine(Pzyciagaj());
            }
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.layer == 25)
        {
            Kulka.instance.wAtaku = false;
            // Any layer 25 exit clears wAtaku, but only the remembered Target damps the velocity
            // by 10 percent.
            if (other.transform == Target)
            { Kulka.instance.rigidbody2D.velocity =
                new Vector2(Kulka.instance.rigidbody2D.velocity.x * 0.9f, 
                    Kulka.instance.rigidbody2D.velocity.y * 0.9f); }
        }
    }
}
