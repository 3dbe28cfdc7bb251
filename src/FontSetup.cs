/*
 * Applies the font chosen in ObiektyManager to an NGUI label and, unless DynamicText is set, its
 * text from Teksty at id, reapplying whenever ObiektyManager.FontCheck fires while enabled.
 */
using UnityEngine;

public class FontSetup : MonoBehaviour
{
	public UILabel Label;
	public int id;
	public bool DynamicText = false;
	// Use this for initialization
	void Start ()
	{
		UstawFonty ();
	}

	void OnEnable ()
	{
		if (ObiektyManager.instance != null) {

			UstawFonty ();

		}

		ObiektyManager.FontCheck += Setup;
	}

	void OnDisable ()
	{
		ObiektyManager.FontCheck -= Setup;
	}

	void Setup ()
	{
		UstawFonty ();
	}

	void UstawFonty ()
	{
		Label.bitmapFont = ObiektyManager.instance.WybranyFont;

		if (DynamicText != true) {
			Label.text = ObiektyManager.instance.Teksty [id];
		}
		Label.MarkAsChanged ();
	}
}
