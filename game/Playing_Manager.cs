/*
 * Runs one mission scene. It counts down the points left to collect and spawns the enemy on
 * timers. It turns mouse clicks on nearby items into mission progress, coins and collection
 * unlocks, and it ends the round in failure or success. Start reads saved progress and schedules
 * the GUI fade-in and the first spawn. Each frame, Update refreshes the score label, reloads the
 * reward flag, handles clicks, checks health and watches Escape. Progress lives in ObscuredPrefs
 * and the shared Game_Manager instance, and Pause slows time to a crawl instead of stopping it.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class Playing_Manager : MonoBehaviour
{
    public GameObject Anchor_Faild;
    public GameObject Anchor_Pause;
    public GameObject Controls;
    public RaycastHit hit;
    public Ray ray;
    public UILabel Score_Point;

    private int Game_Scene;
    private int Next_Mission;
    private Transform Spawn_Point;
    public int Firspawn_Time;
    public int Respawn_Time;
    private int Point_Count;
    public GameObject Anchor_Success;
    private AudioClip Sound_Missions;
    private int Mission_Count;
    private int Coin;
    private int SilverCoins_Value;
    private AudioClip Sound_Coins;
    private int CumulCoin;
    public Transform Player_Target;
    private Transform Collections;
    private int Collections_Num;
    private int Unlock_Collection;
    private AudioClip Sound_Collections;
    public GameObject Mission_HUD;
    public GameObject Coin_HUD;
    public GameObject Collect_HUD;
    public GameObject Attacked_HUD;
    public GameObject Hurt_HUD;
    public GameObject Warning_HUD;
    public GameObject Anchor_HUD;
    public GameObject GUI_Camera;
    public GameObject Player_HUD;
    private GameObject EnemyBody;
    private Transform EnemyTarget;
    /// <summary>
    /// Seconds that FadeIn waits before showing the controls and GUI camera.
    /// </summary>
    private int WaitForSecond = 8;
    private int Reward_Clear;
    /// <summary>
    /// Health reads this every frame: 50 or less shows the hurt overlay, and 0 or less starts the
    /// death sequence.
    /// </summary>
    public int Player_Health = 100;
    /// <summary>
    /// Multiplied by Time.deltaTime to form the Slerp fraction in ShowGhost.
    /// </summary>
    public float turn_Speed = 90f;
    private bool flag_FstMission;

    /// <summary>
    /// True while the player may pause with Escape or by suspending the app. Clear_Stat_flag sets
    /// it false on failure and success, and Resume sets it true again.
    /// </summary>
    private bool Stat_flag = true;
    public void Clear_Stat_flag()
    {
        Stat_flag = false;
    }
    void Awake()
    {
        // Cached once here. Spawn_Enemy later reads its Spawn_Enemy component, so the scene needs
        // an object tagged Respawn.
        Spawn_Point = GameObject.FindGameObjectWithTag("Respawn").transform;

        // The shared flag is cleared on scene load so it does not carry over from an earlier
        // round; EndGame sets it again.
        Game_Manager.instance.EndGame = false;
       
    }
    // Use this for initialization
    void Start()
    {
        // Running total across rounds; Items_Input adds to it and writes it back.
        Mission_Count = ObscuredPrefs.GetInt("Mission_Count");

        // Starting number of points to collect. When Items_Input brings it to zero or below, it
        // triggers Mission_Success.
        Point_Count = GameObject.FindGameObjectWithTag("Missions_Count").GetComponent<Spawn_Manager>().Pre_Num;

        // Both coroutines start together, so the fade-in after WaitForSecond and the first spawn
        // after Firspawn_Time run on independent clocks.
        Start_FadeIn();
        Start_Firspawn();

        Game_Manager.instance.StopBGM();
    }

    // Update is called once per frame
    void Update()
    {
       // The "n0" format gives no decimals plus group separators; for example, 12345 becomes
       // "12,345" under a culture that uses commas.
       Score_Point.text = Point_Count.ToString("n0");

        // Reward_Clear is refreshed every frame so Unlock_Reward sees the current saved value
        // whenever a mission ends.
        Load_Reward();
        Items_Input();
        Health();

        EscapePause();
    }

    private void EscapePause() {
        // Stat_flag is false while the tutorial, failure or success screen is shown; Escape does nothing there.
        if (Input.GetKeyUp(KeyCode.Escape) && Stat_flag) {
            // EscapeType true means the game is running, so Escape pauses; false means the pause
            // menu is up, so Escape closes it and resumes.
            if (EscapeType) {
                EscapeType = false;
                Anchor_Pause.active = true;
                Pause();
            }
            else {
                EscapeType = true;
                Anchor_Pause.active = false;
                Resume();
            }
        }
    }

    /// <summary>
    /// Only losing focus (pause true) opens the pause menu. Returning to the app leaves the game
    /// paused until the player resumes.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        if (pause && Stat_flag) {
            Debug.Log("Pause!");
            EscapeType = false;
            Anchor_Pause.active = true;
            Pause();
        }
    }

   /// <summary>
   /// Shared by EscapePause and OnApplicationPause. Resume also sets it true, so after resuming by
   /// any path the next Escape pauses.
   /// </summary>
   public bool EscapeType = true;

    void Start_FadeIn()
    {
        StartCoroutine(FadeIn());
    }
    public void Start_Firspawn()
    {
        StartCoroutine(FirspawnTime());
    }
    public void Start_Respawn()
    {
        StartCoroutine(RespawnTime());
    }
    public void Attacked_State()
    {
        StartCoroutine(Attacked());
    }

    IEnumerator FadeIn()
    {
        // WaitForSeconds counts scaled time, so a Pause before the wait ends stretches it by the
        // 0.0001 time scale.
        yield return new WaitForSeconds(WaitForSecond);

        Debug.Log("Fade In GUI");

        Controls.SetActiveRecursively(true);
        GUI_Camera.active = true;
    }

    IEnumerator FirspawnTime()
    {
        yield return new WaitForSeconds(Firspawn_Time);
        this.Spawn_Enemy();

        Debug.Log("Run! She's come!!");
    }
    IEnumerator RespawnTime()
    {
        // Same as FirspawnTime except the delay is Respawn_Time; both are whole seconds set on the
        // component.
        yield return new WaitForSeconds(Respawn_Time);
        this.Spawn_Enemy();
        Debug.Log("Run! She's back!!");
    }

    IEnumerator ShowGhost()
    {
        Player_HUD.active = false;

        // This runs once, not over time. The fraction is turn_Speed × deltaTime, e.g. 90 × 0.0167
        // ≈ 1.5 at 60 fps, which Slerp clamps to 1, so the player snaps to face the enemy.
        // EnemyTarget comes from Input_Enemy.
        Player_Target.rotation = Quaternion.Slerp(Player_Target.rotation, Quaternion.LookRotation(EnemyTarget.position - Player_Target.position), turn_Speed * Time.deltaTime);

        yield return new WaitForSeconds(1.0f);

        Mission_Faild();
    }

    void Health()
    {
        // Health is checked every frame, so once health is 0 or below a new ShowGhost coroutine
        // starts each frame. Faild_flag in Mission_Faild lets only the first one to finish record
        // the failure.
        if (Player_Health <= 100)
        {
            if (Player_Health <= 50)
            {
                Hurt_HUD.SetActiveRecursively(true);
            }
            if (Player_Health <= 0)
            {
                StartCoroutine(ShowGhost());
            }
        }
    }

    void Spawn_Enemy()
    {
        // The component is looked up on every call rather than cached.
        Spawn_Point.GetComponent<Spawn_Enemy>().Enemy_Spawn();
    }

    public void Input_Enemy()
    {
        // Takes the first object tagged Enemy; ShowGhost and Mission_Success use the body and
        // target stored here.
        EnemyBody = GameObject.FindGameObjectWithTag("Enemy");
        EnemyTarget = EnemyBody.transform;
    }

    /// <summary>
    /// Saved consecutive-failure count. Each failure loads it, adds one and saves it, and
    /// Mission_Success writes 0, so two losses then a win store 1, 2, then 0.
    /// </summary>
    int Faild_Count;
    /// <summary>
    /// Guards Mission_Faild so the repeated ShowGhost coroutines count and show the failure only
    /// once per scene.
    /// </summary>
    bool Faild_flag = true;

    void Mission_Faild()
    {
        if (Faild_flag)
        {
            Faild_Count = ObscuredPrefs.GetInt("Faild_Count");
            Faild_Count++;
            ObscuredPrefs.SetInt("Faild_Count", Faild_Count);

            Anchor_Faild.active = true;
            // Stat_flag is cleared before Pause so Escape or app suspension cannot open the pause
            // menu over the failure screen.
            Clear_Stat_flag();
            Pause();

            Faild_flag = false;

            EndGame();
        }
    }

    void Mission_Success()
    {
        // A saved Next_Mission of 0 is treated as no progress yet.
        Next_Mission = ObscuredPrefs.GetInt("Next_Mission");
        Game_Scene = Game_Manager.instance.GameScene;

        Faild_Count = 0;
        ObscuredPrefs.SetInt("Faild_Count", Faild_Count);

        // Game_Scene += 1 changes the local copy, so the second check compares against the next
        // scene. With GameScene 5: saved 0 writes 6, Game_Scene becomes 6, and 0 == 6 then fails.
        // Saved 5 skips the first check, and 5 == 5 writes 6. Saved 7 matches neither, so nothing
        // is written and no reward unlocks.
        if(Next_Mission == 0)
        {
            ObscuredPrefs.SetInt("Next_Mission", Game_Scene += 1);
            ObscuredPrefs.SetInt("Mission_Clear", (Game_Scene));

            // Unlock_Reward switches on Game_Manager.instance.GameScene, not the incremented
            // local, so it unlocks the mission just played.
            Unlock_Reward();
        }

          if(Next_Mission == Game_Scene)
          {
              ObscuredPrefs.SetInt("Next_Mission", Game_Scene += 1);
              ObscuredPrefs.SetInt("Mission_Clear", (Game_Scene));

              Unlock_Reward();
          }
        // A destroyed Unity object tests false, so this also skips an enemy that is already gone.
        if (EnemyBody)
        {
            EnemyBody.GetComponent<EnemyAI>().DestroyEnemy();
        }

        Anchor_Success.active = true;
        Clear_Stat_flag();

        // Items_Input calls Pause after this returns, so success also slows time.
        EndGame();
    }

    void EndGame()
    {
        // Controls and all its children are deactivated here, whereas Pause deactivates only the
        // Controls object itself.
        Anchor_HUD.active = false;
        Controls.SetActiveRecursively(false);

        Game_Manager.instance.EndGame = true;
    }


    public void Pause()
    {
        Anchor_HUD.active = false;
        Controls.active = false;
        GUI_Camera.active = false;
        Player_HUD.active = false;

        // 0.0001 rather than 0, so scaled-time waits still advance, but one second of game time
        // takes about 10000 real seconds.
        Time.timeScale = 0.0001f;
    }

    public void Resume()
    {
        // Restores Controls, GUI_Camera and Player_HUD but not Anchor_HUD. It also sets Stat_flag
        // true, so calling it after a failure or success re-enables Escape pausing.
        Time.timeScale = 1;
        Controls.SetActiveRecursively(true);
        GUI_Camera.active = true;
        Player_HUD.active = true;
        EscapeType = true;

        Stat_flag = true;
    }

    void GoToMain()
    {
        // Reset to 0 in the shared manager before returning to the main scene.
        Game_Manager.instance.NewLight_Num = 0;

        Game_Manager.instance.GoToMain();

        Game_Manager.instance.EndGame = true;
        Game_Manager.instance.PlayBGM();
    }
    public void Warning()
    {
        StartCoroutine(_Warning_HUD());
    }
    
    void Ending() {
        // GameScene is set to 40 before the loading scene opens; Load_Reward maps 40 to the
        // Reward_Mission_030 key.
        Game_Manager.instance.GameScene = 40;
        Application.LoadLevel("004.Loading");
    }

    IEnumerator _Warning_HUD() {
        // The first TweenAlpha number is the duration, so the warning appears at once, holds for a
        // second, then fades out over one second.
        TweenAlpha.Begin(Warning_HUD, 0f, 1f);
        yield return new WaitForSeconds(1f);
        TweenAlpha.Begin(Warning_HUD, 1f, 0f);
    }

    void Save_Collections() {
        // Load_Collections fills Unlock_Collection first, so an item already saved as 1 is not
        // written again.
        Load_Collections();

        if (Unlock_Collection == 0) {
            // Only numbers 1 to 21 are written. Any other number, including 22 to 27 that
            // Load_Collections reads, leaves prefs unchanged.
            switch (Collections_Num) {
                case 1: ObscuredPrefs.SetInt("Collections_1", 1); break;
                case 2: ObscuredPrefs.SetInt("Collections_2", 1); break;
                case 3: ObscuredPrefs.SetInt("Collections_3", 1);  break;
                case 4: ObscuredPrefs.SetInt("Collections_4", 1);  break;
                case 5: ObscuredPrefs.SetInt("Collections_5", 1); break;
                case 6: ObscuredPrefs.SetInt("Collections_6", 1);   break;
                case 7: ObscuredPrefs.SetInt("Collections_7", 1);   break;
                case 8: ObscuredPrefs.SetInt("Collections_8", 1);   break;
                case 9: ObscuredPrefs.SetInt("Collections_9", 1);   break;
                case 10: ObscuredPrefs.SetInt("Collections_10", 1); break;
                case 11: ObscuredPrefs.SetInt("Collections_11", 1); break;
                case 12: ObscuredPrefs.SetInt("Collections_12", 1); break;
                case 13: ObscuredPrefs.SetInt("Collections_13", 1); break;
                case 14: ObscuredPrefs.SetInt("Collections_14", 1); break;
                case 15: ObscuredPrefs.SetInt("Collections_15", 1); break;
                case 16: ObscuredPrefs.SetInt("Collections_16", 1); break;
                case 17: ObscuredPrefs.SetInt("Collections_17", 1); break;
                case 18: ObscuredPrefs.SetInt("Collections_18", 1); break;
                case 19: ObscuredPrefs.SetInt("Collections_19", 1); break;
                case 20: ObscuredPrefs.SetInt("Collections_20", 1); break;
                case 21: ObscuredPrefs.SetInt("Collections_21", 1); break;
                default: break;

            }
        }
    }

    void Load_Collections() {
        // For a number outside 1 to 27, Unlock_Collection keeps whatever value it held before.
        switch (Collections_Num) {
            case 1: Unlock_Collection = ObscuredPrefs.GetInt("Collections_1"); break;
            case 2: Unlock_Collection = ObscuredPrefs.GetInt("Collections_2"); break;
            case 3: Unlock_Collection = ObscuredPrefs.GetInt("Collections_3");  break;
            case 4: Unlock_Collection = ObscuredPrefs.GetInt("Collections_4");  break;
            case 5: Unlock_Collection = ObscuredPrefs.GetInt("Collections_5"); break;
            case 6: Unlock_Collection = ObscuredPrefs.GetInt("Collections_6");   break;
            case 7: Unlock_Collection = ObscuredPrefs.GetInt("Collections_7");   break;
            case 8: Unlock_Collection = ObscuredPrefs.GetInt("Collections_8");   break;
            case 9: Unlock_Collection = ObscuredPrefs.GetInt("Collections_9");   break;
            case 10: Unlock_Collection = ObscuredPrefs.GetInt("Collections_10"); break;
            case 11: Unlock_Collection = ObscuredPrefs.GetInt("Collections_11"); break;
            case 12: Unlock_Collection = ObscuredPrefs.GetInt("Collections_12"); break;
            case 13: Unlock_Collection = ObscuredPrefs.GetInt("Collections_13"); break;
            case 14: Unlock_Collection = ObscuredPrefs.GetInt("Collections_14"); break;
            case 15: Unlock_Collection = ObscuredPrefs.GetInt("Collections_15"); break;
            case 16: Unlock_Collection = ObscuredPrefs.GetInt("Collections_16"); break;
            case 17: Unlock_Collection = ObscuredPrefs.GetInt("Collections_17"); break;
            case 18: Unlock_Collection = ObscuredPrefs.GetInt("Collections_18"); break;
            case 19: Unlock_Collection = ObscuredPrefs.GetInt("Collections_19"); break;
            case 20: Unlock_Collection = ObscuredPrefs.GetInt("Collections_20"); break;
            case 21: Unlock_Collection = ObscuredPrefs.GetInt("Collections_21"); break;
            case 22: Unlock_Collection = ObscuredPrefs.GetInt("Collections_22"); break;
            case 23: Unlock_Collection = ObscuredPrefs.GetInt("Collections_23"); break;
            case 24: Unlock_Collection = ObscuredPrefs.GetInt("Collections_24"); break;
            case 25: Unlock_Collection = ObscuredPrefs.GetInt("Collections_25"); break;
            case 26: Unlock_Collection = ObscuredPrefs.GetInt("Collections_26"); break;
            case 27: Unlock_Collection = ObscuredPrefs.GetInt("Collections_27"); break;
            default: break;

        }
    }

    void Load_Reward()
    {
        // Scenes 5 to 34 map to Reward_Mission_001 to 030 by subtracting 4 (scene 12 reads 008).
        // Scenes 35 to 40 reuse keys 001, 007, 013, 019, 025 and 030. Any other scene leaves
        // Reward_Clear unchanged.
        switch(Game_Manager.instance.GameScene) {
            case 5 : Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001"); break;
            case 6: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_002"); break;
            case 7: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_003"); break;
            case 8: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_004"); break;
            case 9: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_005"); break;
            case 10: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_006"); break;
            case 11: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007"); break;
            case 12: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_008"); break;
            case 13: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_009"); break;
            case 14: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_010"); break;
            case 15: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_011"); break;
            case 16: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_012"); break;
            case 17: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013"); break;
            case 18: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_014"); break;
            case 19: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_015"); break;
            case 20: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_016"); break;
            case 21: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_017"); break;
            case 22: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_018"); break;
            case 23: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019"); break;
            case 24: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_020"); break;
            case 25: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_021"); break;
            case 26: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_022"); break;
            case 27: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_023"); break;
            case 28: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_024"); break;
            case 29: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025"); break;
            case 30: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_026"); break;
            case 31: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_027"); break;
            case 32: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_028"); break;
            case 33: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_029"); break;
            case 34: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030"); break;
            case 35: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_001"); break;
            case 36: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_007"); break;
            case 37: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_013"); break;
            case 38: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_019"); break;
            case 39: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_025"); break;
            case 40: Reward_Clear = ObscuredPrefs.GetInt("Reward_Mission_030"); break;
            default: break;
        }
    }

    void Unlock_Reward()
    {
        // A saved value of 2 skips the write, so this method never lowers it to 1. Otherwise
        // scenes 5 to 34 set their key to 1 using the same minus-4 mapping as Load_Reward, and
        // scenes 35 and above write nothing.
        if(Reward_Clear != 2)
        {
            switch(Game_Manager.instance.GameScene)
            {
                case 5: ObscuredPrefs.SetInt("Reward_Mission_001", 1); break;
                case 6: ObscuredPrefs.SetInt("Reward_Mission_002", 1); break;
                case 7: ObscuredPrefs.SetInt("Reward_Mission_003", 1); break;
                case 8: ObscuredPrefs.SetInt("Reward_Mission_004", 1); break;
                case 9: ObscuredPrefs.SetInt("Reward_Mission_005", 1); break;
                case 10: ObscuredPrefs.SetInt("Reward_Mission_006", 1); break;
                case 11: ObscuredPrefs.SetInt("Reward_Mission_007", 1); break;
                case 12: ObscuredPrefs.SetInt("Reward_Mission_008", 1); break;
                case 13: ObscuredPrefs.SetInt("Reward_Mission_009", 1); break;
                case 14: ObscuredPrefs.SetInt("Reward_Mission_010", 1); break;
                case 15: ObscuredPrefs.SetInt("Reward_Mission_011", 1); break;
                case 16: ObscuredPrefs.SetInt("Reward_Mission_012", 1); break;
                case 17: ObscuredPrefs.SetInt("Reward_Mission_013", 1); break;
                case 18: ObscuredPrefs.SetInt("Reward_Mission_014", 1); break;
                case 19: ObscuredPrefs.SetInt("Reward_Mission_015", 1); break;
                case 20: ObscuredPrefs.SetInt("Reward_Mission_016", 1); break;
                case 21: ObscuredPrefs.SetInt("Reward_Mission_017", 1); break;
                case 22: ObscuredPrefs.SetInt("Reward_Mission_018", 1); break;
                case 23: ObscuredPrefs.SetInt("Reward_Mission_019", 1); break;
                case 24: ObscuredPrefs.SetInt("Reward_Mission_020", 1); break;
                case 25: ObscuredPrefs.SetInt("Reward_Mission_021", 1); break;
                case 26: ObscuredPrefs.SetInt("Reward_Mission_022", 1); break;
                case 27: ObscuredPrefs.SetInt("Reward_Mission_023", 1); break;
                case 28: ObscuredPrefs.SetInt("Reward_Mission_024", 1); break;
                case 29: ObscuredPrefs.SetInt("Reward_Mission_025", 1); break;
                case 30: ObscuredPrefs.SetInt("Reward_Mission_026", 1); break;
                case 31: ObscuredPrefs.SetInt("Reward_Mission_027", 1); break;
                case 32: ObscuredPrefs.SetInt("Reward_Mission_028", 1); break;
                case 33: ObscuredPrefs.SetInt("Reward_Mission_029", 1); break;
                case 34: ObscuredPrefs.SetInt("Reward_Mission_030", 1); break;
                default: break;
            }
        }
    }

    IEnumerator Attacked()
    {
        // Brings the overlay to 0.8 alpha over 0.1 s, then fades it out over another 0.1 s.
        TweenAlpha.Begin(Attacked_HUD , 0.1f, 0.8f);
        yield return new WaitForSeconds(0.1f);
        TweenAlpha.Begin(Attacked_HUD, 0.1f, 0f);
    }

    IEnumerator Active_MissionHUD()
    {
        // Shows the HUD at once, holds it one second, then fades it over one second; the coin and
        // collection HUD coroutines below follow the same pattern.
        TweenAlpha.Begin(Mission_HUD, 0f, 1.0f);
        yield return new WaitForSeconds(1.0f);
        TweenAlpha.Begin(Mission_HUD, 1.0f, 0f);
    }
    IEnumerator Active_CoinHUD()
    {
        TweenAlpha.Begin(Coin_HUD, 0f, 1.0f);
        yield return new WaitForSeconds(1.0f);
        TweenAlpha.Begin(Coin_HUD, 1.0f, 0f);
    }
    IEnumerator Active_CollectHUD()
    {
        TweenAlpha.Begin(Collect_HUD, 0f, 1.0f);
        yield return new WaitForSeconds(1.0f);
        TweenAlpha.Begin(Collect_HUD, 1.0f, 0f);
    }
    void Items_Input()
    {
        // Only a press in this frame is handled, and the 2.0 ray length limits pickups to items
        // within two units of the main camera.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 2.0f))
            {
                // Each tag has its own if, but a collider has a single tag, so at most one branch
                // runs per click.
                if (hit.collider.tag == "Mission")
                {
                    // Each mission item lowers the points left and raises the saved total by its
                    // Missions_amount. With Pre_Num 3 and items worth 1, the third pickup leaves 0
                    // and ends the mission.
                    Point_Count -= hit.transform.gameObject.GetComponent<Missions_Data>().Missions_amount;
                    Sound_Missions = hit.transform.gameObject.GetComponent<Missions_Data>().Missions_Sound;

                    Mission_Count += hit.transform.gameObject.GetComponent<Missions_Data>().Missions_amount;
                    ObscuredPrefs.SetInt("Mission_Count", Mission_Count);

                    Score_Point.text = Point_Count.ToString("n0");

                    StartCoroutine(Active_MissionHUD());
                    Destroy(hit.transform.gameObject);

                    audio.clip = Sound_Missions;
                    audio.Play();
                }
                if(hit.collider.tag == "SilverCoin")
                {
                    SilverCoins_Value = hit.transform.gameObject.GetComponent<Coin_data>().Coins_Value;
                    Sound_Coins = hit.transform.gameObject.GetComponent<Coin_data>().Sound_Coin;

                    // The coin total lives in Game_Manager and is copied into the "Coin" pref on
                    // every pickup.
                    Game_Manager.instance.Coin_Count += SilverCoins_Value;
                    Coin = Game_Manager.instance.Coin_Count;
                    ObscuredPrefs.SetInt("Coin", Coin);

                    StartCoroutine(Active_CoinHUD());
                    Destroy(hit.transform.gameObject);

                    audio.clip = Sound_Coins;
                    audio.Play();
                }
                if(hit.collider.tag == "Collections_Item")
                {
                   // Collections_Num must be set before Save_Collections, which reads it through
                   // Load_Collections.
                   Collections_Num =hit.transform.gameObject.GetComponent<Collections_data>().Collect_Num;
                   Sound_Collections = hit.transform.gameObject.GetComponent<Collections_data>().Sound_Collection;

                   StartCoroutine(Active_CollectHUD());
                   Save_Collections();

                   Destroy(hit.transform.gameObject);

                   audio.clip = Sound_Collections;
                   audio.Play();
                }
            }

            // Checked after every click, whether or not the ray hit an item.
            if(Point_Count <= 0)
            {
                Mission_Success();
                
                Pause();
                Debug.Log("Mission Clear!");
            }
        }
    }
}
