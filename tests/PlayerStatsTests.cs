/*
 * Tests of the shield and magnet power-ups. Each seeds a power-up level, starts a run, adds
 * pickups and steps frames. It then checks the icons, slider timers, animator triggers and the
 * magnet collider. Icons lists the active children of a named panel, one for each stacked pickup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerStatsTests
{
    static Transform[] Icons(string panel)
    {
        return Host.Find(panel).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void ShieldsStackToThreeAndOnlyTheNewestRunsDown()
    {
        Play.Start(() => PlayerPrefs.SetInt("PowerUp_Shield", 1));
        Play.Do("click Play");
        var stats = PlayerStats.instance;
        // Four shields are added but only three icons show, so stacking is capped at three.
        for (int i = 0; i < 4; i++) stats.AddShield();
        Assert.Equal(3, Icons("Shields").Length);
        Assert.Contains("ShieldOn", stats.shieldAnimator.triggers);

        // Ten seconds at level 1: halfway only the newest icon's slider has moved.
        Play.Do("wait 250");
        // At 250 frames only the newest icon's slider offset has moved, to about -50, while the
        // two older ones are still at 0.
        var sliders = Icons("Shields").Select(t => ((RectTransform)t.GetChild(0)).offsetMax.x).ToArray();
        Assert.Equal(new[] { 0f, 0f }, sliders.Take(2));
        Assert.InRange(sliders[2], -51f, -49f);
        // Once the newest shield runs out its icon goes and the next one starts, so the player is
        // still immortal.
        Play.Do("wait 251");
        Assert.Equal(2, Icons("Shields").Length);
        Assert.True(stats.Immortal());

        // About 1000 more frames run out both remaining shields and fire ShieldOff.
        Play.Do("wait 1001");
        Assert.False(stats.Immortal());
        Assert.Contains("ShieldOff", stats.shieldAnimator.triggers);
        Assert.Empty(Icons("Shields"));
    }

    [Fact]
    public void AMagnetTurnsTheColliderOnForItsTimeWithARadiusSetByItsLevel()
    {
        Play.Start(() => PlayerPrefs.SetInt("PowerUp_Magnet", 1));
        var stats = PlayerStats.instance;
        var collider = stats.magnetColliderTransform.GetComponent<CircleCollider2D>();
        // Ending and restarting applies the saved magnet level 1, which the test expects to give a
        // radius of 12 with the collider still off.
        UIController.instance.EndGame();
        Play.Do("click Restart", "click Play");
        Assert.Equal(12f, collider.radius);
        Assert.False(stats.magnetColliderTransform.gameObject.activeSelf);

        stats.AddMagnet();
        stats.AddMagnet();
        Assert.Equal(2, Icons("Magnets").Length);
        Assert.True(stats.magnetColliderTransform.gameObject.activeSelf);
        Assert.Contains("MagnetOn", stats.magnetAnimator.triggers);
        // A level-1 magnet lasts about 1150 frames: one icon is left after 1151 frames, and none
        // after another 1150.
        Play.Do("wait 1151");
        Assert.Single(Icons("Magnets"));
        Play.Do("wait 1150");
        Assert.False(stats.Magnetic());
        Assert.False(stats.magnetColliderTransform.gameObject.activeSelf);
        Assert.Contains("MagnetOff", stats.magnetAnimator.triggers);

        // A restart ends the last run's shields and magnets.
        stats.AddShield();
        stats.AddMagnet();
        UIController.instance.EndGame();
        Play.Do("click Restart");
        Assert.False(stats.Immortal() || stats.Magnetic() || stats.magnetColliderTransform.gameObject.activeSelf);
    }
}
