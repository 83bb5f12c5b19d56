/*
 * Runs the main menu, storing settings and progress through ObscuredPrefs. Start resets the time
 * scale and skips the title screen when Game_Manager's Second_Status is 1. It then restores the
 * music toggle from the stored value and writes a default rotate sensitivity once. The other
 * methods toggle music and save the choice, open store or web pages, unlock all progress, wipe
 * every stored pref or load another scene. The three store-page methods also unlock
 * Collections_26.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes; 



#pragma warning disable 618

public class Menu_Manager : MonoBehaviour 
{

	public GameObject MainMenu;
	public GameObject TitleScreen;
	
	/// <summary>
	/// The stored music setting, where 1 means off. Any other value leaves BGM_flag true.
	/// </summary>
	int saved_BGM;
	int Topaz;
	
	public GameObject Button_On;
	
	float Slider_input;
	
	bool RotateSens_flag = false;

    int Unlock_Collection;

    /// <summary>
    /// True while music counts as on. BGM_swich flips it and stores the opposite as 1 (off) or 0
    /// (on).
    /// </summary>
    bool BGM_flag = true;   
	
	void Start()
	{

	// Sets normal game speed even if timeScale was changed before this scene loaded.
	Time.timeScale = 1f;
		 
		 
	// Escape_Manager and Mission_Starter set Second_Status to 1 before coming back here, so the
	// title is skipped and the menu shows at once.
	if (Game_Manager.instance.Second_Status == 1)
	{
		MainMenu.active = true;
		TitleScreen.active = false;
	}
   
   
    saved_BGM = ObscuredPrefs.GetInt("BGM_Swich");
	if (saved_BGM == 1)
	{
		BGM_flag = false;
	}
		
		
	First_RotateSens();

	
		
}
	
	
	/// <summary>
	/// The RotateSens_flag_001 marker makes the default of 1.1 be written only once, so later
	/// starts keep the player's sensitivity. After DeletePrefs clears the marker, the next Start
	/// writes the default again.
	/// </summary>
	void First_RotateSens()
	{
		RotateSens_flag = ObscuredPrefs.GetBool("RotateSens_flag_001");  
		if (!RotateSens_flag)
		{
			Slider_input = 1.1f;
			ObscuredPrefs.SetFloat("RotateSensitivity", Slider_input);
			ObscuredPrefs.SetBool("RotateSens_flag_001", true);
		}
		
	}
	
	
	/// <summary>
	/// When on, it stops BGM and stores 1; when off, it plays BGM and stores 0. Start reads this
	/// value back next time.
	/// </summary>
	void BGM_swich()
    {
		 
		if (BGM_flag)
		{ 
			Debug.Log("BGM_Off"); 
			BGM_flag = false;
			
			Game_Manager.instance.StopBGM();	
			ObscuredPrefs.SetInt("BGM_Swich", 1);
				
		}
		else
		{
			Debug.Log("BGM_On"); 
			BGM_flag = true; 
				 
			Game_Manager.instance.PlayBGM();	
			ObscuredPrefs.SetInt("BGM_Swich", 0);	
				
		}
		
		   
	 }
    

    /// <summary>
    /// Unlocks all progress by setting both mission keys and Collections_1 through Collections_27
    /// to 1. Because Mission_Starter compares with &lt;=, Next_Mission 35 unlocks every slot
    /// numbered 35 or lower.
    /// </summary>
    void StageClear()
    {
        // Clearing the last mission, scene 34, saves 35 in both, as Playing_Manager does.
        ObscuredPrefs.SetInt("Next_Mission", 35);
        ObscuredPrefs.SetInt("Mission_Clear", 35);
        ObscuredPrefs.SetInt("Collections_1", 1);
        ObscuredPrefs.SetInt("Collections_2", 1);
        ObscuredPrefs.SetInt("Collections_3", 1);
        ObscuredPrefs.SetInt("Collections_4", 1);
        ObscuredPrefs.SetInt("Collections_5", 1);
        ObscuredPrefs.SetInt("Collections_6", 1);
        ObscuredPrefs.SetInt("Collections_7", 1);
        ObscuredPrefs.SetInt("Collections_8", 1);
        ObscuredPrefs.SetInt("Collections_9", 1);
        ObscuredPrefs.SetInt("Collections_10", 1);
        ObscuredPrefs.SetInt("Collections_11", 1);
        ObscuredPrefs.SetInt("Collections_12", 1);
        ObscuredPrefs.SetInt("Collections_13", 1);
        ObscuredPrefs.SetInt("Collections_14", 1);
        ObscuredPrefs.SetInt("Collections_15", 1);
        ObscuredPrefs.SetInt("Collections_16", 1);
        ObscuredPrefs.SetInt("Collections_17", 1);
        ObscuredPrefs.SetInt("Collections_18", 1);
        ObscuredPrefs.SetInt("Collections_19", 1);
        ObscuredPrefs.SetInt("Collections_20", 1);
        ObscuredPrefs.SetInt("Collections_21", 1);
        ObscuredPrefs.SetInt("Collections_22", 1);
        ObscuredPrefs.SetInt("Collections_23", 1);
        ObscuredPrefs.SetInt("Collections_24", 1);
        ObscuredPrefs.SetInt("Collections_25", 1);
        ObscuredPrefs.SetInt("Collections_26", 1);
        ObscuredPrefs.SetInt("Collections_27", 1);

    }


    /// <summary>
    /// Wipes every stored pref, including music, the sensitivity marker, missions, rewards and
    /// collections.
    /// </summary>
    void DeletePrefs()
    {
        ObscuredPrefs.DeleteAll();
    }
	
	/// <summary>
	/// Opens a store page, then sets Collections_26 to 1 only if it still reads 0. EstimNaver and
	/// EstimTstore do the same, so any one of the three unlocks it.
	/// </summary>
	void Estim()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Landarel.Araha010");

        Unlock_Collection = ObscuredPrefs.GetInt("Collections_26");
        if (Unlock_Collection == 0)
        {
            ObscuredPrefs.SetInt("Collections_26", 1);
        }
    }
	
	void EstimNaver()
	{
        Application.OpenURL("http://nstore.naver.com/appstore/web/detail.nhn?productNo=1696632");

        Unlock_Collection = ObscuredPrefs.GetInt("Collections_26");
        if (Unlock_Collection == 0)
        {
            ObscuredPrefs.SetInt("Collections_26", 1);
        }

    }
	
	void EstimTstore()
	{
        Application.OpenURL("http://tsto.re/0000677640");

        Unlock_Collection = ObscuredPrefs.GetInt("Collections_26");
        if (Unlock_Collection == 0)
        {
            ObscuredPrefs.SetInt("Collections_26", 1);
        }
    }
    
    /// <summary>
    /// Loads the scene at build index 41.
    /// </summary>
    void Series()
    {
		 Application.LoadLevel(41);
    }


    void GoToLandarel()
    {
        Application.OpenURL("http://www.developer-studio.example");
    }

    void GoToNanoo()
    {
        Application.OpenURL("https://game.nanoo.so/araha");
    }




}
