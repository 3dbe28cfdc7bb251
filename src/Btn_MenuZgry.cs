using UnityEngine;

/// <summary>
/// Clicking clears Master.instance.Pauza and then calls WyjscieZGry.
/// </summary>
public class Btn_MenuZgry : MonoBehaviour
{

	void Start () {
	
	}

    void OnClick()
    {
        Master.instance.Pauza = false;

        Master.instance.WyjscieZGry();
    }
}
