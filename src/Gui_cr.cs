/*
 * Each LateUpdate moves this object to the spot in the GUI camera's space where the world point
 * TargetVector appears through the 2D camera, keeping its own z.
 */
using UnityEngine;

public class Gui_cr : MonoBehaviour
{
	
 public Vector3 TargetVector;
	
	public Transform trans;
	public Camera worldCamera;
	public Camera guiCamera;
	

	// Called when the object becomes enabled
	void OnEnable ()
	{
		trans = transform;
		worldCamera = Master.instance.Kamera2d;
		guiCamera = Master.instance.KameraGui;
	    
		
	}
	
	
	
	// Updates once per frame
	void LateUpdate () {
		
		{
			
			Vector3 v = worldCamera.WorldToViewportPoint(TargetVector);
			
        	v = guiCamera.ViewportToWorldPoint(v);
			
			
			trans.position = new Vector3(v.x , v.y , trans.position.z );
			
		}
		
	}
	
	
	
	
}
