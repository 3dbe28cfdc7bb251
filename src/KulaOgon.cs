/*
 * Tail segment that chases a target transform. FixedUpdate smooths its rigidbody position toward
 * target, using a time taken from Master.instance.SpeeDPlayer times offest, and Update smooths its
 * rotation toward targetRot. A segment with a saddle can carry a Ksiaze, which WyalKsiezunia hands
 * over to a rope.
 */
using UnityEngine;

public class KulaOgon : MonoBehaviour {

	public Kulka KulkaSkr;

	public GameObject[] Ranny;

	public int id;
	public Transform target;
	public Transform targetRot;
	/// <summary>
	/// Predkosc bazlona
	/// </summary>
	private float VelPlayer;
	/// <summary>
	/// Damping Kóta bazona
	/// </summary>
	private float Angle;
	/// <summary>
	/// Damping predkosci bazona
	/// </summary>
	public float Vel2;

	public Vector2 Vel = Vector3.zero;
	public Vector3 Vel3 = Vector3.zero;

	public float TimeDamp = 0.4f;

	public float offest = 1; // do przyspeszania niektorych kulek

	private Transform trans;

	public Transform SprajktKont;
	public Transform KontPancerz;


	public Transform Cien;

	public bool Siodlo;
	public bool Zajete;
	public Transform Zaczep;

	public Ksiaze KsiazeWsiodle;
	public Transform Kontener;

	public Transform SiedzDlaKsiezni;

	// Use this for initialization
	void Start () {
	trans = transform;
		Cien.gameObject.SetActive(false);
		Smoth = 200;
	}

	float Smoth;
	float VelDamp;

	void Update() {
		Angle = Mathf.SmoothDampAngle (Angle,targetRot.eulerAngles.z,ref Vel2,TimeDamp);
		rigidbody2D.rotation = Angle;
	}
	
	void FixedUpdate () {

		if(id == 0) {
			TimeDamp = Master.instance.SpeeDPlayer * offest;
		} else {
			TimeDamp = Master.instance.SpeeDPlayer * offest;
		}
		// A larger TimeDamp makes the segment lag further behind; Vel carries the SmoothDamp
		// velocity from one step to the next.
		rigidbody2D.position = Vector2.SmoothDamp (rigidbody2D.position,new Vector2(target.position.x,target.position.y),ref Vel,TimeDamp);
	}

	public void WyalKsiezunia(GameObject Lina) {

		Zajete = false;
		
		// Reparenting to the rope and then zeroing local x centres the prince on it while keeping
		// his height.
		KsiazeWsiodle.transform.parent = Lina.transform;

		KsiazeWsiodle.NaLinie ();
		
		KsiazeWsiodle.transform.localPosition = new Vector3(0,KsiazeWsiodle.transform.localPosition.y,KsiazeWsiodle.transform.localPosition.z);

		// Clearing the reference frees the saddle for another rider.
		KsiazeWsiodle = null;
	}


	
}
