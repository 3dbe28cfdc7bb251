/*
 * Passes Atak and AtakLucznik calls on to the assigned Wrog component, and ignores them while
 * WrogSkr is null.
 */
using UnityEngine;

public class Przekaznik : MonoBehaviour {
	
	public Wrog WrogSkr;
	
	void Start () {
	
		
	}
	
	
	public void Atak () {
		
	if(WrogSkr != null){
		
			WrogSkr.Atak();
		
		}
		
	}

	public void AtakLucznik () {
		
			if(WrogSkr != null){
		
			WrogSkr.AtakLucznik();
		
		}
		
	}
	
	public void SkasujRyc () {
		
	}
	
	
	public void SmiejSie () {
		
		
	
		
	}
	
}
