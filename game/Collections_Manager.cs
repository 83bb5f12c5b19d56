/*
 * Shows one collection entry as locked or unlocked by reading its persisted state each frame, and
 * unlocks some entries once saved counters pass fixed thresholds. Collections_Num picks the
 * "Collections_N" key that this instance reads and writes. Start reads the mission, ad and coin
 * counters, then promotes keys 22 to 25 and 27 to state 1 when their threshold is met. Each frame,
 * Update reloads the state into Unlock_Collection and switches the Active and NonActive objects to
 * match. Save_Reward writes state 2, so on the next frame Button_Data is enabled and Button_Reward
 * is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Collections_Manager : MonoBehaviour {


	// Use this for initialization


	public int Collections_Num;


	/// <summary>
	/// This is reloaded from ObscuredPrefs every frame. Only 0, 1 and 2 change what is shown; any
	/// other value leaves the objects as they were.
	/// </summary>
	int Unlock_Collection;
	int Collections_Amount;



	/// <summary>
	/// Active and NonActive are toggled as a pair, so for states 0, 1 and 2 exactly one of them is
	/// active.
	/// </summary>
	public GameObject Active; 
	public GameObject NonActive;

	public GameObject Button_Data;
	public GameObject Button_Reward;
	public GameObject Button_BlinkSprite;
	
	/// <summary>
	/// These counters are read only once, in Start. A threshold crossed later in the same scene
	/// takes effect the next time Start runs.
	/// </summary>
	int Mission_Count;
	int AdCount;
	int Coin_Count;


	/// <summary>
	/// These hold the stored state of each threshold collection. It is read so that an entry
	/// already at 2 is not knocked back to 1.
	/// </summary>
	int Amount22;
	int Amount23;
	int Amount24;
	int Amount25;
	int Amount26;
	int Amount27;

	 


	/// <summary>
	/// The counters must be read before the three threshold methods run, because those methods
	/// compare the counter fields and do not read the prefs themselves.
	/// </summary>
	void Start () {

		Mission_Count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Mission_Count");
		AdCount = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("AD_Count");
		Coin_Count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Coin");
		ADcount_Amount ();
		Mission_Amount ();
		CoinTopaz_Amount ();


	
	}
	
	// Update is called once per frame
	void Update () {

		Load_Collections ();
		Active_Collection ();


		

	}


	/// <summary>
	/// Example: with Mission_Count 260, keys 22 (at 100) and 23 (at 250) are set to 1, and key 24
	/// (at 500) is left as it is.
	/// </summary>
	void Mission_Amount(){

		Amount22 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_22");
		Amount23 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_23");
		Amount24 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_24");

		// Each threshold only ever raises a key to 1, and it never touches a key already at 2.
		if (Amount22 != 2) {
			if (Mission_Count >= 100) {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_22", 1);
			}
		}
		
		if (Amount23 != 2) {
			if (Mission_Count >= 250) {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_23", 1);
			}
		}
		
		if (Amount24 != 2) {
			if (Mission_Count >= 500) {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_24", 1);
			}
		}
	}

	/// <summary>
	/// Key 27 unlocks once the saved ad counter reaches 100.
	/// </summary>
	void ADcount_Amount(){

		Amount27 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_27");

		if (Amount27 != 2) {
			if (AdCount >= 100) {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_27", 1);
			}
		}
	}
	/// <summary>
	/// Key 25 unlocks once the saved coin total reaches 50000.
	/// </summary>
	void CoinTopaz_Amount(){
		
		Amount25 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_25");
		Amount26 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_26");

		if (Amount25 != 2) {
			if (Coin_Count >= 50000) {
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_25", 1);
			}		
		}
	}





	/// <summary>
	/// With NGUI's TweenAlpha.Begin(target, duration, alpha), the sprite jumps to full alpha, holds
	/// for 0.1 seconds, and then fades to 0 over one second.
	/// </summary>
	IEnumerator BlinkSprite(){

		TweenAlpha.Begin (Button_BlinkSprite,0f,1f);
		yield return new WaitForSeconds(0.1f);
		TweenAlpha.Begin (Button_BlinkSprite,1f,0f);
	}

	/// <summary>
	/// This reads the Unlock_Collection value that Load_Collections set earlier in the same Update.
	/// </summary>
	void Active_Collection(){


		// State 2 repeats every frame, so Destroy is called on Button_Reward on each frame that
		// the state stays 2.
		if (Unlock_Collection == 2) {

					

			Button_Data.SetActive(true);
			Destroy(Button_Reward);
			Active.SetActive(true);
			NonActive.SetActive(false);
			Collections_Amount =  1;

		}
		
		// State 1 shows the entry as active but leaves both buttons untouched.
		if (Unlock_Collection == 1) {
			Active.SetActive(true);
			NonActive.SetActive(false);
			Collections_Amount =  1;

		}
		
		
		// State 0 is what an absent key reads as, so any collection never written is shown as
		// NonActive.
		if (Unlock_Collection == 0) {
			Active.SetActive(false);
			NonActive.SetActive(true);


		}

	}


	/// <summary>
	/// The blink starts first; Save_Reward then writes state 2 in the same call.
	/// </summary>
	void Check_Reward(){

		StartCoroutine(BlinkSprite());
		Save_Reward ();
	}
	/// <summary>
	/// This always writes 2 to the key chosen by Collections_Num, whatever its current state. A
	/// Collections_Num outside 1 to 27 writes nothing.
	/// </summary>
	void Save_Reward(){

		switch (Collections_Num) {			
		case 1:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_1", 2);
			break;		
		case 2:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_2", 2);
			break;		
		case 3:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_3", 2);
			break;		
		case 4:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_4", 2);
			break;		
		case 5:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_5", 2);
			break;		
		case 6:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_6", 2);
			break;		
		case 7:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_7", 2);
			break;		
		case 8:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_8", 2);
			break;		
		case 9:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_9", 2);
			break;		
		case 10:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_10", 2);
			break;		
		case 11:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_11", 2);
			break;		
		case 12:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_12", 2);
			break;
			
		case 13:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_13", 2);
			break;

		case 14:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_14", 2);
			break;

		case 15:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_15", 2);
			break;

		case 16:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_16", 2);
			break;

		case 17:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_17", 2);
			break;

		case 18:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_18", 2);
			break;

		case 19:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_19", 2);
			break;

		case 20:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_20", 2);
			break;

		case 21:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_21", 2);
			break;

		case 22:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_22", 2);
			break;

		case 23:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_23", 2);
			break;
		
		case 24:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_24", 2);
			break;

		case 25:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_25", 2);
			break;

		case 26:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_26", 2);
			break;

		case 27:
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Collections_27", 2);
			break;

		default:
			break;			
		}
	}



	/// <summary>
	/// Every case assigns Unlock_Collection from the key of the same number. It runs every frame,
	/// so a change made by Save_Reward or by Start shows up on the following Update.
	/// </summary>
	void Load_Collections (){



		switch (Collections_Num) {			
		case 1:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_1");
			break;	
		case 2:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_2");
			break;
		case 3:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_3");
			break;
		case 4:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_4");
			break;
		case 5:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_5");
			break;
		case 6:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_6");
			break;
		case 7:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_7");
			break;
		case 8:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_8");
			break;
		case 9:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_9");
			break;
		case 10:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_10");
			break;
		case 11:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_11");
			break;
		case 12:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_12");
			break;
			
		case 13:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_13");
			break;
			
		case 14:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_14");
			break;
			
		case 15:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_15");
			break;
			
		case 16:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_16");
			break;
			
		case 17:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_17");
			break;
			
		case 18:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_18");
			break;
			
		case 19:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_19");
			break;
			
		case 20:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_20");
			break;
			
		case 21:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_21");
			break;
			
		case 22:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_22");
			break;
			
		case 23:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_23");
			break;

		case 24:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_24");
			break;

		case 25:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_25");
			break;

		case 26:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_26");
			break;

		case 27:
			Unlock_Collection = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Collections_27");
			break;

		default:
		break;
			
		}

	}


	


}
