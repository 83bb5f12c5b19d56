/*
 * Drives one mission slot on the selection screen, chosen by GameScene_Num. Each frame it reads
 * the unlocked mission limit and this slot's reward state from ObscuredPrefs, and MissionClear
 * then shows or hides the slot's locked, unlocked, cleared and reward-button objects to match.
 * GameStart passes the scene number to Game_Manager and loads the loading scene, sending five
 * scene numbers to 35 through 39 instead. Save_Reward stores reward state 2 for the slot and
 * Load_Reward reads it back through the same key mapping. Slots 35 to 40 share reward keys with
 * six earlier slots.
 */
using UnityEngine;
using System.Collections;

using CodeStage.AntiCheat.ObscuredTypes; 


public class Mission_Starter : MonoBehaviour 
{
    /// <summary>
    /// Scenes 5 to 34 use reward key number scene minus 4, so 5 uses 001 and 34 uses 030. Scenes 35
    /// to 40 reuse keys 001, 007, 013, 019, 025 and 030.
    /// </summary>
    public int GameScene_Num;
    
	int Mission_Clear;
	int Next_Mission;
	bool flag = false;
	
	/// <summary>
	/// MissionClear reads 2 as collected (cleared look, button destroyed), 1 as available (button
	/// shown) and 0 as not yet (button hidden). For scenes 5 to 40, Load_Reward overwrites this
	/// public value every frame.
	/// </summary>
	public int Reward_Clear;
	public GameObject Active;
	public GameObject NonActive;	
	public GameObject GameSelect;
	public GameObject GameSelect_Clear;

    public GameObject Button_Reward;
	public GameObject Button_BlinkSprite;

	/// <summary>
	/// Reads both values before the first Update, though the objects only change once MissionClear
	/// runs in Update.
	/// </summary>
	void Awake()
	{
		Load_Mission();
		Load_Reward();
			
	}

	/// <summary>
	/// Reading the prefs every frame means a reward saved or a mission unlocked elsewhere shows on
	/// the next frame.
	/// </summary>
	void Update()
	{
		Load_Mission();
		Load_Reward();
		MissionClear();
	}
	
	/// <summary>
	/// Tweens the sprite's alpha to 1 at once, waits 0.1 seconds, then fades it to 0 over one
	/// second, so saving a reward makes a short flash.
	/// </summary>
	IEnumerator BlinkSprite()
	{
		TweenAlpha.Begin(Button_BlinkSprite, 0f, 1f);
		yield return new WaitForSeconds (0.1f); 
		TweenAlpha.Begin(Button_BlinkSprite, 1f, 0f);
	}

