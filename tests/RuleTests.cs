/*
 * Each test starts a fresh run from seeded "key=value" saves, drives the game by entering a level
 * or sending host commands, and then checks saved values through ObscuredPrefs and which objects
 * are active.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules, branches and error paths that the game's features rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void Replaying_an_earlier_mission_leaves_progress_and_rewards_alone()
    {
        // Progress is seeded at 8 and level 6 is entered. After clearing it, both counters must
        // still read 8 and the reward key must stay unset.
        Start("Next_Mission=8 Mission_Clear=8");
        Enter(6);
        ClearMissions();
        Assert.True(Obj("Anchor_Success").activeSelf);
        Assert.Equal(8, Saved("Next_Mission"));
        Assert.Equal(8, Saved("Mission_Clear"));
        Assert.Equal(0, Saved("Reward_Mission_002"));
    }

    [Fact]
    public void Alternate_scenes_share_reward_keys_with_their_base_missions()
    {
        Start("Next_Mission=6 Reward_Mission_001=1");
        // Setting GameScene_Num to 35 routes the reward to Reward_Mission_001, which goes from 1
        // to 2. Setting it to 40 routes the reward to Reward_Mission_030.
        Run("send Intro GoToMain", "send Button_Missions SceneStart", "set Mission_5 Mission_Starter GameScene_Num 35");
        Assert.True(Obj("Reward_5").activeSelf);
        Run("send Mission_5 Save_Reward");
        Assert.Equal(2, Saved("Reward_Mission_001"));
        Run("set Mission_6 Mission_Starter GameScene_Num 40", "send Mission_6 Save_Reward");
        Assert.Equal(2, Saved("Reward_Mission_030"));
    }

    [Fact]
    public void Count_thresholds_unlock_trophies_but_never_overwrite_a_claimed_one()
    {
        // The keys seeded with 2 must still read 2 afterwards. Of the unseeded keys,
        // Collections_23 is expected to become 1 and Collections_24 to stay 0.
        Start("Mission_Count=300 Collections_22=2 AD_Count=100 Collections_27=2 Coin=50000 Collections_25=2");
        Run("send Intro GoToMain", "send Button_Collections SceneStart");
        Assert.Equal(2, Saved("Collections_22"));
        Assert.Equal(1, Saved("Collections_23"));
        Assert.Equal(0, Saved("Collections_24"));
        Assert.Equal(2, Saved("Collections_25"));
        Assert.Equal(2, Saved("Collections_27"));
    }

    [Fact]
    public void A_failure_is_counted_once_however_long_health_stays_at_zero()
    {
        Start();
        Enter(6);
        // Health is only changed after 6 seconds of play. A short wait then lets Hurt_HUD appear.
        Run("wait 6", "set Playing_Manager Playing_Manager Player_Health 40", "wait 0.02");
        Assert.True(Obj("Hurt_HUD").activeSelf);
        // Health stays at 0 across two waits and a Resume, yet Faild_Count must end at exactly 1.
        Run("set Playing_Manager Playing_Manager Player_Health 0", "wait 2", "send Playing_Manager Resume", "wait 3");
        Assert.Equal(1, Saved("Faild_Count"));
    }

    [Fact]
    public void No_network_or_a_skipped_or_failed_ad_gives_nothing()
    {
        Start("Coin=50");
        Run("send Intro GoToMain");
        // Restart made the network reachable, so reachability is switched off here, after the main
        // menu loads.
        Application.internetReachability = NetworkReachability.NotReachable;
        Run("send UnityAdsHelper LetShowAd");
        Assert.Equal(0, Saved("AD_Count"));
        // The results are delivered straight to the handler, so no real ad is shown.
        Obj("UnityAdsHelper").SendMessage("HandleShowResult", ShowResult.Failed);
        Obj("UnityAdsHelper").SendMessage("HandleShowResult", ShowResult.Skipped);
        Assert.Equal(50, Saved("Coin"));
        Assert.False(Obj("Window_Reward").activeSelf);
    }

    [Fact]
    public void The_ghost_never_spawns_within_Distant_of_the_player()
    {
        Start();
        Enter(6);
        // The player is placed at z=28, and each of the 20 ghosts must land more than 10 units
        // away.
        Player.position = new Vector3(0f, 0f, 28f);
        for (int i = 0; i < 20; i++) Obj("Spawn_Enemy").SendMessage("Enemy_Spawn");
        var ghosts = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(20, ghosts.Length);
        Assert.All(ghosts, g => Assert.True(Vector3.Distance(g.transform.position, Player.position) > 10f));
        // Once Distant is raised to 100, one more spawn call must add no ghost.
        Run("set Spawn_Enemy Spawn_Enemy Distant 100", "send Spawn_Enemy Enemy_Spawn");
        Assert.Equal(20, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }
}
