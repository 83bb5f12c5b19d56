using UnityEngine;
using System.Collections.Generic;

public class Spawn_Enemy : MonoBehaviour {		// 敵のSpawnping地点（Spawn_Points）を宣言
		
	public Transform[] spawnPoints;				// 敵のSpawnping地点名
	public GameObject Enemy;
	
	private int targetIndex;					// スポーンポイントの指標は必ず設計しておくこと
	
	public int Distant;
	private Transform Player_Target;			
	
	void Awake()
	{
		Player_Target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	public void Enemy_Spawn()
	{
		var spawnList = new List<Transform>(spawnPoints);	// アイテムのSpawnPointsの生成
		
		for(var i=0; i < 1; i++)
		{
			targetIndex = Random.Range(0, spawnList.Count);
			if(Vector3.Distance(spawnList[targetIndex].position, Player_Target.position) > Distant)
			{
				Instantiate(Enemy, spawnList[targetIndex].position, spawnList[targetIndex].rotation);
			}
			else
			{
				Debug.Log("Random Spawn is Failed!! Try to reaction.");		// 計算上の数値がおかしくなったら，エラーを出す。
				// This point is too near: it is dropped and another is drawn, until none is left.
				spawnList.RemoveAt(targetIndex);
				if(spawnList.Count > 0) i--;
			}
		}
	}
}
