/*
 * Shows a small GUI fill sprite that follows this world object on screen. On enable it spawns a
 * PrelMin instance from the GUI pool and on disable it returns it. Each LateUpdate maps this
 * object's world position through the world camera's viewport onto the GUI camera. SetLife writes
 * the sprite's fill amount.
 */
using UnityEngine;
using PathologicalGames;


public class Prel : MonoBehaviour {
	
	
	public Transform Target;
	public Transform trans;
	public Camera worldCamera;
	public Camera guiCamera;	
	
	public Transform PrelMini;
	 
	public UISprite FillSprite;
	
	void Awake () {
		
		this.trans = this.transform;
		this.worldCamera = Master.instance.Kamera2d;
		this.guiCamera = Master.instance.KameraGui;
		
		PrelMini = Resources.Load("Prefab/PrelMin", typeof(Transform)) as Transform;
		
	}
	
	void OnEnable () {
	
		Transform instance = PoolManager.Pools["GUI"].Spawn(this.PrelMini,this.trans.position,Quaternion.identity);
		
		instance.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		Target = instance;
		
		FillSprite = Target.gameObject.GetComponent<UISprite>();
		
		Target.localScale = new Vector3(0.5f,0.5f,0.5f);
	}
	
	public void SetLife (float Life) {
		
		FillSprite.fillAmount = Life;
		
	}
	
	void OnDisable () {
	
		// The activeSelf check skips despawning a sprite that is already inactive.
		if(this.Target != null && this.Target.gameObject.activeSelf) {
			PoolManager.Pools["GUI"].Despawn(Target);
		}
		
		Target = null;
	}

	
	void LateUpdate () {
		
		if(this.Target != null) {
			Vector3 pos = worldCamera.WorldToViewportPoint(this.trans.position);
			pos = guiCamera.ViewportToWorldPoint(pos);
			// z is forced to 0 so the sprite sits on the GUI plane.
			Target.position = new Vector3(pos.x,pos.y,0);
		}
	}
}
