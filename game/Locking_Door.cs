using UnityEngine;

public class Locking_Door : MonoBehaviour {
	
	
	private	Transform Player_Target;
	private	Transform Playing_Manager;
	
	
	public AudioClip latch_Clip;
	
	public int latch_Range;
	
	private bool flag_ = true;
	
	
	
	void Awake () {
		
		GameObject T_Player;				
		// Objects tagged Player and PlayingManager must exist, or Awake throws on the null.
		T_Player=GameObject.FindGameObjectWithTag("Player");
		Player_Target=T_Player.transform;
		
		GameObject T_PlayingManager;				
		T_PlayingManager=GameObject.FindGameObjectWithTag("PlayingManager");
		Playing_Manager=T_PlayingManager.transform;	
	}
	
	
	
	
	void Update () {

		Warning();
	}
		
	
	
	
	public void Warning(){
		
		if(Vector3.Distance(transform.position, Player_Target.position)<= latch_Range){
			
						
			// Fires once per approach; leaving the range re-arms it.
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
