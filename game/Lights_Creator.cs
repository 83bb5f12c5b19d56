/*
 * Spawns one light prefab when the scene starts, chosen by the game manager's NewLight_Num, and
 * parents it under the projectile container. Start calls Light_Create once. Light_Create compares
 * that number with 0 through 5 and instantiates the matching Light_0N field.
 */
using UnityEngine;

public class Lights_Creator : MonoBehaviour
{
    /// <summary>
    /// Parent for the spawned light; every branch reads its transform, so it must be assigned.
    /// </summary>
    public GameObject m_projectileContainer;
	
	public GameObject Light_00;
	public GameObject Light_01;
	public GameObject Light_02;
	public GameObject Light_03;
	public GameObject Light_04;
	public GameObject Light_05;
	
	// Use this for initialization
	void Start ()
	{
		Light_Create();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// A number outside 0 to 5 matches no branch, so nothing is spawned and no pref changes.
	/// </summary>
	public void Light_Create()
	{
		if(Game_Manager.instance.NewLight_Num == 0)
	    {
			Debug.Log("Light_000 was made.");
	        (Instantiate(Light_00) as GameObject).transform.parent = m_projectileContainer.transform;
	    }
	    if(Game_Manager.instance.NewLight_Num == 1)
	    {
			Debug.Log("Light_001 was made.");
	        (Instantiate(Light_01) as GameObject).transform.parent = m_projectileContainer.transform;
			
			// For values 1 to 5, the obscured pref named after the number (for example light_3 for
			// 3) is set to 0 after spawning; value 0 writes no pref.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_1", 0);
	    }
		if(Game_Manager.instance.NewLight_Num == 2)
	    {
			Debug.Log("Light_002 was made.");
	        (Instantiate(Light_02) as GameObject).transform.parent = m_projectileContainer.transform;
			
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_2", 0);
	    }
		if(Game_Manager.instance.NewLight_Num == 3)
	    {
			Debug.Log("Light_003 was made.");
	        (Instantiate(Light_03) as GameObject).transform.parent = m_projectileContainer.transform;
			
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_3", 0);
	    }
		if(Game_Manager.instance.NewLight_Num == 4)
	    {
			Debug.Log("Light_004 was made.");
	        (Instantiate(Light_04) as GameObject).transform.parent = m_projectileContainer.transform;
			
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_4", 0);
	    }
		if(Game_Manager.instance.NewLight_Num == 5)
	    {
			Debug.Log("Light_005 was made.");
	        (Instantiate(Light_05) as GameObject).transform.parent = m_projectileContainer.transform;
			
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("light_5", 0);
	    }
	}
}
