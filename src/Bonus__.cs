/*
 * Shows a "+amount" popup on the GUI camera at the screen spot matching Master.ScorePoz in the
 * world. Koniec waits one frame, then returns the popup to pool GUI, hands the amount to
 * Master.NagrPrzek and spawns CoinMotio at Konterer.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Bonus__ : MonoBehaviour {

    public Transform trans;

    public Animation Anim;

    public Camera worldCamera;
    public Camera guiCamera;

    public Vector3 Target;
    
    public Transform CoinMotio;
    public Transform Konterer;

    public UILabel Text;

    public  int PRzekazKase;

    

	void Awake()
    {
        worldCamera = Master.instance.Kamera2d;
        guiCamera = Master.instance.KameraGui;
        trans = transform;
    }

    void OnEnable()
    {
        Target = Master.instance.ScorePoz;

        Anim.Rewind();
        Anim.Play();
        LateUpdate1();
    }

    void OnSpawned()
    {
        trans.localScale = new Vector3(1, 1, 1);
        PRzekazKase = Master.instance.KasaAmount;

        Text.text = "+" + PRzekazKase.ToString();
    }

    /// <summary>
    /// Converts world to viewport with the 2D camera, then viewport to world with the GUI camera,
    /// and drops z. It is called only from OnEnable, so the position is set once per enable.
    /// </summary>
    void LateUpdate1()
    {
        Vector3 pos = worldCamera.WorldToViewportPoint(Target);
        pos = guiCamera.ViewportToWorldPoint(pos);
        trans.position = new Vector3(pos.x, pos.y, 0);

    }

    void Koniec()
    {
        StartCoroutine(Zakoncz());

    }

    IEnumerator Zakoncz()
    {

        yield return null;

        PoolManager.Pools["GUI"].Despawn(trans);
        Master.instance.NagrPrzek = PRzekazKase;
        PoolManager.Pools["GUI"].Spawn(CoinMotio, Konterer.transform.position, Quaternion.identity);


    }
}
