using UnityEngine;

/// <summary>
/// Clicking sets the shared Master.instance.Pauza flag to false.
/// </summary>
public class BtnContinue : MonoBehaviour
{
    void Start()
    {

    }

    void OnClick()
    {
        Master.instance.Pauza = false;
    }
}
