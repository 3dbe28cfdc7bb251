/*
 * On each touch start, unless KulkaSkr is underGround, gathers WarstwaCelu colliders within 320
 * units of a point 50 units right of KulkaSkr. Strzelaj then sends "Zabij" to the nearest active
 * one. Each touch takes at most one target, and an inactive nearest target is only dropped from
 * the list. Petla repeats the pick every second while wPetli stays true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Strzeladło : MonoBehaviour {
	public Kulka KulkaSkr;
	public bool wPetli;
	private Collider2D [] Cele;
	public List<Transform> CeleLista;
	public LayerMask WarstwaCelu;
	public int Test;
	bool Stop;

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		EasyTouch.On_TouchStart += new EasyTouch.TouchStartHandler(On_TouchStart); 
	}

	void OnDisable(){
		EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(On_TouchStart); 
	}

	void On_TouchStart(Gesture gesture){
		if (!KulkaSkr.underGround) {
			PobierzCel();	
		}
	}

	public void DoAtaku(){
	}

	IEnumerator Petla(){
		wPetli = true;
		PobierzCel ();
		yield return new WaitForSeconds (0.1f);
		if (wPetli) {
			StartCoroutine (Strzelaj ());		
				}

		while (wPetli) {
			yield return new WaitForSeconds (1);
			PobierzCel();
				}
	}

	void PobierzCel(){
		Cele = Physics2D.OverlapCircleAll(new Vector2(KulkaSkr.trans.position.x+50,KulkaSkr.trans.position.y), 320, WarstwaCelu);
		CeleLista.Clear ();
		CeleLista = new List<Transform> ();
		for (int i = 0; i < Cele.Length; i++) {		
			CeleLista.Add(Cele[i].transform);
				}
		StartCoroutine (Strzelaj());
	}

	IEnumerator Strzelaj(){
		if (CeleLista.Count > 0) {
			// Distance is measured to Kulka.instance, and OrderBy is stable, so equal distances
			// keep collider order.
			Transform NewCel = CeleLista.OrderBy(go => Vector3.Distance(go.position, Kulka.instance.trans.position)).FirstOrDefault();
			if(NewCel != null){
				if(NewCel.gameObject.activeSelf){
					NewCel.gameObject.SendMessage("Zabij");
					CeleLista.Remove(NewCel);					
						}else{
						CeleLista.Remove(NewCel);
						}
				}
				}
		// The target has already been hit, so this wait only delays the Test count.
		yield return new WaitForSeconds (0.45f);
		Test ++;
	}
}
