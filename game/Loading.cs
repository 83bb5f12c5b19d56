/*
 * Activates one randomly chosen loading screen, then asynchronously loads the scene whose build
 * index the game manager holds in GameScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class  Loading : MonoBehaviour
{
	private int GameScene_Num;
	public GameObject[] LoadingSet;
	
	private int targetIndex;
	private GameObject Selected_Loading;
	
	/// <summary>
	/// Runs as a coroutine. The screen is activated before the load starts, so it stays visible
	/// until loading completes.
	/// </summary>
	IEnumerator Start ()
	{
		Start_Loading();
		GameScene_Num = Game_Manager.instance.GameScene;
		
    	yield return Application.LoadLevelAsync(GameScene_Num);
    	Debug.Log ("Loading complete");
	}
	
	public void Start_Loading()
	{
		List<GameObject> targetList = new List<GameObject> (LoadingSet);
		// The loop body runs once. An empty LoadingSet makes Random.Range return 0, and indexing
		// then throws.
		for(int i = 0; i < 1; i++)
    	{
        targetIndex = Random.Range(0, targetList.Count);
        Selected_Loading = targetList[targetIndex];
		Selected_Loading.SetActiveRecursively(true);
        targetList.Remove(targetList[targetIndex]);
    	}
	}
}
