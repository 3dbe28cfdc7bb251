/*
 * Horse that drives its rigidbody horizontally at a smoothed Speed and tilts to match the ground
 * beneath it. Setting Speed turns the hoof audio on or off, and KonGround mutes it while the horse
 * is airborne. The ground probe runs only while the sprite is visible.
 */
using UnityEngine;

public class Kon : MonoBehaviour {

	public MeshRenderer Sprajt;
	public float SpeedT;
	public float Speed {
		get { return SpeedT; }
		set {

			SpeedT = value;

		if(SpeedT == 0)
		if(KonAudio != null)
		KonAudio.enabled = false;

		if(SpeedT > 0)
		if(KonAudio != null)
		KonAudio.enabled = true;
		
		}}
	public float SpeedSmoth;
	private float Vel2;

	public Transform trans;
	public Rigidbody2D Rig;

	public LayerMask PodlozeMAska;
	public Animator Anim;
    public bool Stop;
	public AudioSource KonAudio;

	private float AngleSmoth1;
	private float Angle1;
	private float Vel1;

	public bool KonGroundT;
	public bool KonGround {
		get {return KonGroundT;}
		set {
			KonGroundT = value;
	
			if(!KonGroundT)
			if(KonAudio != null)
			KonAudio.mute = true;

			if(KonGroundT)
			if(KonAudio != null)
			KonAudio.mute = false;

		}
	}
	void Awake() {

		trans = transform;
		Rig = rigidbody2D;

	}
    void OnEnable()
    {
        Stop = false;
		// Sets the AudioSource directly, so the sound stays off until Speed is next assigned a
		// positive value.
		KonAudio.enabled = false;
    }

	void Update () {

		if(Sprajt.isVisible) {
			GroundCheck2();
		}

		if(!Stop) {

		// SmoothDamp eases toward Speed over about 0.2 seconds; vertical velocity is left to the
		// physics engine.
		SpeedSmoth = Mathf.SmoothDamp(SpeedSmoth,Speed, ref Vel2, 0.2f);
		Rig.velocity = new Vector2(SpeedSmoth,Rig.velocity.y);
		}
	}

	void GroundCheck2() {
		
		Vector3 P1 = new Vector3(trans.position.x - 3,trans.position.y,0);
		Vector3 P2 = new Vector3(trans.position.x + 3,trans.position.y,0);
		
		RaycastHit2D Hit = Physics2D.Raycast(P1,new Vector3(0,-10,0),400,PodlozeMAska);
		RaycastHit2D Hit2 = Physics2D.Raycast(P2,new Vector3(0,-10,0),400,PodlozeMAska);
		
		if(Hit.collider != null && Hit2.collider != null)
		{
			
			// The slope between the two hits gives the tilt: a left hit at y 0 and a right hit at
			// y 6 give v of (6,6), which is 45 degrees.
			Vector3 v = Hit2.point - Hit.point;

			Angle1 = Mathf.Atan2(v.y,v.x) * Mathf.Rad2Deg;			
			AngleSmoth1 = Mathf.SmoothDampAngle(AngleSmoth1, Angle1, ref Vel1, 0.1f);
			rigidbody2D.rotation = AngleSmoth1; 
			
	
			// Grounding is judged by the left ray alone, and the property is set only when the
			// state changes.
			if(Hit.distance < 5f) {
				if(!KonGround) {
					KonGround = true;
				}
			} else {
				if(KonGround) {
					KonGround = false;
				}
			}
		}
	}


}
