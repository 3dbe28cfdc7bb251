/*
 * On click, hides the server list, shows Setup1 again and deactivates its own object.
 */
using UnityEngine;

public class BtnBack_ : MonoBehaviour
{

    public GameObject ListaSerwerow;
    public GameObject Setup1;

    void OnClick()
    {
        ListaSerwerow.SetActive(false);
        Setup1.SetActive(true);
        gameObject.SetActive(false);
    }
}
