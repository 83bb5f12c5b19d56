// The host's scenes: what Unity would load from the scene files, built as objects, components, tags
// and inspector values. Clips are blank placeholders; art is left out.
using System;
using UnityEngine;

public static class Scenes
{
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

    static GameObject O(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0f, float z = 0f)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, 0f, z);
        go.SetActive(active);
        return go;
    }

    static AudioClip Clip(string name) { return new AudioClip(name); }

    static Transform[] Points(GameObject parent, params float[] xz)
    {
        var points = new Transform[xz.Length / 2];
        for (int i = 0; i < points.Length; i++) points[i] = O("Point_" + i, parent, x: xz[2 * i], z: xz[2 * i + 1]).transform;
        return points;
    }

    static void Intro()
    {
        var manager = O("Game_Manager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<Game_Manager>().GameBGM_Clip = Clip("BGM");
        O("Intro").AddComponent<Intro>();
    }

    static void Menu()
    {
        // Made first, so that it reads the window flag before an open window clears it.
        var escape = O("Escape_Manager").AddComponent<Escape_Manager>();
        var title = O("TitleScreen");
        var main = O("MainMenu", active: false);
        main.AddComponent<ActiveObject>();
        var menu = O("Menu_Manager").AddComponent<Menu_Manager>();
        menu.MainMenu = main;
        menu.TitleScreen = title;
        menu.Button_On = O("Button_On", main);
        var setting = O("GameSetting", active: false);
        setting.AddComponent<ActiveObject>();
        var slider = O("Slider", setting);
        slider.AddComponent<UISlider>();
        slider.AddComponent<Sensitivity_Setting>();
        var popup = O("Popup", active: false);
        var random = O("RandomPopup").AddComponent<RandomPopup>();
        random.Popup = popup;
        random.MainMenu = main;
        random.PopupSet = new[] { O("Popup_1", popup, false), O("Popup_2", popup, false), O("Popup_3", popup, false) };
        escape.Escape_Window = O("Escape_Window", active: false);
        escape.GameSetting = setting;
        escape.MainMenu = main;
        escape.Popup = popup;
        var ads = O("UnityAdsHelper");
        ads.AddComponent<AudioSource>();
        var helper = ads.AddComponent<UnityAdsHelper>();
        helper.Sound_Coin = Clip("Coin");
        helper.Window_Charge = O("Window_Charge", main);
        helper.Window_Reward = O("Window_Reward", active: false);
        helper.Window_Reward.AddComponent<ActiveWindow>();
        O("TwitterContoller").AddComponent<TwitterContoller>();
        var wait = O("WaitForMenu").AddComponent<WaitForMenu>();
        wait.Waiting_Time = 3;
        wait.Enter = O("Enter", title, false);
        O("Button_Collections", main).AddComponent<Scene_Starter>().GameScene_Num = 2;
        O("Button_Missions", main).AddComponent<Scene_Starter>().GameScene_Num = 3;
    }

    static void Collections()
    {
        O("Escape_Manager").AddComponent<Escape_Manager>();
        foreach (int n in new[] { 1, 22, 25, 26, 27 })
        {
            var slot = O("Collection_" + n).AddComponent<Collections_Manager>();
            slot.Collections_Num = n;
            slot.Active = O("Active_" + n, slot.gameObject, false);
            slot.NonActive = O("Locked_" + n, slot.gameObject);
            slot.Button_Reward = O("Reward_" + n, slot.Active);
            slot.Button_Data = O("Data_" + n, slot.Active, false);
            slot.Button_BlinkSprite = O("Blink_" + n, slot.gameObject);
        }
    }

    static void MissionSelect()
    {
        O("Escape_Manager").AddComponent<Escape_Manager>();
        foreach (int n in new[] { 5, 6, 11 })
        {
            var button = O("Mission_" + n).AddComponent<Mission_Starter>();
            button.GameScene_Num = n;
            button.Active = O("Active_" + n, button.gameObject, false);
            button.NonActive = O("Locked_" + n, button.gameObject);
            button.GameSelect = O("Select_" + n, button.gameObject);
            button.GameSelect_Clear = O("Cleared_" + n, button.gameObject, false);
            button.Button_Reward = O("Reward_" + n, button.gameObject, false);
            button.Button_BlinkSprite = O("Blink_" + n, button.gameObject);
        }
        for (int s = 1; s <= 2; s++)
        {
            var stage = O("Stage_" + s).AddComponent<Stage_Unlock>();
            stage.FirstMission_Num = 6 * s - 1;
            stage.FinalMission_Num = 6 * s + 4;
            stage.Active = O("StageActive_" + s, stage.gameObject, false);
            stage.NonActive = O("StageLocked_" + s, stage.gameObject);
            stage.StageSelect = O("StageSelect_" + s, stage.gameObject);
            stage.StageSelect_Clear = O("StageCleared_" + s, stage.gameObject, false);
        }
        O("Faild_Count").AddComponent<Faild_Count>().Faild_Window = O("Faild_Window", active: false);
    }

    static void LoadingScreen()
    {
        O("Loading").AddComponent<Loading>().LoadingSet = new[] { O("Loading_1", active: false), O("Loading_2", active: false), O("Loading_3", active: false) };
    }

    /// <summary>The player stands at the centre facing +z; the ghost comes from beyond 10 units.</summary>
    static void Level(int index)
    {
        var player = O("C0100001", tag: "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>();
        var steps = player.AddComponent<Footsteps>();
        steps.footsteps = new[] { Clip("Step_1"), Clip("Step_2") };
        steps.nextFoot = 0.5f;
        O("Main Camera", player, tag: "MainCamera").AddComponent<Camera>();

        var hud = O("Anchor_HUD");
        var manager = O("Playing_Manager", tag: "PlayingManager");
        manager.AddComponent<AudioSource>();
        var playing = manager.AddComponent<Playing_Manager>();
        playing.Anchor_Faild = O("Anchor_Faild", active: false);
        playing.Anchor_Pause = O("Anchor_Pause", active: false);
        playing.Anchor_Success = O("Anchor_Success", active: false);
        playing.Controls = O("Controls", active: false);
        playing.GUI_Camera = O("GUI_Camera", active: false);
        playing.Player_HUD = O("Player_HUD");
        playing.Anchor_HUD = hud;
        playing.Score_Point = O("Score_Point", hud).AddComponent<UILabel>();
        playing.Mission_HUD = O("Mission_HUD", hud);
        playing.Coin_HUD = O("Coin_HUD", hud);
        playing.Collect_HUD = O("Collect_HUD", hud);
        playing.Attacked_HUD = O("Attacked_HUD", hud);
        playing.Warning_HUD = O("Warning_HUD", hud);
        playing.Hurt_HUD = O("Hurt_HUD", hud, false);
        playing.Player_Target = player.transform;
        playing.Firspawn_Time = 5;
        playing.Respawn_Time = 5;

        var ghost = O("Ghost", tag: "Enemy");
        ghost.AddComponent<AudioSource>();
        ghost.AddComponent<NavMeshAgent>().speed = 2f;
        var body = O("Ghost_Body", ghost);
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
        ai.myTransform = ghost.transform;
        ai.Ghost_Anim = body;
        ai.Default_Clip = Clip("Humming");
        ai.Chasing_Clip = Clip("Chasing");
        var spawn = O("Spawn_Enemy", tag: "Respawn").AddComponent<Spawn_Enemy>();
        spawn.Enemy = Engine.Prefab(ghost);
        spawn.Distant = 10;
        spawn.spawnPoints = Points(spawn.gameObject, 0f, 30f, 30f, 20f, -30f, 20f);
        var way = O("Spawn_WayPoint", tag: "WayPoint").AddComponent<Spawn_WayPoint>();
        way.spawnPoints = Points(way.gameObject, 0f, 20f, 15f, 20f, -15f, 20f);

        var mission = O("Mission", tag: "Mission");
        mission.AddComponent<Collider>();
        mission.AddComponent<Missions_Data>().Missions_Sound = Clip("Bell");
        var missions = O("Spawn_Manager", tag: "Missions_Count").AddComponent<Spawn_Manager>();
        missions.Items = Engine.Prefab(mission);
        missions.Pre_Num = 3;
        missions.spawnPoints = Points(missions.gameObject, 4f, 4f, -4f, 4f, 4f, -4f, -4f, -4f, 0f, 6f);
        var coin = O("SilverCoin", tag: "SilverCoin", x: 3f);
        coin.AddComponent<Collider>();
        var coinData = coin.AddComponent<Coin_data>();
        coinData.Coins_Value = 100;
        coinData.Sound_Coin = Clip("Coin");
        var item = O("Collections_Item", tag: "Collections_Item", x: -3f);
        item.AddComponent<Collider>();
        var itemData = item.AddComponent<Collections_data>();
        itemData.Collect_Num = (index - 5) % 21 + 1;
        itemData.Sound_Collection = Clip("Collect");

        var lights = O("Lights_Creator").AddComponent<Lights_Creator>();
        lights.m_projectileContainer = O("Light_Container", player);
        lights.Light_00 = Light(0);
        lights.Light_01 = Light(1);
        lights.Light_02 = Light(2);
        lights.Light_03 = Light(3);
        lights.Light_04 = Light(4);
        lights.Light_05 = Light(5);
        O("EnemyDistantHUD").AddComponent<EnemyDistantHUD>().Distant_HUD = O("Distant_HUD", hud).AddComponent<UILabel>();

        var latch = O("Locking_Door", x: 12f);
        latch.AddComponent<AudioSource>();
        var locking = latch.AddComponent<Locking_Door>();
        locking.latch_Clip = Clip("Latch");
        locking.latch_Range = 3;
        var sound = O("SoundEffect", x: -12f);
        sound.AddComponent<AudioSource>();
        var effect = sound.AddComponent<SoundEffect>();
        effect._Sound = Clip("Scream");
        effect._Distant = 4;

        Trigger(Door(O("Door", x: 0f, z: -12f), doorType.AUTOMATIC, 90f));
        var pair = Trigger(Door(O("Double_Door", x: -12f, z: -12f), doorType.DOUBLE_AUTOMATIC, 0f));
        Door(O("Door_L", pair, x: -1f), doorType.AUTOMATIC, -90f);
        Door(O("Door_R", pair, x: 1f), doorType.AUTOMATIC, 90f);
        var sign = Trigger(O("DoorTrigger", x: 12f, z: -12f));
        var text = O("Door_Sign", sign);
        text.AddComponent<Renderer>().enabled = false;
        sign.AddComponent<DoorTriggerScipt>().CodeField = text.AddComponent<TextMesh>();

        if (index == 5) Tutorial();
    }

    static GameObject Light(int n)
    {
        var light = O("Light_0" + n);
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
        return Engine.Prefab(light);
    }

    static GameObject Trigger(GameObject go)
    {
        var trigger = go.AddComponent<Collider>();
        trigger.isTrigger = true;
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
        door.openPos = door.closePos = go.transform.localPosition;
        door.OpenScale = door.CloseScale = Vector3.one;
        return go;
    }

    static void Tutorial()
    {
        var tutorial = O("Tutorial").AddComponent<Tutorial>();
        tutorial.Tutorial_Start = O("Tutorial_Start", active: false);
        tutorial.Button_Finish = O("Button_Finish", active: false);
        tutorial.Button_Sequence_001 = O("Button_Sequence_001", active: false);
        tutorial.Button_Sequence_002 = O("Button_Sequence_002", active: false);
        tutorial.Button_Sequence_003 = O("Button_Sequence_003", active: false);
        tutorial.Button_Sequence_004 = O("Button_Sequence_004", active: false);
        tutorial.Button_Sequence_005 = O("Button_Sequence_005", active: false);
        tutorial.Button_Sequence_006 = O("Button_Sequence_006", active: false);
        tutorial.Button_Start_006 = O("Button_Start_006", active: false);
    }

    /// <summary>Movies 35 to 39 lead into missions 5, 11, 17, 23 and 29; 40 is the ending.</summary>
    static void Movie(int index)
    {
        var movie = O("Movie");
        movie.AddComponent<AudioSource>();
        var clip = movie.AddComponent<MovieClip>();
        clip.NextGame_Num = index < 40 ? 5 + (index - 35) * 6 : 0;
        clip.Background_001 = Clip("Movie_1");
        clip.Background_002 = Clip("Movie_2");
        clip.Background_003 = Clip("Movie_3");
        clip.Button_Skip = O("Button_Skip", movie, false);
    }

    static void Series()
    {
        var series = O("Scene_series").AddComponent<Scene_series>();
        series.Waiting_Time = 3;
        series.EasterEgg_Set = O("EasterEgg_Set", active: false);
    }

    static void Golden()
    {
        O("Max_Count").AddComponent<Max_Count>().Max_Label = O("Max_Label").AddComponent<UILabel>();
    }
}
