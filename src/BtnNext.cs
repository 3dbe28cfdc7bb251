/*
 * Forwards a click to StronaSkr, calling Back when Lewa is set and Next otherwise.
 */
using UnityEngine;

public class BtnNext : MonoBehaviour {

    public Strona StronaSkr;
    public bool Lewa;

    public UISprite Sprajt;

    void OnClick()
    {
        if (Lewa)
        {
            StronaSkr.Back();
        }
        else
        {
            StronaSkr.Next();
        }
    }
}
