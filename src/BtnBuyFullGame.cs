/*
 * Receives the UI click through OnClick, whose body is empty.
 */
using UnityEngine;

public class BtnBuyFullGame : MonoBehaviour {

	void OnClick()
    {
    }
}
