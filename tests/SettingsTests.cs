/*
 * Tests of sound settings, the stats panel, pause and resume, and popups. Each test starts the
 * game through Play.Start and drives it with Play.Do commands. Source finds a named scene object's
 * AudioSource, and Pooled lists the sound sources under AudioManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    static AudioSource Source(string name) { return Host.Find(name).GetComponent<AudioSource>(); }

    static AudioSource[] Pooled { get { return AudioManager.instance.GetComponentsInChildren<AudioSource>(); } }

    [Fact]
    public void SavedSoundSettingsLoadIntoTheControlsAndSourcesAndChangesApplyAndSave()
    {
        Play.Start(() =>
        {
            // Music volume is saved as a float but the sfx state as the string "False". The test
            // expects both to reach the controls and the sources on load.
            PlayerPrefs.SetFloat("MusicVolume", 0.5f);
            PlayerPrefs.SetString("SfxEnabled", "False");
        });
        Assert.Equal(0.5f, SoundSetting.instance.musicSlider.value);
        Assert.Equal(0.5f, Source("Music").volume);
        Assert.True(Source("Music").isPlaying);
        Assert.True(Play.Shown("SfxOff"));
        Assert.False(Play.Shown("SfxOn"));
        // With sfx off, every pooled source and the Wind source sit at volume 0.
        Assert.All(Pooled.Append(Source("Wind")), s => Assert.Equal(0f, s.volume));

        // Clicking SfxOff turns sfx on, so the button shown names the current state. The new state
        // is saved as the string "True".
        Play.Do("slide MusicVolume 0.25", "click SfxOff");
        Assert.Equal(0.25f, Source("Music").volume);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal("True", PlayerPrefs.GetString("SfxEnabled"));
        Assert.True(Play.Shown("SfxOn"));
        Assert.All(Pooled.Append(Source("Wind")), s => Assert.Equal(1f, s.volume));
        // Clicking MusicOn mutes the music and saves MusicEnabled as the string "False".
        Play.Do("click MusicOn");
        Assert.Equal(0f, Source("Music").volume);
        Assert.Equal("False", PlayerPrefs.GetString("MusicEnabled"));

        // Four pooled sources: each plays a clip, then goes back to the pool when it ends.
        for (int i = 0; i < 4; i++) AudioManager.instance.PlaySingleSound("Coin");
        Assert.Equal(4, Pooled.Count(s => s.isPlaying && s.clip.name == "Coin"));
        Play.Do("wait 12");
        for (int i = 0; i < 4; i++) AudioManager.instance.PlaySingleSound("Click");
        Assert.Equal(4, Pooled.Count(s => s.isPlaying && s.clip.name == "Click"));
    }

    [Fact]
    public void StatsAreSavedAndListedAsWordsAndThePanelRowsAreRebuiltAndCleared()
    {
        Play.Start(() => PlayerPrefs.SetInt("TotalDistance", 12));
        Play.Do("click Stats");
        Assert.Contains("Total Distance : 12", Play.Texts("StatText"));
        // The panel lists ten rows, and closing it clears every row from the panel's first child.
        Assert.Equal(10, Host.Find("StatsList").transform.childCount);
        Play.Do("click CloseStats");
        Assert.Equal(0, Host.Find("Canvas").transform.Cast<Transform>().First(t => t.name == "StatsPanel").GetChild(0).childCount);

        Play.Do("click Play");
        Play.FlyTo(4f);
        // EndGame adds the run's score to the saved TotalDistance, giving 12 + score. Reopening
        // the panel rebuilds ten rows, not twenty.
        UIController.instance.EndGame();
        int score = int.Parse(Play.Text("Score"));
        Assert.Equal(12 + score, PlayerPrefs.GetInt("TotalDistance"));
        Play.Do("click Stats");
        Assert.Equal(10, Host.Find("StatsList").transform.childCount);
        Assert.Contains("Total Distance : " + (12 + score), Play.Texts("StatText"));
        Assert.Contains("High Score : " + PlayerPrefs.GetInt("HighScores"), Play.Texts("StatText"));
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeCountsDownInRealTime()
    {
        Play.Start();
        Play.Do("click Play", "press Fire1 20", "click Pause");
        // Pause sets timeScale to 0, so 50 frames leave the player where it was.
        Assert.Equal(0f, Time.timeScale);
        float x = Play.Player.position.x;
        Play.Do("wait 50");
        Assert.Equal(x, Play.Player.position.x);

        // Resume shows a 3, 2, 1 countdown that steps every 50 frames while timeScale is still 0,
        // then restores timeScale to 1. Pause cannot be clicked meanwhile.
        Play.Do("click Resume");
        Assert.False(Play.Shown("PausePopup"));
        Assert.Equal("3", Play.Text("Timer"));
        Assert.Equal("no active button Pause\n", Commands.Run("click Pause"));
        Play.Do("wait 52");
        Assert.Equal("2", Play.Text("Timer"));
        Play.Do("wait 50");
        Assert.Equal("1", Play.Text("Timer"));
        Play.Do("wait 50");
        Assert.Equal("", Play.Text("Timer"));
        Assert.Equal(1f, Time.timeScale);
        Play.Do("press Fire1 10");
        Assert.True(Play.Player.position.x > x);

        PlayerStats.instance.KillPlayer();
        UIController.instance.EndGame();
        // Restart hides the end panel and returns to the menu with the player back at x 0.
        Play.Do("click Restart");
        Assert.False(Play.Shown("EndPanel"));
        Assert.True(Play.Shown("Play"));
        Assert.Equal(0f, Play.Player.position.x);
    }

    [Fact]
    public void PopupsOpenByNameAndCloseThemselvesOrThroughTheirEvent()
    {
        Play.Start();
        // Popups open by name. AdFailed closes through its own Close button and NoCoins through
        // Ok.
        var popups = Host.FindAll<PopupManager>()[0];
        popups.ShowPopup("AdFailed");
        Assert.True(Play.Shown("AdFailed"));
        Play.Do("click Close");
        Assert.False(Play.Shown("AdFailed"));
        popups.ShowPopup("NoCoins");
        Play.Do("click Ok");
        Assert.False(Play.Shown("NoCoins"));
    }
}
