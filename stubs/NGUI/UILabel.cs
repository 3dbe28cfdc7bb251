// Stand-in for NGUI's UILabel: a text widget holding its text, tint and font; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public UIFont bitmapFont;

	// asks for the label to be redrawn: there is nothing to redraw
	public void MarkAsChanged() { }
}
