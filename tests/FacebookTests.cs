/*
 * Drives the Facebook panel through Play and checks the fake accounts Host holds: a login shows
 * the player's name, a 100-wide picture and friends ranked by score, and the higher of the saved
 * local best and the account's posted score ends up in both places. Play.Start's callback seeds
 * the saved best under the HighScores key, and setting Host.facebookLogin to null makes the next
 * login fail.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class FacebookTests
{
    [Fact]
    public void LoginShowsTheNamePictureAndFriendsRankedByScoreAndPostsTheBetterLocalBest()
    {
        // Account 0 has 120 posted (see the next test); the local 500 is higher, so login posts
        // 500 and Ann tops the list above 300 and 0.
        Play.Start(() => PlayerPrefs.SetInt("HighScores", 500));
        Assert.True(Play.Shown("FbLoggedOut"));
        Play.Do("click FbLogin");
        Assert.False(Play.Shown("FbLoggedOut"));
        Assert.Equal("Hello Ann", Play.Text("FbName"));
        Assert.Equal(100, FacebookHandler.instance.playerPicture.sprite.texture.width);
        Assert.Equal(500, Host.facebookAccounts[0].score);
        Assert.Equal(new[] { "Ann", "Bob Ray", "Cid Moe" }, Play.Texts("FriendName"));
        Assert.Equal(new[] { "500", "300", "0" }, Play.Texts("FriendScore"));

        // Share and Invite each add one entry to Host.sent, so two are expected.
        Play.Do("click Share", "click Invite");
        Assert.Equal(2, Host.sent.Count);
        Play.Do("click FbLogout");
        Assert.True(Play.Shown("FbLoggedOut"));
        Assert.True(Play.Shown("FbLogin"));
    }

    [Fact]
    public void ABetterPostedScoreIsSavedLocallyAndARefusedLoginStaysLoggedOut()
    {
        // Here the local 50 is below the posted 120, so the posted 120 comes back into PlayerPrefs
        // and the account keeps it.
        Play.Start(() => PlayerPrefs.SetInt("HighScores", 50));
        Play.Do("click FbLogin");
        Assert.Equal(120, PlayerPrefs.GetInt("HighScores"));
        Assert.Equal(120, Host.facebookAccounts[0].score);

        // Cleared after the fresh Start, so this login click is refused and the logged-out panel
        // and login button stay.
        Play.Start();
        Host.facebookLogin = null;
        Play.Do("click FbLogin");
        Assert.True(Play.Shown("FbLoggedOut"));
        Assert.True(Play.Shown("FbLogin"));
        Assert.False(FB.IsLoggedIn);
    }
}
