/*
 * Reads the saved maximum count once, at start, and shows it on a label.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Max_Count : MonoBehaviour {
	private int GoldenMax_Count;
	public UILabel Max_Label;

	// Use this for initialization
	void Start () {
		MaxCount ();
	}

	void MaxCount(){
		GoldenMax_Count = ObscuredPrefs.GetInt ("MaxCount");
		// The 0 in the format string is a digit placeholder, so a count of 12 shows 12 there.
		Max_Label.text = GoldenMax_Count.ToString ("가장 많이 벨 울린 횟수 : 0 개");
	}
}
