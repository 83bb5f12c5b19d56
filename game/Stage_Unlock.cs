/*
 * Each frame, reads two saved progress values and unlocks or marks this stage cleared once they
 * pass the set mission numbers. Nothing here switches the objects back.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Stage_Unlock : MonoBehaviour {
	public int FirstMission_Num;
	public int FinalMission_Num;
	public GameObject Active;
	public GameObject NonActive;
	public GameObject StageSelect;
	public GameObject StageSelect_Clear;

	private int Mission_Clear;
	private int Next_Mission;

	void StageClear(){
		// Example: with FinalMission_Num 8, a Mission_Clear of 9 shows the cleared view, but 8
		// does not.
		if(Mission_Clear > FinalMission_Num){
			StageSelect_Clear.SetActive (true);
			StageSelect.SetActive (false);
			Active.SetActive (true);
			NonActive.SetActive (false);
		}

		// This unlocks even when the first check did not pass.
		if(Next_Mission >= FirstMission_Num){
			Active.SetActive (true);
			NonActive.SetActive(false);
		}
	}

	void Update(){
		Load_Mission ();
		StageClear ();
	}

	void Load_Mission (){
		Mission_Clear = ObscuredPrefs.GetInt ("Mission_Clear");
		Next_Mission = ObscuredPrefs.GetInt ("Next_Mission");
	}
}
