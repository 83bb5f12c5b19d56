/*
 * Stops the music and sets menu scene 1 on start, then shows the easter egg objects after
 * Waiting_Time seconds.
 */
using UnityEngine;
using System.Collections;

public class Scene_series : MonoBehaviour {
	public int Waiting_Time;
	public GameObject EasterEgg_Set;

	// Use this for initialization
	void Start () {
		Game_Manager.instance.StopBGM ();
		Game_Manager.instance.MenuScene = 1;
		StartCoroutine (EasterEgg());
	}

	void GoToMain (){
		Application.LoadLevel("001.Main");
		Game_Manager.instance.PlayBGM ();
	}

	IEnumerator EasterEgg(){
		// Waiting_Time is an int, so the delay is in whole seconds.
		yield return new WaitForSeconds (Waiting_Time);
		print ("It is activated!");
		EasterEgg_Set.active = true;
	}
}
