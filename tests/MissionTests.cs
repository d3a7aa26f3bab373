/*
 * Xunit tests that start the game through Play and seed saved mission slots and counters in the
 * callback, which runs before the scene is built. They then drive the game and check that
 * MissionData, MissionManager and MissionController agree. Criteria are checked by building
 * one-parameter samples through Build and calling Succeed against counters set on MissionManager.
 * Other tests follow a run to its end and check completion, paid rewards, replacement missions,
 * saved progress and the end panel.
 */
using GameData;
using UnityEngine;
using Xunit;

public class MissionTests
{
    [Fact]
    public void SavedSlotsAndProgressLoadAndACompletedMissionIsRecordedAndReplaced()
    {
        Play.Start(() =>
        {
            // Slots are seeded after the host reset but before the scene is built, so the menu
            // shows the seeded missions on its first frame.
            MissionData.instance.OverwriteMissionSlots(3, 1);
            // Progress is saved under a key made from the mission id and the counter name, and the
            // test expects MissionManager to read it back as 4.
            PlayerPrefs.SetInt("Mission_3_GoodiesCollected", 4);
        });
        Assert.Equal(new[] { "Fly 50 m in one run", "Pick up 5 goodies", "Buy a skin" }, new[] { Play.Text("Mission0"), Play.Text("Mission1"), Play.Text("Mission2") });
        Assert.Equal(4, MissionManager.instance.GetInt("GoodiesCollected"));

        // One more goodie takes the counter from 4 to 5, which meets mission 3's "Pick up 5
        // goodies", so after one frame mission 3 is marked complete.
        MissionManager.instance.IncreaseInt("GoodiesCollected", 1);
        Play.Do("wait 1");
        Assert.True(MissionData.instance.MissionComplete(3));

        // The replacement for slot 1 must be none of the ids the test treats as in use or
        // completed. The new id must also be written to MissionData's slot and to MissionManager's
        // list.
        MissionController.instance.ChangeMission(1);
        int id = MissionController.instance.currentMissions[1].id;
        Assert.DoesNotContain(id, new[] { 0, 2, 3 });
        Assert.Equal(id, MissionData.instance.GetMissionSlot(1));
        Assert.Equal(id, MissionManager.instance.missions[1].ID);
    }

    /// <summary>
    /// Makes a mission from a new MissionSample with one criterion. The type and name are parsed
    /// from enum member names, so a misspelt name throws, and the value is passed on as the raw
    /// string.
    /// </summary>
    static MissionManager.Mission Build(string type, string name, string value)
    {
        var sample = new GameObject("Sample").AddComponent<MissionSample>();
        sample.paramType = new[] { (MissionSample.ParamType)System.Enum.Parse(typeof(MissionSample.ParamType), type) };
        sample.paramName = new[] { (MissionSample.ParamName)System.Enum.Parse(typeof(MissionSample.ParamName), name) };
        sample.paramValue = new[] { value };
        return new MissionManager.MissionBuilder().ParseFromMissionLabel(sample);
    }

    [Fact]
    public void CriteriaDecideCompletionFromTheNamedCounters()
    {
        Play.Start();
        var missions = MissionManager.instance;
        // With CoinsCollected at 5: Less 5 passes and Less 4 fails, so Less means at most the
        // value. More 5 passes and More 6 fails, so More means at least the value. Interval 1/5
        // includes its upper end.
        missions.SetInt("CoinsCollected", 5);
        Assert.True(Build("Equal", "CoinsCollected", "5").Succeed());
        Assert.False(Build("Equal", "CoinsCollected", "4").Succeed());
        Assert.True(Build("Less", "CoinsCollected", "5").Succeed());
        Assert.False(Build("Less", "CoinsCollected", "4").Succeed());
        Assert.True(Build("More", "CoinsCollected", "5").Succeed());
        Assert.False(Build("More", "CoinsCollected", "6").Succeed());
        Assert.True(Build("Interval", "CoinsCollected", "1/5").Succeed());
        Assert.False(Build("Interval", "CoinsCollected", "6/9").Succeed());
        // True and False criteria read a boolean counter and take an empty value string.
        missions.SetToTrue("BuySkin");
        Assert.True(Build("True", "BuySkin", "").Succeed());
        Assert.False(Build("False", "BuySkin", "").Succeed());
    }

