/*
 * Shows Game_Manager's distance value on a label with an M suffix, or hides the label while
 * DistantHUD_flag is off. It refreshes on Awake and every frame.
 */
using UnityEngine;

public class EnemyDistantHUD : MonoBehaviour {


	public UILabel  Distant_HUD;
	
	private int Distant_Count;
	private bool _flag;
	

	void Awake () {

		Enemy_DistantHUD();
		
		// The object survives only when NewLight_Num is 5.
		if(Game_Manager.instance.NewLight_Num != 5){
			
			Destroy(this.gameObject);

		}
	}
	
	
	
	void Update () {
	
		Enemy_DistantHUD();
	}
	
	
	
	
	void Enemy_DistantHUD(){

		_flag = Game_Manager.instance.DistantHUD_flag;
		
		
		
		if(_flag == true){

			Distant_HUD.active = true;
			
			Distant_Count = Game_Manager.instance.DistantHUD;
		
			// The "0M" format writes the integer with a literal M, so 120 becomes "120M".
			Distant_HUD.text = Distant_Count.ToString("0M");
		}
		
		if(_flag == false){
	
			Distant_HUD.active = false;
		}
	}
}
