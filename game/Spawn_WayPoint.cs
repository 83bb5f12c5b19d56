/*
 * Picks one random spawn point at start and stores its position in Target_Point; Way_Points is
 * public, so calling it again draws a target anew.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawn_WayPoint : MonoBehaviour {	// アイテムのSpawnping地点（Spawn_Points）を宣言
		
	public Transform[] spawnPoints;				// アイテムのSpawnping地点名
	
	private int targetIndex;					// スポーンポイントの指標は必ず設計しておくこと
	public Vector3 Target_Point;				// 生成したデータ
	
	void Start () 
	{
		Way_Points();
	}
	
	public void Way_Points()
	{
		var spawnList = new List<Transform>(spawnPoints);	// アイテムのSpawnPointsの生成
		
		for (var i=0; i < 1; i++)
		{
			targetIndex = Random.Range(0, spawnList.Count);
			// Only the position of the chosen point is kept, not its rotation.
			Target_Point = spawnList[targetIndex].position;
			spawnList.Remove(spawnList[targetIndex]);
		}
	}
}
