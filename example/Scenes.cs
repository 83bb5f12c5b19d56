// The host's scenes: what Unity would load from the scene files, built as objects, components, tags
// and inspector values. Clips are blank placeholders; art is left out.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The index is tested in rising order, so every index up to 34 that is not 0 to 4, negative
    /// ones included, builds a level. 35 to 40 build movies, and 42 or anything past 43 only logs
    /// an error. Host.Start reaches this method through Engine.SceneBuilder with index 0.
    /// </summary>
    public static void Build(int index)
    {
        Console.WriteLine("Scene " + index);
        if (index == 0) Intro();
        else if (index == 1) Menu();
        else if (index == 2) Collections();
        else if (index == 3) MissionSelect();
        else if (index == 4) LoadingScreen();
        else if (index <= 34) Level(index);
        else if (index <= 40) Movie(index);
        else if (index == 41) Series();
        else if (index == 43) Golden();
        else Debug.LogError("Scene " + index + " is not in the build");
    }

    /// <summary>
    /// The parent is set before the local position, so x and z are measured from the parent, and y
    /// is always 0. Objects made here are not woken yet: Engine.AwakeAll returns while Engine's
    /// building flag is set, and LoadLevel wakes each root object once this builder returns.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0f, float z = 0f)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, 0f, z);
        go.SetActive(active);
        return go;
    }

    static AudioClip Clip(string name) { return new AudioClip(name); }

    /// <summary>
    /// Takes x, z pairs: six numbers give three children, Point_0 to Point_2, at those local
    /// places. An odd last number is dropped by the integer division.
    /// </summary>
    static Transform[] Points(GameObject parent, params float[] xz)
    {
        var points = new Transform[xz.Length / 2];
        for (int i = 0; i < points.Length; i++) points[i] = Make("Point_" + i, parent, x: xz[2 * i], z: xz[2 * i + 1]).transform;
        return points;
    }

    static void Intro()
    {
        var manager = Make("Game_Manager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<Game_Manager>().GameBGM_Clip = Clip("BGM");
        Make("Intro").AddComponent<Intro>();
    }

    static void Menu()
    {
        // Made first, so that it reads the window flag before an open window clears it.
        var escape = Make("Escape_Manager").AddComponent<Escape_Manager>();
        var title = Make("TitleScreen");
        // The main menu starts inactive, so every child made under it stays hidden and unwoken
        // until it is activated. These children include Button_On, Window_Charge and the two scene
        // buttons.
        var main = Make("MainMenu", active: false);
        main.AddComponent<ActiveObject>();
        var menu = Make("Menu_Manager").AddComponent<Menu_Manager>();
        menu.MainMenu = main;
        menu.TitleScreen = title;
        menu.Button_On = Make("Button_On", main);
        var setting = Make("GameSetting", active: false);
        setting.AddComponent<ActiveObject>();
        var slider = Make("Slider", setting);
        slider.AddComponent<UISlider>();
        slider.AddComponent<Sensitivity_Setting>();
        var popup = Make("Popup", active: false);
        var random = Make("RandomPopup").AddComponent<RandomPopup>();
        random.Popup = popup;
        random.MainMenu = main;
        // The three popups start inactive inside a Popup that is itself inactive, so showing one
        // needs both it and Popup to be active.
        random.PopupSet = new[] { Make("Popup_1", popup, false), Make("Popup_2", popup, false), Make("Popup_3", popup, false) };
        // The Escape_Manager made at the top only gets its fields now. This is still in time,
        // because no component wakes before Build returns.
        escape.Escape_Window = Make("Escape_Window", active: false);
        escape.GameSetting = setting;
        escape.MainMenu = main;
        escape.Popup = popup;
        var ads = Make("UnityAdsHelper");
        ads.AddComponent<AudioSource>();
        var helper = ads.AddComponent<UnityAdsHelper>();
        helper.Sound_Coin = Clip("Coin");
        helper.Window_Charge = Make("Window_Charge", main);
        // Window_Reward sits at the root rather than under MainMenu, so its own active flag alone
        // decides whether it is in the hierarchy.
        helper.Window_Reward = Make("Window_Reward", active: false);
        helper.Window_Reward.AddComponent<ActiveWindow>();
        Make("TwitterContoller").AddComponent<TwitterContoller>();
        var wait = Make("WaitForMenu").AddComponent<WaitForMenu>();
        wait.Waiting_Time = 3;
        // Enter is a child of TitleScreen, so hiding the title screen hides Enter too, whatever
        // Enter's own flag says.
        wait.Enter = Make("Enter", title, false);
        // By the chain in Build, index 2 is the Collections scene and index 3 is MissionSelect.
        Make("Button_Collections", main).AddComponent<Scene_Starter>().GameScene_Num = 2;
        Make("Button_Missions", main).AddComponent<Scene_Starter>().GameScene_Num = 3;
    }

    static void Collections()
    {
        Make("Escape_Manager").AddComponent<Escape_Manager>();
        // Each slot starts with its Locked child showing and its Active child hidden. Reward lies
        // under Active and is hidden with it, and Data is hidden on its own as well.
        foreach (int n in new[] { 1, 22, 25, 26, 27 })
        {
            var slot = Make("Collection_" + n).AddComponent<Collections_Manager>();
            slot.Collections_Num = n;
            slot.Active = Make("Active_" + n, slot.gameObject, false);
            slot.NonActive = Make("Locked_" + n, slot.gameObject);
            slot.Button_Reward = Make("Reward_" + n, slot.Active);
            slot.Button_Data = Make("Data_" + n, slot.Active, false);
            slot.Button_BlinkSprite = Make("Blink_" + n, slot.gameObject);
        }
    }

    static void MissionSelect()
    {
        Make("Escape_Manager").AddComponent<Escape_Manager>();
        // Each mission number is also the build index of its level. So Mission_5 starts scene 5,
        // the only level that also builds the tutorial.
        foreach (int n in new[] { 5, 6, 11 })
        {
            var button = Make("Mission_" + n).AddComponent<Mission_Starter>();
            button.GameScene_Num = n;
            button.Active = Make("Active_" + n, button.gameObject, false);
            button.NonActive = Make("Locked_" + n, button.gameObject);
            button.GameSelect = Make("Select_" + n, button.gameObject);
            button.GameSelect_Clear = Make("Cleared_" + n, button.gameObject, false);
            button.Button_Reward = Make("Reward_" + n, button.gameObject, false);
            button.Button_BlinkSprite = Make("Blink_" + n, button.gameObject);
        }
        for (int s = 1; s <= 2; s++)
        {
            var stage = Make("Stage_" + s).AddComponent<Stage_Unlock>();
            // Stage 1 spans missions 5 to 10. Stage 2 spans missions 11 to 16, since 6 × 2 − 1 =
            // 11 and 6 × 2 + 4 = 16.
            stage.FirstMission_Num = 6 * s - 1;
            stage.FinalMission_Num = 6 * s + 4;
            stage.Active = Make("StageActive_" + s, stage.gameObject, false);
            stage.NonActive = Make("StageLocked_" + s, stage.gameObject);
            stage.StageSelect = Make("StageSelect_" + s, stage.gameObject);
            stage.StageSelect_Clear = Make("StageCleared_" + s, stage.gameObject, false);
        }
        Make("Faild_Count").AddComponent<Faild_Count>().Faild_Window = Make("Faild_Window", active: false);
    }

    static void LoadingScreen()
    {
        Make("Loading").AddComponent<Loading>().LoadingSet = new[] { Make("Loading_1", active: false), Make("Loading_2", active: false), Make("Loading_3", active: false) };
    }

    /// <summary>The player stands at the centre facing +z; the ghost comes from beyond 10 units.</summary>
    static void Level(int index)
    {
        // Host.Walk looks the player up by this exact name, so renaming it stops the walk command
        // from finding the player.
        var player = Make("C0100001", tag: "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>();
        var steps = player.AddComponent<Footsteps>();
        steps.footsteps = new[] { Clip("Step_1"), Clip("Step_2") };
        steps.nextFoot = 0.5f;
        // As a child of the player, the camera moves and turns with it.
        Make("Main Camera", player, tag: "MainCamera").AddComponent<Camera>();

        var hud = Make("Anchor_HUD");
        var manager = Make("Playing_Manager", tag: "PlayingManager");
        manager.AddComponent<AudioSource>();
        var playing = manager.AddComponent<Playing_Manager>();
        playing.Anchor_Faild = Make("Anchor_Faild", active: false);
        playing.Anchor_Pause = Make("Anchor_Pause", active: false);
        playing.Anchor_Success = Make("Anchor_Success", active: false);
        playing.Controls = Make("Controls", active: false);
        playing.GUI_Camera = Make("GUI_Camera", active: false);
        playing.Player_HUD = Make("Player_HUD");
        playing.Anchor_HUD = hud;
        // Score_Point and the other HUD parts sit under Anchor_HUD, so hiding that anchor hides
        // them all. Hurt_HUD is the only one of them that starts hidden.
        playing.Score_Point = Make("Score_Point", hud).AddComponent<UILabel>();
        playing.Mission_HUD = Make("Mission_HUD", hud);
        playing.Coin_HUD = Make("Coin_HUD", hud);
        playing.Collect_HUD = Make("Collect_HUD", hud);
        playing.Attacked_HUD = Make("Attacked_HUD", hud);
        playing.Warning_HUD = Make("Warning_HUD", hud);
        playing.Hurt_HUD = Make("Hurt_HUD", hud, false);
        playing.Player_Target = player.transform;
        playing.Firspawn_Time = 5;
        playing.Respawn_Time = 5;

        var ghost = Make("Ghost", tag: "Enemy");
        ghost.AddComponent<AudioSource>();
        ghost.AddComponent<NavMeshAgent>().speed = 2f;
        var body = Make("Ghost_Body", ghost);
        body.AddComponent<Animation>();
        var ai = ghost.AddComponent<EnemyAI>();
        ai.life_Time = 30;
        ai.lookAt_Distant = 8;
        ai.chase_Range = 6;
        ai.attack_Range = 2;
        ai.turn_Speed = 2;
        ai.Ideling_Time = 3;
        ai.min_Damage = 5;
        ai.max_Damage = 10;
        // myTransform and Ghost_Anim point into the ghost's own hierarchy. When Engine.Clone
        // copies the prefab, it redirects them to the copy's own transform and body rather than
        // the prefab's.
        ai.myTransform = ghost.transform;
        ai.Ghost_Anim = body;
        ai.Default_Clip = Clip("Humming");
        ai.Chasing_Clip = Clip("Chasing");
        var spawn = Make("Spawn_Enemy", tag: "Respawn").AddComponent<Spawn_Enemy>();
        // Engine.Prefab takes the ghost and its body out of the scene list before LoadLevel wakes
        // the scene. The built ghost therefore never wakes or updates; only copies made by
        // Instantiate do.
        spawn.Enemy = Engine.Prefab(ghost);
        spawn.Distant = 10;
        // The local points (0, 30), (30, 20) and (−30, 20) lie 30 units and about 36.1 units from
        // the player at the origin. All of them are beyond Distant 10.
        spawn.spawnPoints = Points(spawn.gameObject, 0f, 30f, 30f, 20f, -30f, 20f);
        var way = Make("Spawn_WayPoint", tag: "WayPoint").AddComponent<Spawn_WayPoint>();
        way.spawnPoints = Points(way.gameObject, 0f, 20f, 15f, 20f, -15f, 20f);

        var mission = Make("Mission", tag: "Mission");
        mission.AddComponent<Collider>();
        mission.AddComponent<Missions_Data>().Missions_Sound = Clip("Bell");
        var missions = Make("Spawn_Manager", tag: "Missions_Count").AddComponent<Spawn_Manager>();
        // The mission object becomes a prefab in the same way. Pre_Num is 3, and there are five
        // points: four at the corners (±4, ±4) and one at (0, 6).
        missions.Items = Engine.Prefab(mission);
        missions.Pre_Num = 3;
        missions.spawnPoints = Points(missions.gameObject, 4f, 4f, -4f, 4f, 4f, -4f, -4f, -4f, 0f, 6f);
        // The coin and the item stand 3 units either side of the player on x. The walk command
        // stops 1 unit short, so it covers 2 units at 3 per second, about 40 frames.
        var coin = Make("SilverCoin", tag: "SilverCoin", x: 3f);
        coin.AddComponent<Collider>();
        var coinData = coin.AddComponent<Coin_data>();
        coinData.Coins_Value = 100;
        coinData.Sound_Coin = Clip("Coin");
        var item = Make("Collections_Item", tag: "Collections_Item", x: -3f);
        item.AddComponent<Collider>();
        var itemData = item.AddComponent<Collections_data>();
        // Levels 5 to 25 give items 1 to 21, and levels 26 to 34 wrap round to items 1 to 9. For
        // example, index 27 gives 22 % 21 + 1 = 2.
        itemData.Collect_Num = (index - 5) % 21 + 1;
        itemData.Sound_Collection = Clip("Collect");

        var lights = Make("Lights_Creator").AddComponent<Lights_Creator>();
        // Being a child of the player, the container follows the player.
        lights.m_projectileContainer = Make("Light_Container", player);
        lights.Light_00 = Light(0);
        lights.Light_01 = Light(1);
        lights.Light_02 = Light(2);
        lights.Light_03 = Light(3);
        lights.Light_04 = Light(4);
        lights.Light_05 = Light(5);
        Make("EnemyDistantHUD").AddComponent<EnemyDistantHUD>().Distant_HUD = Make("Distant_HUD", hud).AddComponent<UILabel>();

        // The latch stands 12 units from the player's start, against a latch_Range of 3. The sound
        // effect mirrors it at x = −12, with a _Distant of 4.
        var latch = Make("Locking_Door", x: 12f);
        latch.AddComponent<AudioSource>();
        var locking = latch.AddComponent<Locking_Door>();
        locking.latch_Clip = Clip("Latch");
        locking.latch_Range = 3;
        var sound = Make("SoundEffect", x: -12f);
        sound.AddComponent<AudioSource>();
        var effect = sound.AddComponent<SoundEffect>();
        effect._Sound = Clip("Scream");
        effect._Distant = 4;

        // Only the single door, the double door's parent and the sign get trigger colliders, not
        // the two leaves. Engine.Triggers tells only a trigger's own object, so overlaps reach the
        // pair's parent and never its leaves.
        Trigger(Door(Make("Door", x: 0f, z: -12f), doorType.AUTOMATIC, 90f));
        // The pair itself gets openRot 0. Its leaves sit at local x −1 and +1, which is world
        // (−13, −12) and (−11, −12), and are given −90 and +90.
        var pair = Trigger(Door(Make("Double_Door", x: -12f, z: -12f), doorType.DOUBLE_AUTOMATIC, 0f));
        Door(Make("Door_L", pair, x: -1f), doorType.AUTOMATIC, -90f);
        Door(Make("Door_R", pair, x: 1f), doorType.AUTOMATIC, 90f);
        var sign = Trigger(Make("DoorTrigger", x: 12f, z: -12f));
        var text = Make("Door_Sign", sign);
        // The sign's text starts with its renderer off.
        text.AddComponent<Renderer>().enabled = false;
        sign.AddComponent<DoorTriggerScipt>().CodeField = text.AddComponent<TextMesh>();

        if (index == 5) Tutorial();
    }

    static GameObject Light(int n)
    {
        var light = Make("Light_0" + n);
        // Only Light_04 and Light_05 get the special script, with Lights_Type 5 and 6 from n + 1.
        if (n >= 4)
        {
            light.AddComponent<Animation>();
            light.AddComponent<AudioSource>();
            var special = light.AddComponent<Sp_Lights>();
            special.Lights_Type = n + 1;
            special.Enemy_Range = 10;
            special.Lights_Range = 4;
            special.Alert_Clip = Clip("Alert");
        }
        // Each light is returned as a prefab, so it stays out of the scene list until it is
        // copied.
        return Engine.Prefab(light);
    }

    static GameObject Trigger(GameObject go)
    {
        var trigger = go.AddComponent<Collider>();
        trigger.isTrigger = true;
        // Engine.Triggers counts an overlap when the two centres are closer than the two radii
        // added together. With 1.5 here, a collider of radius 0.5 counts from under 2 units away.
        trigger.radius = 1.5f;
        return go;
    }

    /// <summary>A door closed at its own place, that opens by turning about y.</summary>
    static GameObject Door(GameObject go, doorType type, float openY)
    {
        go.AddComponent<Animation>();
        var door = go.AddComponent<OpenCloseDoorScript>();
        door.typeOfDoor = type;
        door.unlocked = true;
        door.smooth = 2f;
        door.openRot = new Vector3(0f, openY, 0f);
        // Open and closed positions are equal, and so are the two scales, so openRot is the only
        // value that differs between the two states.
        door.openPos = door.closePos = go.transform.localPosition;
        door.OpenScale = door.CloseScale = Vector3.one;
        return go;
    }

    static void Tutorial()
    {
        // This is built only for scene 5, and every tutorial part starts hidden.
        var tutorial = Make("Tutorial").AddComponent<Tutorial>();
        tutorial.Tutorial_Start = Make("Tutorial_Start", active: false);
        tutorial.Button_Finish = Make("Button_Finish", active: false);
        tutorial.Button_Sequence_001 = Make("Button_Sequence_001", active: false);
        tutorial.Button_Sequence_002 = Make("Button_Sequence_002", active: false);
        tutorial.Button_Sequence_003 = Make("Button_Sequence_003", active: false);
        tutorial.Button_Sequence_004 = Make("Button_Sequence_004", active: false);
        tutorial.Button_Sequence_005 = Make("Button_Sequence_005", active: false);
        tutorial.Button_Sequence_006 = Make("Button_Sequence_006", active: false);
        tutorial.Button_Start_006 = Make("Button_Start_006", active: false);
    }

    /// <summary>Movies 35 to 39 lead into missions 5, 11, 17, 23 and 29; 40 is the ending.</summary>
    static void Movie(int index)
    {
        var movie = Make("Movie");
        movie.AddComponent<AudioSource>();
        var clip = movie.AddComponent<MovieClip>();
        // Index 37 gives 5 + 2 × 6 = 17. Index 40 gives 0, which Build turns into the intro scene.
        clip.NextGame_Num = index < 40 ? 5 + (index - 35) * 6 : 0;
        clip.Background_001 = Clip("Movie_1");
        clip.Background_002 = Clip("Movie_2");
        clip.Background_003 = Clip("Movie_3");
        clip.Button_Skip = Make("Button_Skip", movie, false);
    }

    static void Series()
    {
        var series = Make("Scene_series").AddComponent<Scene_series>();
        series.Waiting_Time = 3;
        series.EasterEgg_Set = Make("EasterEgg_Set", active: false);
    }

    static void Golden()
    {
        Make("Max_Count").AddComponent<Max_Count>().Max_Label = Make("Max_Label").AddComponent<UILabel>();
    }
}
