using UnityEngine;

/// <summary>
/// Clicking sets the shared Master.instance.Pauza flag to true.
/// </summary>
public class BtnPauza : MonoBehaviour {

	void Start () 
    {
	
	}

    void OnClick()
    {
        Master.instance.Pauza = true;
    }
}
