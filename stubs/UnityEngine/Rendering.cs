// Stand-in for Unity's rendering side: cameras (orthographic and perspective projection),
// renderers, materials, meshes and textures. Nothing is drawn; renderers hold their state, and
// OnBecameVisible/OnBecameInvisible follow whether a camera's view holds the renderer.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Depth = 3 }

	public sealed class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		internal float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Live<Camera>()) if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		internal float aspect { get { return (float)Screen.width / Screen.height; } }

		float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(l.z);
			if (h == 0) h = 1e-6f;
			return new Vector3(l.x / (2 * h * aspect) + 0.5f, l.y / (2 * h) + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 l = new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		internal bool Sees(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
		}
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public Material material = new Material("Default");
		public Material[] materials = new Material[0];
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool isVisible { get; internal set; }
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		internal static void UpdateVisibility()
		{
			List<Camera> cams = Engine.Live<Camera>().FindAll(c => c.enabled);
			foreach (Renderer r in Engine.Live<Renderer>())
			{
				// Only the transform's position is tested against each camera's viewport square,
				// with depth not checked, whereas Unity decides visibility from the renderer's
				// bounds against a camera's view.
				bool seen = r.enabled && cams.Exists(c => (c.cullingMask & (1 << r.gameObject.layer)) != 0 && c.Sees(r.transform.position));
				if (seen == r.isVisible) continue;
				r.isVisible = seen;
				Engine.Send(r.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible", null, false, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }

	public sealed class MeshFilter : Component { public Mesh mesh; }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : n == "_Color" ? color : Color.white; }
		public void SetColor(string n, Color c) { colors[n] = c; if (n == "_Color") color = c; }
		Material() { }
		public Material(string contents) { name = contents; }
		/// <summary>
		/// Copies only the name, colour, main texture and its offset, and not colours set through
		/// SetColor, while Unity's copy constructor copies every property of the source material.
		/// </summary>
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
	}
}
