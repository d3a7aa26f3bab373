/*
 * Checks the helper scripts in the scene: cameras that follow or pan, a ground held on one axis,
 * skin cloning and selection, the jelly bridge and its camera, animation-event helpers, sprites
 * loaded from Resources and the site link. Each test starts with Play.Start and looks objects up
 * by name with Host.Find or by type with Host.FindAll, then steps the run with Play.Do and
 * compares positions, active flags, triggers or sent entries.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void CameraAndTransformHelpersFollowPanLockCloneAndMeasure()
    {
        Play.Start();
        var background = Host.Find("BackgroundCamera").transform;
        var menuCamera = Host.Find("MenuCamera").transform;
        var ground = Host.Find("Ground").transform;
        var skins = Host.Find("Skins").transform;
        // Ground moved to (1, 3); after the steps below it reads (1, 0), so its y is held at 0
        // while its x is kept.
        ground.position = new Vector3(1f, 3f, 0f);
        Play.Do("click Play", "press Fire1 60", "press LeftArrow 10");
        // The background camera follows the player's x with y kept at 0, the menu camera sits at x
        // = -1 after 10 LeftArrow steps, and the skins sit exactly on the player.
        Assert.Equal(Play.Player.position.x, background.position.x, 4);
        Assert.Equal(0f, background.position.y);
        Assert.Equal(-1f, menuCamera.position.x, 4);
        Assert.Equal(new Vector3(1f, 0f, 0f).ToString(), ground.position.ToString());
        Assert.Equal(Play.Player.position.ToString(), skins.position.ToString());

        // Move(1) and then 10 RightArrow steps leave the menu camera at x = 1.
        menuCamera.GetComponent<CameraMover>().Move(1f);
        Play.Do("press RightArrow 10");
        Assert.Equal(1f, menuCamera.position.x, 4);

        // Clicking Skin0 leaves only child 0 of Skins active; SetActiveChild(1) then leaves only
        // child 1 active.
        Play.Do("click Skin0");
        Assert.True(skins.GetChild(0).gameObject.activeSelf);
        Assert.False(skins.GetChild(1).gameObject.activeSelf);
        skins.GetComponent<TransformCloner>().SetActiveChild(1);
        Assert.True(skins.GetChild(1).gameObject.activeSelf);
        Assert.False(skins.GetChild(0).gameObject.activeSelf);
        // The teleporter is expected to send the player 60 units.
        Assert.Equal(60f, Host.FindAll<PlayerTeleporter>()[0].sendDistance);
    }

    [Fact]
    public void TheJellyBridgePinsItsMiddleRowAndTheJellyCameraFollowsItsFirstPoint()
    {
        Play.Start();
        var jelly = Host.FindAll<JellySprite>()[0];
        // Each reference point gets its row as index divided by m_GridColumns, so with 3 columns
        // index 4 is in row 1, plus its body and starting y.
        var rows = jelly.ReferencePoints.Select((p, i) => new { row = i / jelly.m_GridColumns, p.Body2D, y = p.Body2D.transform.position.y }).ToList();
        Play.Do("wait 20");
        // After 20 steps only row 1 bodies are kinematic and only they keep their starting y;
        // every other point has moved under the host's gravity.
        Assert.All(rows, r => Assert.Equal(r.row == 1, r.Body2D.isKinematic));
        Assert.All(rows, r => Assert.Equal(r.row == 1, r.Body2D.transform.position.y == r.y));
        // The jelly camera sits on the first reference point's x and y, at z = -10.
        var camera = Host.Find("JellyCamera").transform.position;
        var first = jelly.ReferencePoints[0].GameObject.transform.position;
        Assert.Equal(new Vector3(first.x, first.y, -10f).ToString(), camera.ToString());
    }

    [Fact]
    public void AnimationEventHelpersSetTriggersReportTheEndAndFireTheirEvents()
    {
        Play.Start();
        var intro = StartGameAnimation.instance;
        var star = Host.FindAll<StarAnimationer>()[0];
        var notifier = Host.FindAll<AnimationNotifier>()[0];
        Assert.NotNull(intro);
        // The three intro events set StarAnimation, Open and Ready on their animators; the reset
        // removes StarAnimation again.
        intro.StartFirstEvent();
        intro.StartSeccondEvent();
        intro.StartThirdEvent();
        Assert.Contains("StarAnimation", intro.bRAnimFirs.triggers);
        Assert.Contains("Open", intro.bRAnimSecc.triggers);
        Assert.Contains("Ready", intro.playerAnim.triggers);
        intro.StartResetAnimation();
        Assert.DoesNotContain("StarAnimation", intro.bRAnimFirs.triggers);

        // Neither helper reports an end until OnAnimationEnd is called on it.
        Assert.False(star.IsAnimationEnded() || notifier.IsAnimationEnded());
        star.OnAnimationEnd();
        notifier.OnAnimationEnd();
        Assert.True(star.IsAnimationEnded() && notifier.IsAnimationEnded());
    }

    [Fact]
    public void SkinsHoldTheSpritesFromResourcesAndTheSiteLinkOpensItsUrl()
    {
        Play.Start();
        // SkinElem holds the sprites loaded from Resources in file name order, Skin0 then Skin1.
        Assert.Equal(new[] { "Skin0", "Skin1" }, Host.FindAll<SkinElem>()[0].sprites.Select(s => s.name));
        // Clicking Site adds exactly one entry to Host.sent, the site's address.
        Play.Do("click Site");
        Assert.Equal("http://cyronia.com/", Host.sent.Single());
    }
}
