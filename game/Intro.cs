/*
 * Keeps the screen awake, targets 60 fps and loads the main scene.
 */
using UnityEngine;


public class Intro : MonoBehaviour 
{
	void Awake()
	{
		Screen.sleepTimeout = -1;
		Application.targetFrameRate = 60;	
	}


    void GoToMain()
    {
		Application.LoadLevel("001.Main");
    }
}
