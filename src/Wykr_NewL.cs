/*
 * Hides its own object once its x falls left of the player's x, checking at the end of every
 * frame; the check starts again each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class Wykr_NewL : MonoBehaviour
{
    // Use this for initialization
    public Transform trans;

    void Awake()
    { trans = transform; }

    void OnEnable()
    {
        StartCoroutine(Wykrywaj());

    }

    IEnumerator Wykrywaj()
    {
        while (true)
        {
        yield return new WaitForEndOfFrame();
        if (trans.position.x < Master.instance.Player.transform.position.x)
        {
            Wykryto();
        }}
        
    }
    void Wykryto()
    { gameObject.SetActive(false); }
}