    [Fact]
    public void OnlyProgressOfMissionsNotDoneInOneRoundSurvivesARestart()
    {
        Play.Start(() => MissionData.instance.OverwriteMissionSlots(6, 1));
        Play.Do("click Play");
        Play.FlyTo(3f);
        Play.Do("wait 1");
        int distance = MissionManager.instance.GetInt("ReachDistance");
        // After a short flight, mission 0's key stays 0 while mission 6's key holds the run's
        // distance. The test name ties this to progress of one-round missions not being kept.
        Assert.Equal(0, PlayerPrefs.GetInt("Mission_0_ReachDistance"));
        Assert.Equal(distance, PlayerPrefs.GetInt("Mission_6_ReachDistance"));

        // A sample made again reads the progress saved under MissionManager's key.
        var sample = Object.Instantiate(MissionController.instance.currentMissions[1]);
        Assert.Equal(new[] { distance }, sample.currentParamValue);
    }

    [Fact]
    public void ANewMissionIsNeverOneAlreadyCompleted()
    {
        Play.Start(() =>
        {
            // Ids 3 to 5 are marked complete before the scene loads. Twenty draws give a repeat of
            // a completed id many chances to show.
            for (int id = 3; id < 6; id++) MissionData.instance.SetMissionComplete(id);
        });
        for (int i = 0; i < 20; i++)
        {
            MissionController.instance.ChangeMission(0);
            Assert.False(MissionData.instance.MissionComplete(MissionController.instance.currentMissions[0].id));
        }
    }

    [Fact]
    public void AtTheEndOfARunEachCompletedMissionsRewardIsPaidAndReplacedThenTheEndPanelOpens()
    {
        // The run starts at 90 level points. After both rewards the test expects level 1 with 10
        // points, shown as 10 / 100, so the surplus carries over.
        Play.Start(() => LevelData.instance.SetCurrentLevelPoints(90));
        Play.Do("click Play");
        // Twenty coins and a bought skin are meant to complete two current missions, so two reward
        // panels appear one after another.
        MissionManager.instance.IncreaseInt("CoinsCollected", 20);
        MissionManager.instance.SetToTrue("BuySkin");
        Play.Do("wait 1");
        PlayerStats.instance.KillPlayer();
        MissionController.instance.CheckCompleteMission();
        Play.Do("wait 1");
        // Rewards show one at a time, and the end panel stays closed until every reward is
        // collected.
        Assert.True(Play.Shown("Reward1"));
        Assert.False(Play.Shown("Reward2"));
        Assert.False(Play.Shown("EndPanel"));

        // Collecting the first reward pays 50 coins and replaces the mission in slot 1, then the
        // second reward opens.
        Play.Do("click Collect1");
        Assert.Equal(50, Play.Wallet);
        Assert.NotEqual(1, MissionController.instance.currentMissions[1].id);
        Assert.False(Play.Shown("Reward1"));
        Assert.True(Play.Shown("Reward2"));

        // After the last reward the level panel is not left open, and the end panel shows the
        // run's score.
        Play.Do("click Collect2", "wait 1");
        Assert.Equal(1, LevelData.instance.GetLevel());
        Assert.Equal(10, LevelData.instance.GetCurrentLevelPoints());
        Assert.Equal("10 / 100", PlayerLevelController.instance.currPointT.text);
        Assert.False(Play.Shown("LevelPanel"));
        Assert.True(Play.Shown("EndPanel"));
        Assert.Equal(Play.Text("Score"), Play.Text("EndScore"));

        // The menu that Restart shows again reads the new missions.
        Play.Do("click Restart");
        Assert.Equal(MissionController.instance.currentMissions[1].description, Play.Text("Mission1"));

        // With no current mission completed the end panel opens at once.
        Play.Do("click Play");
        PlayerStats.instance.KillPlayer();
        MissionController.instance.CheckCompleteMission();
        Play.Do("wait 1");
        Assert.False(Play.Shown("LevelPanel"));
        Assert.True(Play.Shown("EndPanel"));
    }
}
