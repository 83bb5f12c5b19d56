/*
 * While this window is active, Update sets Game_Manager's Active_Window flag each frame; Escape
 * clears the flag and hides the window.
 */
using UnityEngine;

public class ActiveWindow : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	
		if (gameObject.activeSelf) 
		{
			Game_Manager.instance.Active_Window = true;
		}
		else
		{
			Game_Manager.instance.Active_Window = false;
		}
	
		if (Input.GetKeyDown (KeyCode.Escape) == true) 
		{
			Game_Manager.instance.Active_Window = false;
			gameObject.active = false;
		}
	
	}
}
