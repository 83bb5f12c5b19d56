/*
 * Places Pre_Num copies of Items at distinct, randomly chosen spawn points once at start, then
 * destroys its own game object so the placement never runs again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawn_Manager : MonoBehaviour {		// アイテムのSpawnping地点（Spawn_Points）を宣言
		
	public Transform[] spawnPoints;					// アイテムのSpawnping地点名
	public GameObject Items;
																																					
	private int targetIndex;						//	スポーンポイントの指標
	
	public int Pre_Num;
	
	void Start () 
	{
		Spawn_Points();
	}
	
	private void Spawn_Points()
	{
		var spawnList = new List<Transform>(spawnPoints);	// アイテムのSpawnPointsの生成
		for(var i=0; i < Pre_Num; i++)
		{ 
			targetIndex = Random.Range(0, spawnList.Count);
			Instantiate(Items, spawnList[targetIndex].position, spawnList[targetIndex].rotation);
			// Removing the chosen point keeps later picks from reusing it.
			spawnList.Remove(spawnList[targetIndex]);
		}
		Destroy(gameObject);
	}
}
