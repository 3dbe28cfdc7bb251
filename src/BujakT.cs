/*
 * Spins an object a quarter turn away from whatever touches it. A trigger contact on one of three
 * layers picks direction +1 or −1 from which side the other object is on, and a coroutine tweens
 * the local Z rotation to that direction times 90 degrees over two seconds.
 */
using UnityEngine;
using System.Collections;

public class BujakT : MonoBehaviour 
{
    /*
     * Efekt tornada jak go dotyka to wiruje
     */
    public Transform trans;
    GoTween MojAnim;
    public int Kierunek;

    public bool wAnim;
	// Use this for initialization
	void Start () 
    {
        trans = transform;
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // "Player", "Enemy" lub "Bullet"
        if (other.gameObject.layer == 11 || other.gameObject.layer == 24 || other.gameObject.layer == 22)
        {
            if (!wAnim)
            {
                // Contact from the right gives 1 and a 90-degree target; contact from the left, or
                // at the same x, gives −90.
                if (other.gameObject.transform.position.x > trans.position.x)
                {
                    Kierunek = 1;
                }
                else
                {
                    Kierunek = -1;
                }
                StartCoroutine(Animuj());
            }
        }
    }
    IEnumerator Animuj()
    {
        // wAnim and the disabled collider together block new contacts until the two-second wait
        // ends, matching the tween's length.
        wAnim = true;
        collider2D.enabled = false;

        if (MojAnim != null)
        {
            MojAnim.destroy();
            Go.removeTween(MojAnim);
        }
        Go.defaultEaseType = GoEaseType.BackIn;

        MojAnim = Go.to(trans, 2.0f, new GoTweenConfig()
            .localEulerAngles(new Vector3(0, 0, Kierunek*90), false)
            );

        yield return new WaitForSeconds(2.0f);
        wAnim = false;
        collider2D.enabled = true;

    }
}
