using UnityEngine;

/// <summary>
/// Clicking writes this button's Id into Master.instance.intManagerSkr.Podstrona.
/// </summary>
public class Btn_Id : MonoBehaviour {

    public int Id;

	void Start () {
	
	}

    void OnClick()
    {
        Master.instance.intManagerSkr.Podstrona = Id;
    }


}
