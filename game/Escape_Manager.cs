/*
 * Handles Escape only when Game_Manager's Active_Window flag is false, so an open ActiveWindow
 * takes the key first. With MenuScene 0 it toggles the escape window over the main menu, or
 * returns from settings or the popup to the main menu; otherwise it sets Second_Status 1 and
 * MenuScene 0, then calls GoToNavi.
 */
using UnityEngine;

public class Escape_Manager : MonoBehaviour 
{
	public GameObject Escape_Window;
	public GameObject GameSetting;
	public GameObject MainMenu;
	public GameObject Popup;
	/// <summary>
	/// When true, the next press shows the escape window; when false, it hides it.
	/// </summary>
	[SerializeField]bool EscapeType = true;

	// Update is called once per frame
	void Update () 
	{

		if (Input.GetKeyDown (KeyCode.Escape) == true && Game_Manager.instance.Active_Window == false) 
		{

			if (Game_Manager.instance.MenuScene == 0) 
			{
				if (MainMenu.activeSelf)
				{
					if (EscapeType)
					{
						Escape_Window.active = true;
						EscapeType = false;
					}
					else
					{
						Escape_Window.active = false;
						EscapeType = true;
					}
				}

				if (GameSetting.activeSelf) 
				{
					GameSetting.active = false;
					MainMenu.active = true;
				}

				if (Popup.activeSelf) 
				{
					Popup.active = false;
					MainMenu.active = true;
				}
			}
			else
			{
				Game_Manager.instance.Second_Status = 1;
				Game_Manager.instance.MenuScene = 0;
				Game_Manager.instance.GoToNavi();	
			}
		}
	
	}




	void Escape()
	{
		Application.Quit();
	}




}
