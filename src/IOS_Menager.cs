/*
 * Declares a static instance, a cloud file name and debug fields, while Awake and PublikujWyniki
 * have empty bodies.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
public class IOS_Menager : MonoBehaviour {
	
	public static IOS_Menager instance;
	
	 public string NazwaPliku = "CloudData_DragonHills.txt";
	
	public List<string> DebugString;
	 public int idString;
	
	public bool OknoZPytaniem;
	
	

	void Awake()
	{
		
	}

	public void PublikujWyniki()
	{

	}
	
	

	
}
