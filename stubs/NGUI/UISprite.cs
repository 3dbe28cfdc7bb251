// Stand-in for NGUI's UISprite: a sprite widget holding its tint, its type and how much of it is filled (0 to 1).
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Filled }

	public Color color = Color.white;
	public Type type;
	[SerializeField] float m_FillAmount = 1f;
	public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
}
