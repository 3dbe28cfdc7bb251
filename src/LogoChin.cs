/*
 * Hides this object's own renderer and shows a language-specific logo prefab as a child when
 * DataCR.instance.JakiJezyk is 5 or 6; for any other value it shows the renderer again. The choice
 * is made on enable when ObiektyManager.instance exists, and again on every
 * ObiektyManager.FontCheck event while enabled.
 */
using UnityEngine;


public class LogoChin : MonoBehaviour {
    public GameObject ZespaLogo;

	void OnEnable () 
    {
        if (ObiektyManager.instance != null)
        {
            WczytajLogo(); 
        }

        // This is paired with the removal in OnDisable, so a disabled logo is not rebuilt by later
        // events.
        ObiektyManager.FontCheck += Setup;
    }

    void OnDisable()
    {
        ObiektyManager.FontCheck -= Setup; 
    }

    void Setup()
    {
        WczytajLogo();
    }

    void WczytajLogo()
    {
        if (DataCR.instance != null)
        {
            if (DataCR.instance.JakiJezyk == 5)
            {
                // Any earlier logo is destroyed first, so repeated events leave at most one
                // tracked child.
                KasujStart();
                GameObject obj = Resources.Load("Prefab/LogoT_P", typeof(GameObject)) as GameObject;
                ZespaLogo = Instantiate(obj, transform.position, transform.rotation) as GameObject;
                ZespaLogo.transform.parent = transform;
                renderer.enabled = false;
            }
            else if (DataCR.instance.JakiJezyk == 6)
            {
                KasujStart();
                GameObject obj = Resources.Load("Prefab/LogoS_P", typeof(GameObject)) as GameObject;
                ZespaLogo = Instantiate(obj, transform.position, transform.rotation) as GameObject;
                ZespaLogo.transform.parent = transform;
                renderer.enabled = false;
            }
            else if (DataCR.instance.JakiJezyk != 5 && DataCR.instance.JakiJezyk != 6)
            {
                renderer.enabled = true;
                KasujStart();
            }
        }
    }

    void KasujStart()
    {
        if(ZespaLogo != null)
        {
            Destroy(ZespaLogo);
        }
    }
}
