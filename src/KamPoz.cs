/*
 * Keeps the object on screen over Target. Each frame it maps Target's world position to viewport
 * coordinates with the world camera, then back to world space with the GUI camera, keeping its own
 * z.
 */
using UnityEngine;

public class KamPoz : MonoBehaviour {
	public Camera worldCamera;
	public Camera guiCamera;
	public Transform Target;
	public Transform trans;
	public bool IfLeft;
	
	void Start () {
		trans = transform;
		worldCamera =  Master.instance.Kamera2d;
		guiCamera = Master.instance.KameraGui;
	}
	
	void LateUpdate() {
		
		
		
		
		// Runs in LateUpdate, after all Update calls, so Target's move this frame is already
		// applied.
		if(Target != null){
			Vector3 pos = worldCamera.WorldToViewportPoint(Target.position);

	    pos = guiCamera.ViewportToWorldPoint(pos);
	    trans.position = new Vector3(pos.x,pos.y,trans.position.z);
		}
		
	}
}
