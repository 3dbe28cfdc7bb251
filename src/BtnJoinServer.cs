using UnityEngine;

/// <summary>
/// On click, shows the server list and the Back button and hides Setup1, the reverse of BtnBack_.
/// </summary>
public class BtnJoinServer : MonoBehaviour {

    public GameObject ListaSerwerowObj;
    public GameObject Setup1;
    public GameObject Back;

	void Start () 
    {
	
	}

    void OnClick()
    {
        ListaSerwerowObj.SetActive(true);
        Setup1.SetActive(false);
        Back.SetActive(true);
    }

}
