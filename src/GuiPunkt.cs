/*
 * Keeps a pooled GUI marker over this object's on-screen position. OnEnable caches both cameras
 * and spawns the marker from the GUI pool, LateUpdate reprojects it each frame, and OnDisable
 * returns it to the pool.
 */
using UnityEngine;
using PathologicalGames;

public class GuiPunkt : MonoBehaviour
{
	
 public Transform Target ;	
	public Transform trans;
	public Camera worldCamera;
	public Camera guiCamera;
	

	// Called when the object becomes enabled
	void OnEnable ()
	{
		trans = transform;
		worldCamera = Master.instance.Kamera2d;
		guiCamera = Master.instance.KameraGui;
		
		Target=PoolManager.Pools["GUI"].Spawn(ObiektyManager.instance.Wykrzyknik, Vector3.zero, Quaternion.identity);
		Target.localScale= new Vector3( 0.5f , 0.5f , 0.5f );
	
	}
	
	
	void OnDisable()
	{
		if(Target != null )
		  if(Target.gameObject.activeSelf)
	       PoolManager.Pools["GUI"].Despawn(Target);
		
		Target = null;
	}
	
	// Updates once per frame
	void LateUpdate () {
		
		if(Target != null)
		{
			
			Vector3 v = worldCamera.WorldToViewportPoint(trans.position);
			
        	// Viewport coordinates bridge the two cameras; the marker keeps its own z.
        	v = guiCamera.ViewportToWorldPoint(v);
			
			
			Target.position = new Vector3(v.x , v.y , Target.position.z );
			
		}
		
	}
	
	
	
	
}
