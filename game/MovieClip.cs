/*
 * Runs a cutscene that stops the shared music on start and shows a skip button after 30 seconds.
 * It can start the next game after a 2-second delay or go back to the main menu.
 */
using UnityEngine;
using System.Collections;

public class MovieClip : MonoBehaviour {
	public int NextGame_Num;
	public AudioClip Background_001;
	public AudioClip Background_002;
	public AudioClip Background_003;
	public GameObject Button_Skip;
	// Use this for initialization
	void Start () {
		Game_Manager.instance.StopBGM ();
		StartCoroutine (ActiveButton_Skip ());
	}

	void Sound_001(){
		audio.clip = Background_001;
		audio.loop = true;
		audio.Play ();
	}

	void Sound_002(){
		audio.clip = Background_002;
		audio.loop = true;
		audio.Play ();
	}

	/// <summary>
	/// Unlike the other two, this leaves the loop setting as it was, so it keeps whatever the
	/// previous clip set.
	/// </summary>
	void Sound_003(){
		audio.clip = Background_003;
		audio.Play ();	
	}

	public void StartGame(){
		// Stores NextGame_Num on the shared manager before loading the scene at build index 4.
		Game_Manager.instance.GameScene = NextGame_Num;
		Application.LoadLevel (4);
	}
	public void GoToMain(){
		Game_Manager.instance.GoToMain ();
		Game_Manager.instance.StopBGM ();
	}

	void ActiveStart(){
		StartCoroutine (Active_Start ());
	}

	IEnumerator ActiveButton_Skip(){
		yield return new WaitForSeconds (30.0f);
		Button_Skip.active = true;
	}

	IEnumerator Active_Start(){
		yield return new WaitForSeconds (2.0f);
		StartGame ();
	}

}
