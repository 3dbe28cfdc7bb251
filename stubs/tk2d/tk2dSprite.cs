// Stand-in for 2D Toolkit's tk2dSprite: a sprite component holding its tint and scale; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
}
