/*
 * GameStart records the target scene and opens the loading scene. SceneStart and GoToMain load the
 * target directly and differ only in setting MenuScene to 1 or 0.
 */
using UnityEngine;

public class Scene_Starter : MonoBehaviour {
	
	
	public int GameScene_Num;
	
	
	private void GameStart(){
		
		
		Game_Manager.instance.GameScene = GameScene_Num;
		Application.LoadLevel("004.Loading");
	}
	
	
	private void SceneStart(){
		
		Game_Manager.instance.Second_Status=1;
		Game_Manager.instance.MenuScene = 1;
		Application.LoadLevel(GameScene_Num);
	}
	
	
	private void GoToMain(){
		
		Game_Manager.instance.Second_Status=1;
		Game_Manager.instance.MenuScene = 0;
		Application.LoadLevel(GameScene_Num);
	}
	
}
