/*
 * Plays a latch sound and calls Playing_Manager.Warning once each time the player comes within
 * latch_Range.
 */
using UnityEngine;

public class Locking_Door : MonoBehaviour {
	
	
	private	Transform Player_Target;
	private	Transform Playing_Manager;
	
	
	public AudioClip latch_Clip;
	
	public int latch_Range;
	
	/// <summary>
	/// Arms the warning. It is cleared after one trigger and set again only when the player is
	/// outside the range, so standing inside does not repeat it.
	/// </summary>
	private bool flag_ = true;
	
	
	
	void Awake () {
		
		// Objects tagged Player and PlayingManager must exist at Awake.
		Player_Target=GameObject.FindGameObjectWithTag("Player").transform;
		
		Playing_Manager=GameObject.FindGameObjectWithTag("PlayingManager").transform;	
	}
	
	
	
	
	void Update () {

		Warning();
	}
		
	
	
	
	public void Warning(){
		
		if(Vector3.Distance(transform.position, Player_Target.position)<= latch_Range){
			
						
			if(flag_==true){
				
				audio.clip = latch_Clip;
				audio.Play();
				Playing_Manager.GetComponent<Playing_Manager>().Warning();
				flag_=false;
				
			}
		}
		
		else{flag_=true;}
		
	}
}
