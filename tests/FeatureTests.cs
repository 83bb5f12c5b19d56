/*
 * Drives the game through the Play host, one scenario per test. Each test calls Start, sometimes
 * seeded with saved values written as key=value pairs. It then issues Run command strings (send,
 * walk, tap, wait, back, set, hide) or enters a level with Enter. Finally it checks scene objects
 * through Obj and Get, saved numbers through Saved and ObscuredPrefs, the Log text and
 * Time.timeScale. Several tests lean on each other's numbers: scene 4 is the loader, scene 35 the
 * movie, and collection values step 0, 1, 2 for locked, unlocked and claimed.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, played through the host.</summary>
public class FeatureTests : Play
{
    [Fact]
    public void Start_goes_from_the_intro_to_the_menu_keeping_one_game_manager_and_its_music()
    {
        Start();
        var manager = Game_Manager.instance;
        Assert.True(manager.audio.isPlaying);
        Run("send Intro GoToMain");
        Assert.NotNull(Obj("Menu_Manager"));
        Assert.Same(manager, Game_Manager.instance);
        // Reloading scene 0 must not make a second manager: the instance stays the same and
        // exactly one object named Game_Manager remains.
        Application.LoadLevel(0);
        Host.Frames(1);
        Assert.Same(manager, Game_Manager.instance);
        Assert.Single(Engine.Objects, o => o.name == "Game_Manager");
        // BGM_Swich=1 is the value the menu's switch saves when it turns the music off, so seeding
        // it must start with the music stopped.
        Start("BGM_Swich=1");
        Assert.False(Game_Manager.instance.audio.isPlaying);
    }

    [Fact]
    public void Main_menu_saves_the_music_switch_sets_the_first_sensitivity_and_skips_the_title_on_return()
    {
        Start();
        Run("send Intro GoToMain");
        Assert.True(Obj("TitleScreen").activeSelf);
        Assert.False(Obj("MainMenu").activeSelf);
        // 1.1 is the first sensitivity; under the slider mapping 0.5 + 3 × value checked below, it
        // matches the slider's starting 0.2.
        Assert.Equal(1.1f, ObscuredPrefs.GetFloat("RotateSensitivity"));
        // Each send flips the switch: 0 to 1 stops the music, and 1 to 0 plays it again.
        Run("send Menu_Manager BGM_swich");
        Assert.Equal(1, Saved("BGM_Swich"));
        Assert.False(Game_Manager.instance.audio.isPlaying);
        Run("send Menu_Manager BGM_swich");
        Assert.Equal(0, Saved("BGM_Swich"));
        Assert.True(Game_Manager.instance.audio.isPlaying);
        // Coming back from the mission list opens MainMenu directly instead of TitleScreen.
        Run("send Button_Missions SceneStart", "back");
        Assert.True(Obj("MainMenu").activeSelf);
        Assert.False(Obj("TitleScreen").activeSelf);
        // With RotateSens_flag_001 set, the saved 2 is kept rather than reset to 1.1.
        Start("RotateSens_flag_001=1 RotateSensitivity=2");
        Run("send Intro GoToMain");
        Assert.Equal(2f, ObscuredPrefs.GetFloat("RotateSensitivity"));
    }

    [Fact]
    public void Menu_links_open_pages_unlock_the_rating_trophy_once_unlock_all_and_delete_saves()
    {
        Start();
        Run("send Intro GoToMain", "send Menu_Manager Estim");
        Assert.Equal(1, Saved("Collections_26"));
        // The trophy value is forced to 2, and the four link sends below must not lower it back to
        // 1.
        ObscuredPrefs.SetInt("Collections_26", 2);
        Run("send Menu_Manager EstimNaver", "send Menu_Manager EstimTstore", "send Menu_Manager GoToLandarel", "send Menu_Manager GoToNanoo");
        Assert.Equal(2, Saved("Collections_26"));
        // Each link send opens one URL: Estim plus the four others gives 5 log lines starting with
        // "Open URL: http".
        Assert.Equal(5, Log.Split('\n').Count(l => l.StartsWith("Open URL: http")));
        // StageClear sets Next_Mission to 35 and every collection from 1 through 27 to 1;
        // DeletePrefs then brings Next_Mission back to 0.
        Run("send Menu_Manager StageClear");
        Assert.Equal(35, Saved("Next_Mission"));
        Assert.All(Enumerable.Range(1, 27), n => Assert.Equal(1, Saved("Collections_" + n)));
        Run("send Menu_Manager DeletePrefs");
        Assert.Equal(0, Saved("Next_Mission"));
        Run("send Menu_Manager Series");
        Assert.NotNull(Obj("Scene_series"));
    }

    [Fact]
    public void Back_key_toggles_the_quit_window_after_an_open_window_closes_settings_and_popup_and_quits()
    {
        Start();
        // With MainMenu open, back shows the quit window and a second back hides it.
        Run("send Intro GoToMain", "send MainMenu Active_Object", "back");
        var quit = Obj("Escape_Window");
        Assert.True(quit.activeSelf);
        Run("back");
        Assert.False(quit.activeSelf);
        // With the reward window open, back closes only that window; the quit window appears on
        // the next back and hides on the one after.
        Run("send UnityAdsHelper LetShowAd", "back");
        Assert.False(Obj("Window_Reward").activeSelf);
        Assert.False(quit.activeSelf);
        Run("back");
        Assert.True(quit.activeSelf);
        Run("back");
        // MainMenu is hidden first so that settings stand alone; back closes settings, shows
        // MainMenu again and leaves the quit window hidden. The popup case below works the same
        // way.
        Run("hide MainMenu", "send GameSetting Active_Object", "back");
        Assert.False(Obj("GameSetting").activeSelf);
        Assert.True(Obj("MainMenu").activeSelf);
        Assert.False(quit.activeSelf);
        Run("hide MainMenu", "send RandomPopup ActivePopup", "back");
        Assert.False(Obj("Popup").activeSelf);
        Assert.True(Obj("MainMenu").activeSelf);
        Run("send Escape_Manager Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Sensitivity_slider_maps_to_the_saved_sensitivity_and_is_restored_next_time()
    {
        Start();
        Run("send Intro GoToMain", "send GameSetting Active_Object");
        // The slider maps linearly as 0.5 + 3 × value: 1 gives 3.5, 0 gives 0.5, 0.5 gives 2, and
        // the starting 0.2 gives 1.1.
        Assert.Equal(0.2f, Get<UISlider>("Slider").sliderValue);
        Run("set Slider UISlider sliderValue 1", "wait 0.02");
        Assert.Equal(3.5f, ObscuredPrefs.GetFloat("RotateSensitivity"), 4);
        Run("set Slider UISlider sliderValue 0", "wait 0.02");
        Assert.Equal(0.5f, ObscuredPrefs.GetFloat("RotateSensitivity"), 4);
        Run("set Slider UISlider sliderValue 0.5", "wait 0.02");
        // After Restart the slider is set back from the saved 2 to 0.5, the inverse of the same
        // mapping.
        Restart();
        Run("send Intro GoToMain", "send GameSetting Active_Object");
        Assert.Equal(0.5f, Get<UISlider>("Slider").sliderValue);
        Assert.Equal(2f, ObscuredPrefs.GetFloat("RotateSensitivity"), 4);
    }

    [Fact]
    public void Mission_select_shows_progress_claims_a_reward_and_starts_missions_through_loading()
    {
        // With Next_Mission=6, mission 5 counts as cleared and has no reward marker at all; 6 is
        // open with its reward, and 11 is still closed.
        Start("Next_Mission=6 Reward_Mission_001=2 Reward_Mission_002=1");
        Run("send Intro GoToMain", "send Button_Missions SceneStart");
        Assert.True(Obj("Cleared_5").activeSelf);
        Assert.False(Obj("Select_5").activeSelf);
        Assert.Null(Obj("Reward_5"));
        Assert.True(Obj("Active_6").activeSelf);
        Assert.True(Obj("Reward_6").activeSelf);
        Assert.False(Obj("Active_11").activeSelf);
        Assert.False(Obj("Reward_11").activeSelf);
        // Claiming mission 6's reward moves Reward_Mission_002 from 1 to 2 and removes the marker.
        Run("send Mission_6 Save_Reward");
        Assert.Equal(2, Saved("Reward_Mission_002"));
        Assert.Null(Obj("Reward_6"));
        Run("send Mission_6 GameStart");
        // A start passes through scene 4, the loader, before the mission's scene: 6 for mission 6,
        // and 35 (the movie scene) for mission 5.
        Assert.Contains("Scene 4\nScene 6\n", Log);
        Assert.NotNull(Obj("Playing_Manager"));
        // Scene 3 holds the mission buttons, which the later send to Mission_5 needs.
        Application.LoadLevel(3);
        Run("wait 0.02", "send Mission_5 GameStart");
        Assert.Contains("Scene 4\nScene 35\n", Log);
    }

    [Fact]
    public void Stage_select_shows_unlocked_and_cleared_stages()
    {
        // With Next_Mission and Mission_Clear both 11, stage 1 shows as cleared and stage 2 as
        // open but not yet cleared.
        Start("Next_Mission=11 Mission_Clear=11");
        Run("send Intro GoToMain", "send Button_Missions SceneStart");
        Assert.True(Obj("StageCleared_1").activeSelf);
        Assert.False(Obj("StageSelect_1").activeSelf);
        Assert.True(Obj("StageActive_1").activeSelf);
        Assert.True(Obj("StageActive_2").activeSelf);
        Assert.False(Obj("StageLocked_2").activeSelf);
        Assert.False(Obj("StageCleared_2").activeSelf);
    }

    [Fact]
    public void Loading_shows_one_random_screen_then_loads_the_scene_asked_for()
    {
        Start();
        // GameScene is the target the loader must reach. One frame after Start_Loading, the
        // level's Playing_Manager exists and Loading is gone.
        Game_Manager.instance.GameScene = 6;
        Engine.LoadLevel(4);
        Obj("Loading").SendMessage("Start_Loading");
        Assert.Single(new[] { "Loading_1", "Loading_2", "Loading_3" }, n => Obj(n).activeSelf);
        Host.Frames(1);
        Assert.NotNull(Obj("Playing_Manager"));
        Assert.Null(GameObject.Find("Loading"));
    }

    [Fact]
    public void Level_pickups_by_tap_update_score_coins_collections_and_saves()
    {
        Start();
        Enter(6);
        // The score label counts missions left: 3 at the start, then 2 after one tap, matching the
        // two objects still tagged Mission.
        Assert.Equal("3", Get<UILabel>("Score_Point").text);
        Run("walk Mission(Clone)", "tap");
        Assert.Equal("2", Get<UILabel>("Score_Point").text);
        Assert.Equal(1, Saved("Mission_Count"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Mission").Length);
        Run("walk SilverCoin", "tap");
        // The silver coin adds 100 saved coins and is removed once taken.
        Assert.Equal(100, Saved("Coin"));
        Assert.Null(GameObject.Find("SilverCoin"));
        Run("walk Collections_Item", "tap");
        Assert.Equal(1, Saved("Collections_2"));
        Assert.Null(GameObject.Find("EnemyDistantHUD"));
    }

    [Fact]
    public void Ghost_spawns_late_walks_rests_chases_attacks_and_comes_back_after_its_lifetime()
    {
        Start();
        Enter(6);
        // The ghost appears between 4 and 5.5 seconds in, more than 10 units from the player.
        Run("wait 4");
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
        Run("wait 1.5");
        var ghost = GameObject.FindGameObjectWithTag("Enemy");
        var spawned = ghost.transform.position;
        Assert.True(Vector3.Distance(spawned, Player.position) > 10f);
        // Up to 30 one-second waits are allowed for the resting message; by then the ghost must
        // have moved over 2 units from where it spawned.
        for (int i = 0; i < 30 && !Log.Contains("She is resting."); i++) Run("wait 1");
        Assert.True(Vector3.Distance(spawned, ghost.transform.position) > 2f);
        Run("wait 0.05");
        Assert.True(Get<Animation>("Ghost_Body").IsPlaying("Idleling"));
        // Standing 4 units behind it on z makes it chase: within 1.5 seconds its clip is Chasing
        // and health is below 100.
        Player.position = ghost.transform.position + new Vector3(0f, 0f, -4f);
        Run("wait 1.5");
        Assert.Equal("Chasing", ghost.GetComponent<AudioSource>().clip.name);
        Assert.True(Get<Playing_Manager>("Playing_Manager").Player_Health < 100);
        // Left far away at z = -40 for 30 seconds, the first ghost is destroyed (its implicit bool
        // is false) and a new Enemy exists.
        Player.position = new Vector3(0f, 0f, -40f);
        Run("wait 30");
        Assert.False(ghost);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Enemy"));
    }

    [Fact]
    public void Level_ends_in_success_with_all_missions_and_in_failure_at_no_health()
    {
        Start("Next_Mission=6 Faild_Count=1");
        Enter(6);
        // Clearing level 6 with Next_Mission=6 advances it to 7, sets Reward_Mission_002 to 1 and
        // resets Faild_Count from 1 to 0.
        ClearMissions();
        Assert.True(Obj("Anchor_Success").activeSelf);
        Assert.Equal(7, Saved("Next_Mission"));
        Assert.Equal(1, Saved("Reward_Mission_002"));
        Assert.Equal(0, Saved("Faild_Count"));
        Start("Faild_Count=1");
        Enter(6);
        // The 6-second wait lets the ghost spawn, which the facing check below needs; zero health
        // then fails the level within 1.1 seconds, and Faild_Count goes from 1 to 2.
        Run("wait 6", "set Playing_Manager Playing_Manager Player_Health 0", "wait 1.1");
        Assert.True(Obj("Anchor_Faild").activeSelf);
        Assert.False(Obj("Player_HUD").activeSelf);
        Assert.Equal(2, Saved("Faild_Count"));
        // After failing, back doesn't resume the level: the HUD stays hidden and timeScale stays
        // at 0.0001.
        Run("back", "back");
        Assert.False(Obj("Player_HUD").activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        var ghost = GameObject.FindGameObjectWithTag("Enemy").transform.position;
        // The failed player is left facing the ghost, within 2 degrees.
        Assert.True(Vector3.Angle(Player.forward, ghost - Player.position) < 2f);
        Run("send Playing_Manager GoToMain");
        Assert.True(Obj("Faild_Window").activeSelf);
    }

    [Fact]
    public void Back_key_app_pause_and_tutorial_pause_and_resume_the_level()
    {
        Start();
        Enter(5);
        Run("send Tutorial StartTutorial");
        Assert.True(Obj("Tutorial_Start").activeSelf);
        // Pausing sets timeScale to 0.0001 rather than 0, and resuming sets it back to 1.
        Assert.Equal(0.0001f, Time.timeScale);
        Run("send Tutorial NextSequence_001");
        Assert.True(Obj("Button_Finish").activeSelf);
        Run("send Tutorial DestroyTutorial");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Obj("Tutorial_Start"));
        Run("back");
        Assert.True(Obj("Anchor_Pause").activeSelf);
        Assert.False(Obj("Anchor_HUD").activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Run("back");
        Assert.False(Obj("Anchor_Pause").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Losing focus pauses the same way as back, and back resumes.
        Run("send Playing_Manager OnApplicationPause true");
        Assert.True(Obj("Anchor_Pause").activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Run("back");
        Assert.False(Obj("Anchor_Pause").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Chosen_light_is_made_alarms_near_the_ghost_and_stops_flashing_near_any_mission()
    {
        Start();
        // NewLight_Num 5 yields Light_05(Clone), with its Flash_Light_005 animation, under
        // Light_Container.
        Game_Manager.instance.NewLight_Num = 5;
        Enter(6);
        var light = Obj("Light_05(Clone)");
        Assert.Equal("Light_Container", light.transform.parent.gameObject.name);
        // Standing on each mission in turn, one frame each, keeps the light from flashing.
        foreach (var mission in GameObject.FindGameObjectsWithTag("Mission"))
        {
            Player.position = mission.transform.position;
            Run("wait 0.02");
            Assert.False(light.animation.IsPlaying("Flash_Light_005"));
        }
        Player.position = new Vector3(0f, 0f, -12f);
        Run("wait 5");
        Assert.True(light.animation.IsPlaying("Flash_Light_005"));
        var ghost = GameObject.FindGameObjectWithTag("Enemy").transform;
        // Putting the ghost 7.5 units ahead makes the light play its Alert clip and shows the
        // distance as "7M".
        ghost.position = Player.position + new Vector3(0f, 0f, 7.5f);
        Run("wait 0.04");
        Assert.Equal("Alert", light.GetComponent<AudioSource>().clip.name);
        Assert.True(light.GetComponent<AudioSource>().isPlaying);
        Assert.True(Obj("Distant_HUD").activeSelf);
        Assert.Equal("7M", Get<UILabel>("Distant_HUD").text);
    }

    [Fact]
    public void Doors_warn_when_locked_open_and_close_for_the_player_and_show_their_sign()
    {
        Start();
        Enter(6);
        // Walking into the locked door plays its sound and fades the warning HUD fully in.
        Run("walk Locking_Door");
        Assert.True(Get<AudioSource>("Locking_Door").isPlaying);
        Assert.Equal(1f, Get<TweenAlpha>("Warning_HUD").alpha);
        // An opened door ends up turned 90 degrees, so Door faces +x and the double door's halves
        // face -x and +x; walking into Door again turns it back to +z.
        Run("walk Door", "wait 3");
        Assert.True(Vector3.Angle(Obj("Door").transform.forward, new Vector3(1f, 0f, 0f)) < 1f);
        Run("walk Double_Door", "wait 3");
        Assert.True(Vector3.Angle(Obj("Door_L").transform.forward, new Vector3(-1f, 0f, 0f)) < 1f);
        Assert.True(Vector3.Angle(Obj("Door_R").transform.forward, new Vector3(1f, 0f, 0f)) < 1f);
        Run("walk Door", "wait 3");
        Assert.True(Vector3.Angle(Obj("Door").transform.forward, Vector3.forward) < 1f);
        Run("walk DoorTrigger");
        Assert.True(Get<Renderer>("Door_Sign").enabled);
        Run("walk SoundEffect");
        Assert.False(Get<Renderer>("Door_Sign").enabled);
    }

    [Fact]
    public void Footsteps_sound_while_walking_and_a_proximity_sound_plays_once()
    {
        Start();
        Enter(6);
        var steps = Player.GetComponent<AudioSource>();
        Run("walk SoundEffect");
        // Walking must give at least 6 footstep one-shots, and standing still for 2 seconds must
        // add none.
        int walked = steps.oneShots;
        Assert.True(walked >= 6);
        Run("wait 2");
        Assert.Equal(walked, steps.oneShots);
        var sound = Get<AudioSource>("SoundEffect");
        Assert.Equal("Scream", sound.clip.name);
        Assert.True(sound.isPlaying);
        // Once the scream is stopped, leaving and returning must not start it again.
        sound.Stop();
        Run("walk Collections_Item", "walk SoundEffect");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void Collections_unlock_from_mission_ad_and_coin_counts_and_a_reward_is_claimed_once()
    {
        Start("Mission_Count=100 AD_Count=100 Coin=50000");
        Run("send Intro GoToMain", "send Button_Collections SceneStart");
        // Counts of 100 missions, 100 ads and 50000 coins unlock collections 22, 25 and 27 (value
        // 1), while 1 stays locked (0); claiming 22 raises it to 2.
        Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { 1, 22, 25, 27 }.Select(n => Saved("Collections_" + n)));
        Assert.True(Obj("Active_22").activeSelf);
        Assert.True(Obj("Locked_1").activeSelf);
        Run("send Collection_22 Check_Reward");
        Assert.Equal(2, Saved("Collections_22"));
        Assert.True(Obj("Data_22").activeSelf);
        Assert.Null(Obj("Reward_22"));
    }

    [Fact]
    public void Movie_waits_for_skip_plays_its_music_and_starts_its_mission()
    {
        Start();
        Application.LoadLevel(35);
        Run("wait 0.02");
        Assert.False(Game_Manager.instance.audio.isPlaying);
        Assert.False(Obj("Button_Skip").activeSelf);
        // The skip button shows only 30 seconds after Sound_001, with the movie's source looping;
        // ActiveStart then leads within 2.1 seconds to GameScene 5, which has the Tutorial.
        Run("send Movie Sound_001", "wait 30");
        Assert.True(Obj("Button_Skip").activeSelf);
        Assert.True(Get<AudioSource>("Movie").loop);
        Run("send Movie ActiveStart", "wait 2.1");
        Assert.Equal(5, Game_Manager.instance.GameScene);
        Assert.NotNull(Obj("Tutorial"));
    }

    [Fact]
    public void Series_menu_wait_random_popup_and_max_count_label_do_what_their_code_says()
    {
        Start("MaxCount=7");
        // 3.1 seconds after reaching the menu, Enter shows. The popup shows exactly one of its
        // three variants, and EventDetail closes it back to MainMenu.
        Run("send Intro GoToMain", "wait 3.1");
        Assert.True(Obj("Enter").activeSelf);
        Run("send RandomPopup ActivePopup");
        Assert.True(Obj("Popup").activeSelf);
        Assert.Single(new[] { "Popup_1", "Popup_2", "Popup_3" }, n => Obj(n).activeSelf);
        Run("send RandomPopup EventDetail");
        Assert.False(Obj("Popup").activeSelf);
        Assert.True(Obj("MainMenu").activeSelf);
        // The series scene shows EasterEgg_Set and stops the game music; GoToMain starts the music
        // again.
        Run("send Menu_Manager Series", "wait 3.1");
        Assert.True(Obj("EasterEgg_Set").activeSelf);
        Assert.False(Game_Manager.instance.audio.isPlaying);
        Run("send Scene_series GoToMain");
        Assert.True(Game_Manager.instance.audio.isPlaying);
        Run("send Game_Manager GoToGolden");
        // The label starts with its fixed text followed by the seeded MaxCount of 7.
        Assert.StartsWith("가장 많이 벨 울린 횟수 : 7", Get<UILabel>("Max_Label").text);
    }

    [Fact]
    public void Finished_ad_gives_100_coins_and_counts_on_toward_collection_27()
    {
        Start("AD_Count=99 Coin=50");
        // The ad adds 100 to the seeded 50 coins and raises AD_Count from 99 to 100, the count at
        // which collection 27 unlocked in the collections test.
        Run("send Intro GoToMain", "send UnityAdsHelper LetShowAd");
        Assert.Equal(150, Saved("Coin"));
        Assert.Equal(100, Saved("AD_Count"));
        Assert.True(Obj("Window_Reward").activeSelf);
        Assert.False(Obj("Window_Charge").activeSelf);
        Run("send Button_Collections SceneStart");
        Assert.Equal(1, Saved("Collections_27"));
    }

    [Fact]
    public void Share_posts_a_screenshot_with_its_text()
    {
        Start();
        Run("send Intro GoToMain", "send TwitterContoller PostNativeScreenshot");
        // The log line must carry share text containing '#' and an image the size of the screen.
        Assert.Matches(@"Twitter share: .*#.* \[" + Screen.width + "x" + Screen.height + @" image\]", Log);
    }
}
