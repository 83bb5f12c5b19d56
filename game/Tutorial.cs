/*
 * Drives a tutorial overlay: at start it clears the stat flags on the Playing_Manager component of
 * the object tagged PlayingManager, and each private step method switches on one button group.
 * StartTutorial pauses play and shows the overlay, while DestroyTutorial resumes play and removes
 * it, so each pause has a matching resume.
 */
using UnityEngine;

/// <summary>
/// チュートリアルの設定
/// </summary>
public class Tutorial : MonoBehaviour 
{
	#region 変数宣言
	private Transform Playing_Manager;
	
	public GameObject Tutorial_Start;
	public GameObject Button_Finish;
	
	public GameObject Button_Sequence_001;
	public GameObject Button_Sequence_002;
	public GameObject Button_Sequence_003;
	public GameObject Button_Sequence_004;
	public GameObject Button_Sequence_005;
	public GameObject Button_Sequence_006;

	public GameObject Button_Start_006;
	#endregion
	
	#region Unity native method
	void Start()
	{
		// The cached Transform is reused by StartTutorial and DestroyTutorial to reach the same
		// manager.
		Playing_Manager = GameObject.FindGameObjectWithTag("PlayingManager").transform;
		
		Playing_Manager.GetComponent<Playing_Manager>().Clear_Stat_flag();
	}
	#endregion
	
	#region 各ステータスボタンの実行環境
	private void NextSequence_001()
	{
		// The first step also shows the finish button alongside its own buttons.
		Button_Sequence_001.SetActiveRecursively(true);
		Button_Finish.SetActiveRecursively(true);
	}
	
	private void NextSequence_002()
	{
		Button_Sequence_002.SetActiveRecursively(true);
	}
	
	private void NextSequence_003()
	{
		Button_Sequence_003.SetActiveRecursively(true);
	}
	
	private void NextSequence_004()
	{
		Button_Sequence_004.SetActiveRecursively(true);
	}
	
	private void NextSequence_005()
	{
		Button_Sequence_005.SetActiveRecursively(true);
	}
	
	private void NextSequence_006()
	{
		Button_Sequence_006.SetActiveRecursively(true);
	}
	
	private void NextSequence_007()
	{
		Button_Start_006.SetActiveRecursively(true);
	}
	
	#endregion
	
	#region
	
	private void StartTutorial()
	{
		Playing_Manager.GetComponent<Playing_Manager>().Pause();
		Tutorial_Start.active = true;
	}
	
	private void DestroyTutorial()
	{
		Playing_Manager.GetComponent<Playing_Manager>().Resume();
		Destroy(Tutorial_Start);
	}
	#endregion
}
