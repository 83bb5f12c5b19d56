/*
 * Holds shared game state as a single persistent object. Awake keeps the first instance, destroys
 * any later duplicate, and keeps the survivor across scene loads. Start plays looping music unless
 * the saved BGM_Swich value is nonzero. Update copies the saved coin total into Coin_Count every
 * frame. Other scripts read and write its public flags through instance.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Game_Manager : MonoBehaviour {
	
	
	public  int  Second_Status;
	

	public  int  GameScene;
	public  int  MenuScene;
	public  int  NewLight_Num;
	
	
	public  int  Topaz_Count;
	public  int  Coin_Count;
	
	
	
	public bool Scene_BGM_ = true;
	public bool Default_BGM_ = true;
	public bool swich_BGM = true;

	
	public AudioClip GameBGM_Clip;

	int saved_BGM;

	
	
	public string _productIdentifiers;
	
	
	public int Mission_Count;
	public int AdCount;


	public int CumulCoin_Count;
	public int CumulTopaz_Count;
	


	
	public int Collect_Amount;

	int Amount22;
	int Amount23;
	int Amount24;
	int Amount25;
	int Amount26;
	int Amount27;


	
	public int DistantHUD;
	public bool DistantHUD_flag;



	public bool _EnemyResponOn;

	public bool _Enemy_flag = true;

	public bool EndGame;

	public bool Active_Window;
	
	
	
	private static Game_Manager _instance;
	public static Game_Manager instance{
		get{ return _instance;}
	}
	
	/// <summary>
	/// The return makes a duplicate skip DontDestroyOnLoad, so only the first instance survives
	/// scene loads.
	/// </summary>
	void Awake(){
		if (_instance != null && _instance != this) {
			Destroy (gameObject);
			return;
		} else {
			_instance = this;
		}
		
		DontDestroyOnLoad (this);
	}
	
	
	
	/// <summary>
	/// These load scenes by build index: 3, 43 and 1.
	/// </summary>
	public void GoToMain(){

		Application.LoadLevel(3);

	}

	public void GoToGolden(){

		Application.LoadLevel(43);
	}



	public void GoToNavi(){ 
		
		Application.LoadLevel(1);
		
	}

	// Use this for initialization
	void Start () {

		saved_BGM = ObscuredPrefs.GetInt ("BGM_Swich");
				
		// An absent key reads as 0, so music plays until a nonzero value has been saved.
		if (saved_BGM == 0) {
			PlayBGM ();
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	
		UpdateGUI();
		

	}
	

	public void StopBGM(){
		
		audio.Stop(); 
		
	}
	
	/// <summary>
	/// Each call sets the clip and plays it again from the start.
	/// </summary>
	public void PlayBGM(){ 
		
		audio.clip = GameBGM_Clip;
		audio.loop = true;	
		audio.Play ();
		
	}
	
	

	
	public void UpdateGUI(){

		Coin_Count = ObscuredPrefs.GetInt("Coin");
		
		
		
	}
	
	
}
