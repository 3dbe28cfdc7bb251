/*
 * On each pool spawn it reads its duration and target scale from Master, then grows from zero
 * scale to Skala over Speed seconds. A second tween fades KolorAlfa from 0.05 to 0 over the same
 * time. When the scale tween finishes, the object despawns itself back into pool P.
 */
using UnityEngine;
using PathologicalGames;

public class Bobma : MonoBehaviour
{

    private GoTween myTween;
    private GoTween myTween2;

    public tk2dSprite KolorSprite;
    public float KolorA = 0;
    public Color KoloBomby = Color.white;
    public float Speed = 1.0f;

    public float Skala = 300.0f;

    private Transform Partikle1;

    public float KolorAlfa
    {
        get
        {
            return KolorA;
        }
        set
        {
            KolorA = value;
            // Every write, including those made by the tween, pushes the new alpha onto the sprite
            // with KoloBomby's RGB.
            KolorSprite.color = new Color(KoloBomby.r, KoloBomby.g, KoloBomby.b, value);
        }
    }

    void OnSpawned()
    {
        Speed = Master.instance.BTime;
        Skala = Master.instance.BSkala;

        transform.localScale = new Vector3(0, 0, 0);
        // Pooled objects are reused, so any tween left from a previous spawn is destroyed before a
        // new one starts.
        if (myTween != null)
        {
            myTween.destroy();
        }


        KolorAlfa = 0.05f;

        Go.defaultEaseType = GoEaseType.QuadOut;
        myTween = Go.to(transform, Speed, new GoTweenConfig().scale(new Vector3(Skala, Skala, Skala), false).onComplete(o => { Koniec(); }));


        if (myTween2 != null)
        {
            myTween2.destroy();
        }
        Go.defaultEaseType = GoEaseType.QuadOut;
        // floatProp finds the property by the name KolorAlfa, so renaming the property breaks the
        // fade.
        myTween2 = Go.to(this, Speed, new GoTweenConfig().floatProp("KolorAlfa", 0, false));
    }

    void Koniec()
    {
        PoolManager.Pools["P"].Despawn(transform);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
