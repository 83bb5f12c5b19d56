/*
 * Only holds a mission sound and amount; Start and Update are empty.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Missions_Data : MonoBehaviour {
	
	
	public AudioClip Missions_Sound;
	public int Missions_amount = 1;
	
	
	void Start () {
		

	}
	
	
	void Update () {
	
		
	}
}
