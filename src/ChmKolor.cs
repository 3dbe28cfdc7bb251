/*
 * Tints a set of cloud sprites to GradientBackground's cloud colour. On enable it applies the
 * colour for WybraneTloId and subscribes to ZmieniamTlo. On each background change, that handler
 * tweens ColorFill to the new colour.
 */
using UnityEngine;

public class ChmKolor : MonoBehaviour {

    public Color ColorFillT;
    /// <summary>
    /// The setter recolours every sprite, which lets GoKit's colorProp tween drive them.
    /// </summary>
    public Color ColorFill
    {
        get
        {
            return ColorFillT;
        }
        set
        {
            ColorFillT = value;
            foreach (tk2dSprite Sprajt in Sprajty)
            {
                Sprajt.color = value;
            }
        }
    }
    public tk2dSprite[] Sprajty;
    private GoTween myTween;

    void OnEnable()
    {
        GradientBackground.ZmieniamTlo += ZmieniamTlo;
        StartKolor();
    }

    void OnDisable()
    {
        GradientBackground.ZmieniamTlo -= ZmieniamTlo;
    }


    void StartKolor()
    {
        ColorFill = GradientBackground.instance.KolChmury[GradientBackground.instance.WybraneTloId];
    }

    void ZmieniamTlo(int ktore, float time)
    {
        Go.defaultEaseType = GoEaseType.QuadInOut;
        // Destroys a running tween so that two tweens never drive ColorFill at once.
        if (myTween != null)
        {
            myTween.destroy();
        }

        myTween = Go.to(this, time, new GoTweenConfig().colorProp("ColorFill", GradientBackground.instance.KolChmury[ktore]));
    }
}
