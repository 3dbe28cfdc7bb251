/*
 * Tints this object's fill and edge materials, fog sprite or tk2d sprites with colors from
 * GradientBackground's tables at the current background index, and tweens them to a new set
 * whenever GradientBackground raises ZmieniamTlo. Each Color property stores its value and pushes
 * it to its target, so Go tweens that animate the properties by name update the visuals on every
 * step. Rodzaj chooses which tables are used, and values other than 0 to 4 leave colors untouched.
 * Start fetches the materials and does the first coloring; later enables recolor straight away.
 */
using UnityEngine;

public class ColorTest : MonoBehaviour {

	public Color ColorFillT;
	public Color ColorEdgeT;
	public Color ColorMglaT;
	public Color ColorObiektyT;
	public Material MatFill;
	public Material MatEdger;
	public int Rodzaj;
	public tk2dSprite[] Obiekty;
	public SpriteRenderer SpriteR;

	private bool jesliNiePierwszyRaz;

	private GoTween myTween;
	private GoTween myTween2;

	/// <summary>
	/// The property names must match the strings passed to colorProp, or the tweens in ZmieniamTlo
	/// no longer find them.
	/// </summary>
	public Color ColorFill
	{
	    set 
		{ 
			ColorFillT = value;
			MatFill.color = value;
		}

	    get 
		{ 
			return ColorFillT; 
		}
	}

	public Color ColorEdge
	{
	    set 
		{ 
			ColorEdgeT = value;
			MatEdger.color = value;
		}

	    get 
		{ 
			return ColorEdgeT; 
		}
	}

	public Color ColorMgla
	{
	    set 
		{ 
			ColorMglaT = value;
			SpriteR.color = value;
		}

	    get 
		{ 
			return ColorMglaT; 
		}
	}

	public Color ColorObiekty
	{
	    set 
		{ 
			ColorObiektyT = value;
			foreach(tk2dSprite Obj in Obiekty) {
				Obj.color = value;
			}
		}

	    get 
		{ 
			return ColorObiektyT; 
		}
	}

	void OnEnable () {
		GradientBackground.ZmieniamTlo += ZmieniamTlo;

		// OnEnable runs before Start, so on the first enable the materials are not fetched yet and
		// Start does the coloring instead.
		if (jesliNiePierwszyRaz){
			StartKolor();
		}
	}
	
	private void OnDisable () {
		GradientBackground.ZmieniamTlo -= ZmieniamTlo;
	}	
	
	void Start () {	
		
		if (SpriteR == null){

			// Reading renderer.materials gives this renderer its own material instances, so
			// tinting them does not recolor other objects that share the material.
			if(renderer.materials.Length>1 && renderer.materials[1] != null) {
				MatEdger = renderer.materials[1];
			}

			MatFill = renderer.materials[0];
		}

		if (!jesliNiePierwszyRaz){
			jesliNiePierwszyRaz = true;
			StartKolor();
		}
	}

	void StartKolor() {
		if (Rodzaj == 0){

			if (SpriteR != null){

				// With a fog sprite only the sprite color is set, and the materials are left
				// alone.
				ColorMgla = GradientBackground.instance.MglaKolor[GradientBackground.instance.WybraneTloId];


			} else {
				ColorFill = GradientBackground.instance.KolPagurFill[GradientBackground.instance.WybraneTloId];
				ColorEdge = GradientBackground.instance.KolPagurEdge[GradientBackground.instance.WybraneTloId];
				
				ColorObiekty = GradientBackground.instance.KolPagurFill[GradientBackground.instance.WybraneTloId];
			}
		}

		if (Rodzaj == 1){
				ColorFill = GradientBackground.instance.Plan1_Fill[GradientBackground.instance.WybraneTloId];
				ColorEdge = GradientBackground.instance.Plan1_Edge[GradientBackground.instance.WybraneTloId];
				
				ColorObiekty = GradientBackground.instance.Plan1_Edge[GradientBackground.instance.WybraneTloId];
		}

		if (Rodzaj == 2){		
				ColorFill = GradientBackground.instance.GorExtr_Fill[GradientBackground.instance.WybraneTloId];
				ColorEdge = GradientBackground.instance.GorExtr_Edge[GradientBackground.instance.WybraneTloId];
				
				ColorObiekty = GradientBackground.instance.Plan1_Edge[GradientBackground.instance.WybraneTloId];


		}

		if (Rodzaj == 3){		
			ColorFill = GradientBackground.instance.KolorPlan_Ost[GradientBackground.instance.WybraneTloId];			
		}

		if (Rodzaj == 4){		
			ColorFill = GradientBackground.instance.Plan1_Fill[GradientBackground.instance.WybraneTloId];
			
		}
	}

	void ZmieniamTlo (int ktore, float time) {
		
		// This is a global Go setting, so it also applies to other tweens made afterwards with the
		// default ease.
		Go.defaultEaseType = GoEaseType.QuadInOut;
		// Stopping the running tweens first keeps an earlier, unfinished transition from fighting
		// the new one over the same properties.
		if(myTween != null) {
			myTween.destroy();
		}
		if(myTween2 != null) {
			myTween2.destroy();
		}
		
		if (Rodzaj == 0){

			if (SpriteR != null){
				myTween2 = Go.to(this, time, new GoTweenConfig().colorProp("ColorMgla", GradientBackground.instance.MglaKolor[ktore], false));
				

			} else {
				
				myTween = Go.to(this,time,new GoTweenConfig()
					.colorProp("ColorFill", GradientBackground.instance.KolPagurFill[ktore], false)
					.colorProp("ColorEdge", GradientBackground.instance.KolPagurEdge[ktore], false)
					.colorProp("ColorObiekty", GradientBackground.instance.KolPagurFill[ktore], false));
			}
		}
		
		if (Rodzaj == 1){
			myTween = Go.to(this,time,new GoTweenConfig()
				.colorProp("ColorFill", GradientBackground.instance.Plan1_Fill[ktore], false)
				.colorProp("ColorEdge", GradientBackground.instance.Plan1_Edge[ktore], false)
				.colorProp("ColorObiekty", GradientBackground.instance.Plan1_Edge[ktore], false));
			
		}
		
		if (Rodzaj == 2){
			
			// Rodzaj 2 pairs its own fill and edge tables with Plan1_Edge for the sprites, the
			// same as StartKolor does.
			myTween = Go.to(this,time,new GoTweenConfig()
				.colorProp("ColorFill", GradientBackground.instance.GorExtr_Fill[ktore], false)
				.colorProp("ColorEdge", GradientBackground.instance.GorExtr_Edge[ktore], false)
				.colorProp("ColorObiekty", GradientBackground.instance.Plan1_Edge[ktore], false));
		}

		if (Rodzaj == 3){
			myTween = Go.to(this,time,new GoTweenConfig()
				.colorProp("ColorFill", GradientBackground.instance.KolorPlan_Ost[ktore], false));
		}

		if (Rodzaj == 4){
			myTween = Go.to(this,time,new GoTweenConfig()
				.colorProp("ColorFill", GradientBackground.instance.Plan1_Fill[ktore], false));
		}
	}
}
