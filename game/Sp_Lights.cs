/*
 * Drives a light's flash and proximity alerts every frame. Types 5 and 6 flash only while no
 * Mission-tagged object is within Lights_Range. Type 6 also mirrors the manager's enemy flag.
 * While both enemy switches are on, it plays a looping alert within Enemy_Range and reports the
 * enemy distance to the manager's HUD fields within Enemy_RangeHUD.
 */
using UnityEngine;

public class Sp_Lights : MonoBehaviour {
	public int Lights_Type;
	public int Enemy_Range;
	public int Enemy_RangeHUD = 26;
	public int Lights_Range;
	public bool Enemy_flag = true;
	
	private Transform Enemy_Target;
	private Transform Mission_Target;
	
	public AudioClip Alert_Clip;
	private GameObject[] Missions;
	/// <summary>
	/// True while the alert is idle. Enemy clears it when the clip starts, so Play is not restarted
	/// each frame while in range.
	/// </summary>
	private bool Default_ = true;
	
	void Update () {
		if(Lights_Type == 6)
		{
			Mission();
			Enemy_flag = Game_Manager.instance._Enemy_flag;
			if(Enemy_flag == true && Game_Manager.instance._EnemyResponOn)
			{
				Enemy();
			}
			// With enemies off, the alert stops, the latch resets and the distance HUD hides.
			if(Enemy_flag == false)
			{
				audio.Stop();
				if(Default_ == false)
				{
					Default_ = true;
				}
				Game_Manager.instance.DistantHUD_flag=false;
			}
		}
		if(Lights_Type == 5)
		{
			Mission();
		}
	
	}
	
	private void Mission()
	{
		// Tagged objects are searched again every frame, so objects added or removed during play
		// are picked up.
		Missions = GameObject.FindGameObjectsWithTag("Mission");
		// The flash stops while any tagged object is within Lights_Range, and plays while none is.
		bool near = false;
		foreach (GameObject Mission_Object in Missions){
		if(Vector3.Distance(transform.position, Mission_Object.transform.position) < Lights_Range)
		{
			near = true;
		}
		}
		if(near)
		{
			animation.Stop("Flash_Light_005");
		}
		else
		{
			animation.Play("Flash_Light_005");
		}
	}
	
	private void Enemy()
	{
		Enemy_Target = GameObject.FindGameObjectWithTag("Enemy").transform;
		
		// With Enemy_Range 10, a distance of 8 starts the clip once. At exactly 10, neither this
		// branch nor the stop branch runs, so the current sound continues.
		if(Vector3.Distance(transform.position, Enemy_Target.position) < Enemy_Range && Default_ == true )
		{
			audio.clip = Alert_Clip;
			audio.loop = true;
			audio.Play();
			Default_ = false;
			
			Debug.Log("Jingle, Jingle!!");
		}
		if(Vector3.Distance(transform.position, Enemy_Target.position) > Enemy_Range)
		{
			audio.Stop();
			if(Default_ == false)
			{
				Default_ = true;
			}
		}
		
		if(Vector3.Distance(transform.position, Enemy_Target.position) < Enemy_RangeHUD)
		{
			Game_Manager.instance.DistantHUD_flag = true;
			// The distance is truncated, so 25.7 is shown as 25.
			Game_Manager.instance.DistantHUD = (int)Vector3.Distance(transform.position, Enemy_Target.position);
		}
		if(Vector3.Distance(transform.position, Enemy_Target.position) > Enemy_RangeHUD)
		{
			Game_Manager.instance.DistantHUD_flag = false;
		}
	}
}
