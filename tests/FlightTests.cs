/*
 * Plays the jetpack run through Play and Host and checks the player, the pooled level blocks, a
 * missile, the obstacle generator, the score and death step by step. Play.Do takes steps such as
 * "press Fire1 50" or "wait 200", holding an input or idling for that many steps, and Play.FlyTo
 * carries the run on until the player is near the given x. Each test begins with Play.Start, and
 * the expected numbers come from what the run shows, such as ground at y = -3 and the ceiling at y
 * = 4.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
    [Fact]
    public void JetpackLiftsThePlayerToTheCeilingAndItFallsBackWhenReleased()
    {
        Play.Start();
        var player = PlayerController.instance;
        // Before Play is clicked, holding Fire1 does not lift the player: it stays on the ground
        // at (0, -3, 0).
        Play.Do("press Fire1 50");
        Assert.Equal(new Vector3(0f, -3f, 0f).ToString(), Play.Player.position.ToString());

        // After Play, 150 held steps reach the ceiling at y = 4, with flight speed 10 and the Fly
        // trigger set.
        Play.Do("click Play", "press Fire1 150");
        Assert.Equal(4f, Play.Player.position.y);
        Assert.False(player.grounded);
        Assert.Equal(10f, player.speed);
        Assert.Contains("Fly", player.anim.triggers);
        // The camera leads the player by 5 on x, compared to 3 decimals.
        Assert.Equal(Play.Player.position.x + 5f, Camera.main.transform.position.x, 3);

        // Cleared so that a Run trigger seen below can only come from the landing.
        player.anim.triggers.Clear();
        // Released for 200 steps, the player falls back to y = -3, grounded, with the run speed
        // back at 5.
        Play.Do("wait 200");
        Assert.Equal(-3f, Play.Player.position.y);
        Assert.True(player.grounded);
        Assert.Equal(5f, player.speed);
        Assert.Contains("Run", player.anim.triggers);
    }

    [Fact]
    public void BlocksAreFilledFromThePoolsAndTheOneBehindGoesBack()
    {
        Play.Start();
        // Blocks 0, 1 and 2 in child order; at start only block 0 holds items, each of them
        // active, and each coin pack in it has 4 coins.
        var blocks = KosherGenerator.instance.GetComponentsInChildren<LocationBlock>();
        Assert.NotEqual(0, blocks[0].transform.childCount);
        Assert.Equal(0, blocks[1].transform.childCount + blocks[2].transform.childCount);
        foreach (Transform item in blocks[0].transform)
        {
            Assert.True(item.gameObject.activeSelf);
            var pack = item.GetComponent<CoinPattern>();
            if (pack) Assert.Equal(4, pack.transform.childCount);
        }

        Play.Do("click Play");
        // Near x = 10.5 block 1 has been filled; by 30.5 block 0, now behind, has given all its
        // items back while block 2 fills.
        Play.FlyTo(10.5f);
        Assert.NotEqual(0, blocks[1].transform.childCount);
        Play.FlyTo(30.5f);
        Assert.Equal(0, blocks[0].transform.childCount);
        Assert.NotEqual(0, blocks[2].transform.childCount);

        // Each restart refills block 0 from the pools; packs taken again hold only their new coins.
        var levelManager = Host.FindAll<LevelManager>()[0];
        for (int i = 0; i < 8; i++)
        {
            // After every restart blocks 1 and 2 must be empty again, eight times over.
            levelManager.FireInitGame();
            Assert.Equal(0, blocks[1].transform.childCount + blocks[2].transform.childCount);
        }
        // Packs back in the Coinspack pool and those in block 0 must hold 0 or 4 coins; a count
        // such as 8 would mean coins from an earlier fill stayed in the pack.
        var packs = PoolManager.GetPoolByName("Coinspack").transform.Cast<Transform>().Concat(blocks[0].transform.Cast<Transform>())
            .Select(t => t.GetComponent<CoinPattern>()).Where(p => p);
        Assert.All(packs, p => Assert.Contains(p.transform.childCount, new[] { 0, 4 }));
    }

    [Fact]
    public void MissileWaitsForThePlayerFliesLeftAndGoesBackToItsPool()
    {
        Play.Start();
        var pool = PoolManager.GetPoolByName("Obstacle");
        Transform missile;
        // Draws from the Obstacle pool until an object with a MissileController comes out.
        do missile = pool.GetFromPool(); while (!missile.GetComponent<MissileController>());
        missile.position = new Vector3(25f, 0f, 0f);
        // Before Play, 10 steps leave it at x = 25: it waits for the player rather than moving.
        Play.Do("wait 10");
        Assert.Equal(25f, missile.position.x);

        Play.Do("click Play");
        // With the player near x = 16 the missile has started moving left.
        Play.FlyTo(16f);
        Assert.True(missile.position.x < 25f);
        // Checked the frame it goes back, before a new level block may take it out again.
        for (int i = 0; i < 1000 && missile.gameObject.activeSelf; i++) Play.Do("press Fire1 1");
        // It goes back only once it is more than 10 behind the player, and then sits inactive
        // under the pool's own transform.
        Assert.True(Play.Player.position.x > missile.position.x + 10f);
        Assert.Equal(pool.transform, missile.parent);
        Assert.False(missile.gameObject.activeSelf);

        // Taken out again, it waits for the player once more.
        while (pool.GetFromPool() != missile) { }
        // Placed 25 ahead of the player; after one step it is active and within 0.5 of that x, so
        // it is waiting again instead of flying.
        missile.position = new Vector3(Play.Player.position.x + 25f, 0f, 0f);
        Play.Do("wait 1");
        Assert.True(missile.gameObject.activeSelf);
        Assert.Equal(Play.Player.position.x + 25f, missile.position.x, 0.5f);
    }

    [Fact]
    public void GeneratorPlacesEachLocationsObstaclesAtEvenSpacedPlacesInsideIt()
    {
        Play.Start();
        var generator = Generator.instance;
        // The obstacles placed at start, in child order under obstacleParent.
        var placed = generator.obstacleParent.Cast<Transform>().ToList();
        var dump = new[] { "Saw", "Laser", "Pipe" };
        var atlantida = new[] { "Jellyfish", "Coral" };
        Assert.Contains(placed, t => dump.Contains(t.name));
        Assert.Contains(placed, t => atlantida.Contains(t.name));
        for (int i = 0; i < placed.Count; i++)
        {
            float x = placed[i].localPosition.x;
            int width = placed[i].GetComponent<Obstacles>().width;
            // Each x is a multiple of 2; Dump obstacles start between 24 and 224 minus width and
            // Atlantida ones between 272 and 472 minus width, so a width-4 Saw starts at 220 at
            // most and ends inside its location.
            Assert.Equal(0f, x % 2);
            if (dump.Contains(placed[i].name)) Assert.InRange(x, 24f, 224f - width);
            if (atlantida.Contains(placed[i].name)) Assert.InRange(x, 272f, 472f - width);
            // Where x grows from one child to the next, the gap must cover the earlier one's width
            // plus minObstacleDistance: with width 4 at x = 30 and a distance of 6, the next
            // starts at 40 or later. A smaller x is not checked.
            if (i > 0 && x > placed[i - 1].localPosition.x) Assert.True(x >= placed[i - 1].localPosition.x + placed[i - 1].GetComponent<Obstacles>().width + generator.minObstacleDistance);
        }
        // The bag hands out each Dump obstacle once before any repeats.
        var dumpNames = placed.Where(t => dump.Contains(t.name)).Select(t => t.name).ToList();
        // The first three and the next three Dump names are each Saw, Laser and Pipe in some
        // order.
        Assert.Equal(dump.OrderBy(n => n), dumpNames.Take(3).OrderBy(n => n));
        Assert.Equal(dump.OrderBy(n => n), dumpNames.Skip(3).Take(3).OrderBy(n => n));

        // Init and one step destroy every old obstacle, which then compares equal to null, and
        // place a new set.
        generator.Init();
        Play.Do("wait 1");
        Assert.All(placed, t => Assert.True(t == null));
        Assert.NotEmpty(generator.obstacleParent.Cast<Transform>());
    }

    [Fact]
    public void ScoreCountsWholeUnitsAndABetterScoreIsSavedAtTheEnd()
    {
        // The saved best of 7 is shown as the high score before the run.
        Play.Start(() => PlayerPrefs.SetInt("HighScores", 7));
        Assert.Equal("7", Play.Text("HighScore"));
        Play.Do("click Play");
        Play.FlyTo(12f);
        // The score is the player's x floored to whole units, so 12.7 gives 12; the score text,
        // the ReachDistance mission and the stats line all carry that number.
        int score = Mathf.FloorToInt(Play.Player.position.x);
        Assert.Equal(score.ToString(), Play.Text("Score"));
        Assert.Equal(score, MissionManager.instance.GetInt("ReachDistance"));
        Assert.Contains("Total Distance : " + score, StatsController.instance.Stats);

        // The run reached about 12, above the saved 7, so CheckScore saves it and shows it on the
        // end panel; a saved 1000 is higher and is kept.
        ScoreController.instance.CheckScore();
        Assert.Equal(score, PlayerPrefs.GetInt("HighScores"));
        Assert.Equal(score.ToString(), ScoreController.instance.ScoretInEndGamePanelText.text);
        PlayerPrefs.SetInt("HighScores", 1000);
        ScoreController.instance.CheckScore();
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScores"));
    }

    [Fact]
    public void DeathStopsTheJetpackWithOneDeathColliderAndReviveRemovesIt()
    {
        Play.Start();
        // Killed 40 steps into the flight; holding Fire1 afterwards lets the player drop, with the
        // jetpack particle off and the Dead trigger set.
        Play.Do("click Play", "press Fire1 40");
        PlayerStats.instance.KillPlayer();
        float y = Play.Player.position.y;
        Play.Do("press Fire1 100");
        Assert.True(Play.Player.position.y < y);
        Assert.False(PlayerController.instance.particle.activeSelf);
        Assert.Contains("Dead", PlayerController.instance.anim.triggers);
        // Exactly one DeathCollider object exists after the kill.
        Assert.Single(Host.FindAll<Transform>(), t => t.name == "DeathCollider");

        // After revive and one step the DeathCollider is gone and holding Fire1 lifts the player
        // again.
        PlayerStats.instance.RevivePlayer();
        Play.Do("wait 1");
        Assert.DoesNotContain(Host.FindAll<Transform>(), t => t.name == "DeathCollider");
        y = Play.Player.position.y;
        Play.Do("press Fire1 30");
        Assert.True(Play.Player.position.y > y);
    }
}
