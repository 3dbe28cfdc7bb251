/*
 * Replaces a camera's background clear with a vertex-colored quad drawn by an extra camera beneath
 * it, and animates that quad between stored four-color gradients. Awake builds the camera, the
 * mesh and the NiebaLista gradient table, so it must run before ZestawKolorow or ZmianaTla.
 * ZestawKolorow picks a level's starting gradient and fills Zestaw with a list of gradient
 * indexes, which the Start coroutine cycles through forever. Every change goes through ZmianaTla,
 * which tweens the four ColoTlaKam properties and raises ZmieniamTlo; those property setters push
 * the colors into the mesh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
// Override background clearing filling it with a gradient defined by four colors.
// The colors define corners as follows: topColor = topleft, top2Color = topright, top3Color = bottomleft, bottomColor = bottomright
 
public class GradientBackground : MonoBehaviour 
{
	public Mesh mesh;
	public static GradientBackground instance;
	
	/// <summary>
	/// Used only when Awake builds the mesh; tweens later overwrite the mesh colors through the
	/// ColoTlaKam properties.
	/// </summary>
	public Color topColor = Color.blue;
	public Color top2Color = Color.blue;
	public Color top3Color = Color.blue;
	public Color bottomColor = Color.white;
	
	/// <summary>
	/// Clamped to 0–31 in Awake because it is used as a bit shift into a 32-bit culling mask.
	/// </summary>
	public int gradientLayer = 7;
	
	/// <summary>
	/// Each NieboGrad array needs at least four colors, in mesh vertex order top-left, top-right,
	/// bottom-left, bottom-right; NiebaLista index i refers to NieboGrad_i.
	/// </summary>
	public Color[] NieboGrad_0;  //grad_1
	
	public Color[] NieboGrad_1; //grad_2
	public Color[] NieboGrad_2; //grad_3
	public Color[] NieboGrad_3; //grad_4
	
	public Color[] NieboGrad_4; //grad_5
	public Color[] NieboGrad_5; //grad_6
	public Color[] NieboGrad_6; //grad_7
	
	public Color[] NieboGrad_7; //grad_8
	public Color[] NieboGrad_8; //grad_9
	public Color[] NieboGrad_9; //grad_10
	
	public Color[] NieboGrad_10; //grad_11
	
	
	

	public Color[] KolorPlan_Ost;
	public Color[] MglaKolor;
	
	public Color[] KolPagurFill;
	public Color[] KolPagurEdge;
	public Color[] KolChmury;
	
	public Color[] Plan1_Fill;
	public Color[] Plan1_Edge;
	
	public Color[] GorExtr_Fill;
	public Color[] GorExtr_Edge;

    public Color[] KolBuilds;
    public Color[] KolOkien;
    public Color[] KolGlow;

    public Color[] KoliderDol;
	

	
	
	/// <summary>
	/// An index into this list is the gradient id used by ZmianaTla, Zestaw and WybraneTloId.
	/// </summary>
	public List<Color[]> NiebaLista;
	
	public delegate void ZmianaT(int zMianaTla , float time);
	public static event ZmianaT ZmieniamTlo;
	
	
	
	public Color ColoTlaKamT;
	/// <summary>
	/// Setting this rebuilds all four mesh vertex colors from the backing fields; only this
	/// property and ColoTlaKam3 write to the mesh.
	/// </summary>
	public Color ColoTlaKam
	{
		get 
		{	
			return ColoTlaKamT ; 
		}
		
		set
		{
			ColoTlaKamT = value;
			
			
			mesh.colors = new Color[]{ColoTlaKamT, ColoTlaKam1, ColoTlaKam2, ColoTlaKam3};
			
		}
	}
	
	public Color ColoTlaKamT1;
	
	public Color ColoTlaKam1
	{
		get 
		{	
			return ColoTlaKamT1 ; 
		}
		
		set
		{
			ColoTlaKamT1 = value;
			
		}
	}
	
	
	public Color ColoTlaKamT2;
	
	public Color ColoTlaKam2
	{
		get 
		{	
			return ColoTlaKamT2 ; 
		}
		
		set
		{
			ColoTlaKamT2 = value;
			
		}
	}
	
	public Color ColoTlaKamT3;
	
	public Color ColoTlaKam3
	{
		get 
		{	
			return ColoTlaKamT3 ; 
		}
		
		set
		{
			ColoTlaKamT3 = value;
			mesh.colors = new Color[]{ColoTlaKamT, ColoTlaKam1, ColoTlaKam2, ColoTlaKam3};
			
		}
	}
	
	
	public int WybraneTloId;
	
	/// <summary>
	/// Gradient indexes cycled by the Start coroutine; ZestawKolorow clears and refills it.
	/// </summary>
	public List<int> Zestaw;
	

	
	void Awake()
	{
		instance=this;
		gradientLayer = Mathf.Clamp(gradientLayer, 0, 31);
		if (! camera)
		{
			Debug.LogError("Must attach GradientBackground script to the camera");
			return;
		}

		// Only depth is cleared, so the gradient drawn by the lower-depth camera stays visible
		// behind this camera's scene.
		camera.clearFlags = CameraClearFlags.Depth;
		
		//wylacz rendering bacgrounda dla tej kamery
		 camera.cullingMask &= ~(1 << gradientLayer);
	 

		// Create a cam to draw the background mesh
		Camera _mainCam = new GameObject("Gradient Cam", typeof(Camera)).camera;
		// One depth lower means it renders first, and its mask shows only the gradient layer,
		// which the main camera excludes.
		_mainCam.depth = camera.depth - 1;
		_mainCam.cullingMask = 1 << gradientLayer;
	

		// The mesh: two triangles
		mesh = new Mesh();
		// Vertices 0–3 are top-left, top-right, bottom-left, bottom-right, matching the color
		// arrays; triangles 0,1,2 and 1,3,2 cover the quad.
		mesh.vertices = new[]{new Vector3(-100, 0.577f, 1), new Vector3(100, 0.577f, 1),  new Vector3(-100, -0.577f, 1), new Vector3(100, -0.577f, 1)}; 
		mesh.colors = new[]{topColor, top2Color,top3Color, bottomColor};  //  ==== color = topleft, top2Color = topright, top3Color= bottomleft, bottomColor =bottomright
		mesh.triangles = new[]{0,1,2,1,3,2};
		
		

		// Vertex colored, blend text shader 
		Material blendMat = new Material ("Shader \"Vertex Color Only\"{Subshader{BindChannels{Bind \"vertex\", vertex Bind \"color\", color}Pass{}}}");  
	
		GameObject gradPlane = new GameObject("Gradient Plane", typeof(MeshFilter), typeof(MeshRenderer));
		((MeshFilter)gradPlane.GetComponent(typeof(MeshFilter))).mesh = mesh;
        

		gradPlane.renderer.material = blendMat;    // ustawienie shadera dla plane
		
		gradPlane.layer = gradientLayer;

		
		 NiebaLista = new List<Color[]>(3);
		 NiebaLista.Add(NieboGrad_0);
		 NiebaLista.Add(NieboGrad_1);
		 NiebaLista.Add(NieboGrad_2);
		 NiebaLista.Add(NieboGrad_3);

		NiebaLista.Add(NieboGrad_4);
		NiebaLista.Add(NieboGrad_5);
		NiebaLista.Add(NieboGrad_6);
		NiebaLista.Add(NieboGrad_7);

		NiebaLista.Add(NieboGrad_8);
		NiebaLista.Add(NieboGrad_9);
		NiebaLista.Add(NieboGrad_10);

		
		
	}
	
	   
	public void ZestawKolorow(int KtoryLewel , int KtorySwiat)
	{
		// Wraps the level number into a cycle of IloscLeweli entries; for example, with 7 levels,
		// level 8 gives (8-1)%7 = 0 and reuses the first set.
		int LewUniv = (KtoryLewel - 1) % (Master.instance.IloscLeweli); //dzieli numer lewela i wyciaga reszte
		
		// With more than two levels, LewUniv is -2 here, so no later branch matches and this set
		// stands.
		if(KtoryLewel  == -1 ) //przed startem
		{
			Zestaw.Clear();
			ZmianaTla(2,0.5f);
			
				Zestaw.Add(2);
			    Zestaw.Add(0);
				Zestaw.Add(1);
		}
		
		if(LewUniv == 0 )
		{
			Zestaw.Clear();

			ZmianaTla(0,0.5f);
		
				
				Zestaw.Add(0);
			    Zestaw.Add(2);
		}
		
		if(LewUniv == 1 )
		{
			Zestaw.Clear();
			ZmianaTla(1,0.5f);
			
			
				Zestaw.Add(1);
			    Zestaw.Add(3);
				Zestaw.Add(1);

				Zestaw.Add(0);
			
		}
		
		if(LewUniv == 2 )
		{
			Zestaw.Clear();
			ZmianaTla(4,0.5f);
			
			Zestaw.Add(4);
			    Zestaw.Add(0);
				Zestaw.Add(1);
				
				
				
				Zestaw.Add(3);

				Zestaw.Add(2);
			
		}
		
		if(LewUniv == 3 )
		{
			Zestaw.Clear();
			ZmianaTla(5,0.3f);
			

			Zestaw.Add(5);
			Zestaw.Add(6);
			
		}
		
		if(LewUniv == 4 )
		{
			Zestaw.Clear();
			ZmianaTla(9,0.3f);
			

			Zestaw.Add(9);
			Zestaw.Add(5);
			Zestaw.Add(6);
			
		}
		
		if(LewUniv == 5 )
		{
			Zestaw.Clear();
			ZmianaTla(10,0.3f);
			

			Zestaw.Add(10);
			Zestaw.Add(9);
			Zestaw.Add(5);
			Zestaw.Add(6);
			
		}
		
		if(LewUniv >= 6 )
		{
			Zestaw.Clear();
			ZmianaTla(7,0.3f);
			

			Zestaw.Add(7);
			Zestaw.Add(8);
			
		}
		

		
		
				
		
	}
	
	/// <summary>
	/// Each Zestaw entry gets a 2-second tween and 6 seconds on screen; Count is reread every step,
	/// so a list refilled by ZestawKolorow is picked up from the current position, and an empty
	/// list just polls every 0.1 seconds.
	/// </summary>
	IEnumerator  Start()
	{
		
		
		while(true)
		{	
			int x = 0;
			while(x < Zestaw.Count)
			{
				ZmianaTla(Zestaw[x] , 2f);
				yield return new WaitForSeconds(6f);
				x++;
			}
			
		yield return new WaitForSeconds(0.1f);
		}
		
		
	}
	
	GoTween MyTween;
	
	public void ZmianaTla(int Ktore , float time)
	{
		
		WybraneTloId = Ktore;
		// Sets the default ease for the tween library globally, not only for this tween.
		Go.defaultEaseType = GoEaseType.QuadInOut;
		 
		// Destroying the previous tween keeps two tweens from driving the same properties.
		if(MyTween != null )
		MyTween.destroy();
		
		// Tweens each property by name toward the chosen gradient's first four colors over time
		// seconds.
		MyTween = Go.to( this, time,new GoTweenConfig().colorProp("ColoTlaKam",NiebaLista[Ktore][0], false).colorProp("ColoTlaKam1",NiebaLista[Ktore][1], false).colorProp("ColoTlaKam2",NiebaLista[Ktore][2], false).colorProp("ColoTlaKam3",NiebaLista[Ktore][3], false)
		
		);
	
		
		if(GradientBackground.ZmieniamTlo != null)
			ZmieniamTlo.Invoke(Ktore,time);
	}

}