    /// <summary>
    /// Slots 5, 11, 17, 23 and 29 are sent to scenes 35 to 39, and GameScene_Num itself is
    /// overwritten. Their reward lookups still land on the same keys (001, 007, 013, 019, 025). For
    /// example, slot 11 stores 36 in Game_Manager.GameScene and loads 004.Loading.
    /// </summary>
    void GameStart()
    {
		if (GameScene_Num == 5)
		{
			GameScene_Num = 35;
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 
		
		else if (GameScene_Num == 11)
		{
			GameScene_Num = 36;
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 
		
		else if (GameScene_Num == 17)
		{
			GameScene_Num = 37;
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 
		
		else if (GameScene_Num == 23)
		{
			GameScene_Num = 38;
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 
		
		else if (GameScene_Num == 29)
		{
			GameScene_Num = 39;
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 
		
		else
		{
			// Any other number passes through unchanged.
			Game_Manager.instance.GameScene = GameScene_Num;
			Application.LoadLevel("004.Loading"); //Loding
		} 	

    }

    /// <summary>
    /// Loads GameScene_Num by build index. MenuScene 1 makes Escape_Manager there use GoToNavi
    /// instead of its main-menu handling.
    /// </summary>
    void SceneStart()
    {
        Game_Manager.instance.Second_Status = 1;
        Game_Manager.instance.MenuScene = 1;
        Application.LoadLevel(GameScene_Num);
    }

    /// <summary>
    /// Same load as SceneStart, but MenuScene 0 makes Escape_Manager use its main-menu handling
    /// there. Second_Status 1 lets Menu_Manager skip the title.
    /// </summary>
    void GoToMain()
    {
        Game_Manager.instance.Second_Status = 1;
        Game_Manager.instance.MenuScene = 0;
        Application.LoadLevel(GameScene_Num);
    }
	
	
	 /// <summary>
	 /// The cleared look is applied first, the unlock check can only add Active on top, and the
	 /// reward button is handled last. For example, with Next_Mission 12, slot 10 with state 1
	 /// turns Active on, turns NonActive off and shows the button. Slot 14 with state 0 leaves
	 /// Active and NonActive alone and hides the button.
	 /// </summary>
	 void MissionClear()
	 {
             if (Reward_Clear == 2) 
			 {
                 GameSelect_Clear.SetActive(true);
                 GameSelect.SetActive(false);
                 Active.SetActive(true);
                 NonActive.SetActive(false);
             }

             if (GameScene_Num <= Next_Mission) 
			 {
                 Active.SetActive(true);
                 NonActive.SetActive(false);
				 
             }
			 
			 if (Reward_Clear == 2) 
			 {
					// Once the state is 2, the branches for 1 and 0 are skipped, so the destroyed
					// button is not touched again as long as the stored state stays 2.
					Destroy(Button_Reward);
             }
			 
			 if (Reward_Clear == 1) 
			 {
					Button_Reward.SetActive(true);
             }
			 
			 if (Reward_Clear == 0) 
			 {
					Button_Reward.SetActive(false);
             }
	}
	
	/// <summary>
	/// Compared with &lt;= in MissionClear, so Next_Mission 12 unlocks every slot up to and
	/// including 12.
	/// </summary>
	void Load_Mission()
	{
		Next_Mission = ObscuredPrefs.GetInt("Next_Mission"); 
		
		Load_Reward();
	}
	
	
	/// <summary>
	/// Sets this slot's reward key to 2 and flashes the sprite. This switch and Load_Reward's
	/// switch must map scenes to the same keys, or a saved reward would be read from a different
	/// key.
	/// </summary>
	void Save_Reward ()
	{
		StartCoroutine(BlinkSprite());
			 switch (GameScene_Num) 
			 {
		case 5:
			ObscuredPrefs.SetInt("Reward_Mission_001", 2);
			break;
		case 6:
			ObscuredPrefs.SetInt("Reward_Mission_002", 2);
			break;
		case 7:
			ObscuredPrefs.SetInt("Reward_Mission_003", 2);
			break;
		case 8:
			ObscuredPrefs.SetInt("Reward_Mission_004", 2);
			break;
		case 9:
			ObscuredPrefs.SetInt("Reward_Mission_005", 2);
			break;
		case 10:
			ObscuredPrefs.SetInt("Reward_Mission_006", 2);
			break;
		case 11:
			ObscuredPrefs.SetInt("Reward_Mission_007", 2);
			break;
		case 12:
			ObscuredPrefs.SetInt("Reward_Mission_008", 2);
			break;
		case 13:
			ObscuredPrefs.SetInt("Reward_Mission_009", 2);
			break;
		case 14:
			ObscuredPrefs.SetInt("Reward_Mission_010", 2);
			break;
		case 15:
			ObscuredPrefs.SetInt("Reward_Mission_011", 2);
			break;
		case 16:
			ObscuredPrefs.SetInt("Reward_Mission_012", 2);
			break;
		case 17:
			ObscuredPrefs.SetInt("Reward_Mission_013", 2);
			break;
		case 18:
			ObscuredPrefs.SetInt("Reward_Mission_014", 2);
			break;
		case 19:
			ObscuredPrefs.SetInt("Reward_Mission_015", 2);
			break;
		case 20:
			ObscuredPrefs.SetInt("Reward_Mission_016", 2);
			break;
		case 21:
			ObscuredPrefs.SetInt("Reward_Mission_017", 2);
			break;
		case 22:
			ObscuredPrefs.SetInt("Reward_Mission_018", 2);
			break;
		case 23:
			ObscuredPrefs.SetInt("Reward_Mission_019", 2);
			break;
		case 24:
			ObscuredPrefs.SetInt("Reward_Mission_020", 2);
			break;
		case 25:
			ObscuredPrefs.SetInt("Reward_Mission_021", 2);
			break;
		case 26:
			ObscuredPrefs.SetInt("Reward_Mission_022", 2);
			break;
		case 27:
			ObscuredPrefs.SetInt("Reward_Mission_023", 2);
			break;
		case 28:
			ObscuredPrefs.SetInt("Reward_Mission_024", 2);
			break;
		case 29:
			ObscuredPrefs.SetInt("Reward_Mission_025", 2);
			break;
		case 30:
			ObscuredPrefs.SetInt("Reward_Mission_026", 2);
			break;
		case 31:
			ObscuredPrefs.SetInt("Reward_Mission_027", 2);
			break;
		case 32:
			ObscuredPrefs.SetInt("Reward_Mission_028", 2);
			break;
		case 33:
			ObscuredPrefs.SetInt("Reward_Mission_029", 2);
			break;
		case 34:
			ObscuredPrefs.SetInt("Reward_Mission_030", 2);
			break;
		// Scenes 35 to 40 write the keys of scenes 5, 11, 17, 23, 29 and 34, so collecting from
		// either slot of a pair marks both.
		case 35:
			ObscuredPrefs.SetInt("Reward_Mission_001", 2);
			break;
		case 36:
			ObscuredPrefs.SetInt("Reward_Mission_007", 2);
			break;
		case 37:
			ObscuredPrefs.SetInt("Reward_Mission_013", 2);
			break;
		case 38:
			ObscuredPrefs.SetInt("Reward_Mission_019", 2);
			break;
		case 39:
			ObscuredPrefs.SetInt("Reward_Mission_025", 2);
			break;
		case 40:
			ObscuredPrefs.SetInt("Reward_Mission_030", 2);
			break;
		// Numbers outside 5 to 40 write nothing, but the blink still plays.
		default: 
			break; 
		}

	}
	
	void Load_Reward ()
	{
	 // For numbers outside 5 to 40, Reward_Clear keeps its earlier value, which at first is the
	 // one serialized on the component.
	 switch (GameScene_Num) {
		case 5:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001");
			break;
		case 6:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_002");
			break;
		case 7:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_003");
			break;
		case 8:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_004");
			break;
		case 9:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_005");
			break;
		case 10:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_006");
			break;
		case 11:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007");
			break;
		case 12:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_008");
			break;
		case 13:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_009");
			break;
		case 14:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_010");
			break;
		case 15:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_011");
			break;
		case 16:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_012");
			break;
		case 17:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013");
			break;
		case 18:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_014");
			break;
		case 19:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_015");
			break;
		case 20:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_016");
			break;
		case 21:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_017");
			break;
		case 22:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_018");
			break;
		case 23:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019");
			break;
		case 24:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_020");
			break;
		case 25:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_021");
			break;
		case 26:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_022");
			break;
		case 27:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_023");
			break;
		case 28:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_024");
			break;
		case 29:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025");
			break;
		case 30:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_026");
			break;
		case 31:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_027");
			break;
		case 32:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_028");
			break;
		case 33:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_029");
			break;
		case 34:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030");
			break;
		case 35:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001");
			break;
		case 36:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007");
			break;
		case 37:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013");
			break;
		case 38:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019");
			break;
		case 39:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025");
			break;
		case 40:
			Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030");
			break;
		default: 
			break; 
		}
	}
	
}
