/*
 * On start, reads the stored failure count and shows Faild_Window once it reaches two or more.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Faild_Count : MonoBehaviour {
	
	
	public int _Faild_Count;
	
	public GameObject Faild_Window;
	
	
	
	
	
	void Start () {
	
		Faild_State();
	}
	
	
	
	void Faild_State(){
	
		_Faild_Count = ObscuredPrefs.GetInt("Faild_Count");
		
		if(_Faild_Count >= 2){
	
			Faild_Window.active = true;
		}
	}
}
