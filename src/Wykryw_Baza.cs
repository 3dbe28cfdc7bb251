/*
 * One-shot trigger that checks at the end of every frame. Once its x falls left of the player's x,
 * it calls TerenSkr.GdyNowaBaza and Master's StartBossF, then disables itself until it is enabled
 * again.
 */
using UnityEngine;
using System.Collections;

public class Wykryw_Baza : MonoBehaviour
{
    public int AkcjaState;
    Transform trans;
    public LayerMask MaskaDoWukrycia;
    public bool Poczekaj;
    public float Zasieg = 30;
    public Teren TerenSkr;
    // Use this for initialization
    void Start()
    {
        trans = transform;
    }

    void OnEnable()
    {
        StartCoroutine(Wykrywaj());
    }

    IEnumerator Wykrywaj()
    {
        while (true)
        {
            // The first wait comes before any read of trans, which is assigned in Start.
            yield return new WaitForEndOfFrame();
            if (trans.position.x < Master.instance.Player.transform.position.x)
            {
                Wykryto();
            }
        }
    }
    void Wykryto()
    {
        TerenSkr.GdyNowaBaza();
        Master.instance.StartBossF();
        gameObject.SetActive(false);
    }
}
