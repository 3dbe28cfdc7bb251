/*
 * Keeps a building's tinted sprites in step with the selected background. Each of the three color
 * properties stores its value and pushes it to every sprite in its array, so setting one recolors
 * that whole group at once. On the first Start, and on every later enable, the colors are read
 * from the GradientBackground instance's three color arrays at its WybraneTloId index. While
 * enabled, the component listens to GradientBackground.ZmieniamTlo and tweens the three
 * properties, by name, to the colors at the new index.
 */
using UnityEngine;

/// <summary>
/// Pilnuje koloru budynku dodaj do budynku nie do prefabla
/// </summary>
public class BuilColor : MonoBehaviour
{
    public tk2dSprite[] SprajtyBuild;
    public tk2dSprite[] SprajtyOkno;
    public tk2dSprite[] SprajtyGlow;

    /// <summary>
    /// Backing values for the properties; writing these fields directly changes no sprite.
    /// </summary>
    public Color ColorFillT = Color.black;
    public Color ColorOknoT = Color.black;
    public Color ColorGlowT = Color.black;

    /// <summary>
    /// Kolor BUilds
    /// </summary>
    public Color ColorFill
    {
        get {return ColorFillT; }
        set
        {
            ColorFillT = value;
            foreach (tk2dSprite Sporajt in SprajtyBuild)
	        {
		        Sporajt.color = value;
	        }
        }
    }

    //kolor Okien
    public Color ColorOkno
    {
        get { return ColorOknoT; }
        set
        {
            ColorOknoT = value;
            foreach (tk2dSprite Sporajt in SprajtyOkno)
            {
                Sporajt.color = value;
            }
        }
    }
    public Color ColorGlow
    {
        get { return ColorGlowT; }
        set
        {
            ColorGlowT = value;
            foreach (tk2dSprite Sporajt in SprajtyGlow)
            {
                Sporajt.color = value;
            }
        }
    }

    void OnEnable()
    {

        GradientBackground.ZmieniamTlo += new GradientBackground.ZmianaT(ZmieniamTlo);
        // OnEnable runs before Start, so on the first enable the flag is still false and Start
        // does the first read alone; later enables re-read the current background colors.
        if (jesliNiePierwszyRaz)
        {
            StartKolor();
        }
    }
    void OnDisable()
    {
        GradientBackground.ZmieniamTlo -= new GradientBackground.ZmianaT(ZmieniamTlo);
    }

    GoTween myTween;
    bool jesliNiePierwszyRaz = false;
	void Start () 
    {
        if (!jesliNiePierwszyRaz)
        {
            jesliNiePierwszyRaz = true;
            StartKolor();
        }
	}
    void StartKolor()
    {
        ColorFill = GradientBackground.instance.KolBuilds[GradientBackground.instance.WybraneTloId];
        ColorOkno = GradientBackground.instance.KolOkien[GradientBackground.instance.WybraneTloId];
        ColorGlow = GradientBackground.instance.KolGlow[GradientBackground.instance.WybraneTloId];
    }
    void ZmieniamTlo(int ktore, float time)
    {
        Go.defaultEaseType = GoEaseType.QuadInOut;

        // The earlier tween is destroyed first so that two tweens do not drive the same properties
        // at once.
        if (myTween != null)
        {
            myTween.destroy();
        }
        // The colorProp names must match the property names exactly, because the tween sets them
        // by name and so runs their setters, which recolor the sprites as it goes.
        myTween = Go.to(this, time, new GoTweenConfig()
            .colorProp("ColorFill", GradientBackground.instance.KolBuilds[ktore], false)
            .colorProp("ColorOkno", GradientBackground.instance.KolOkien[ktore], false)
            .colorProp("ColorGlow", GradientBackground.instance.KolGlow[ktore], false)
            );
    }

}
