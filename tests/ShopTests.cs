/*
 * Tests of coins, items, power-up upgrades, the in-app store and rewarded ads. Each test seeds
 * coins or purchases in Play.Start's callback, then clicks through the shop and end screens.
 * Host's nextPurchasePays and adResult fields set how the next store purchase and the next ad turn
 * out.
 */
using System.IO;
using GameData;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ShopTests
{
    [Fact]
    public void RunCoinsAreShownSingleAndDoubleAndBankedAtTheEnd()
    {
        Play.Start(() => CoinsData.instance.AddCoins(4));
        Assert.Equal("4", Play.Text("Wallet"));
        Play.Do("click Play");
        // Three run coins show as 3 on the HUD and the end screen and as 6 for the doubled amount.
        // Without DoubleCoins owned, Multiply is false.
        CoinsController.instance.IncreaseCoins(3);
        Play.Do("wait 1");
        Assert.Equal("3", Play.Text("Coins"));
        Assert.Equal("3", CoinsController.instance.endGameT.text);
        Assert.Equal("6", CoinsController.instance.endGameDoubleT.text);
        Assert.False(CoinsController.instance.Multiply());

        // The run's coins are banked when the run ends: 4 + 3 = 7 in the wallet.
        UIController.instance.EndGame();
        Play.Do("click Restart");
        Assert.Equal("7", Play.Text("Wallet"));
    }

    [Fact]
    public void BuyingASkinSpendsItsPriceOnceAndShowsIt()
    {
        Play.Start(() => CoinsData.instance.AddCoins(250));
        Assert.Equal("100", Play.Text("SkinPrice"));
        Assert.False(Play.Shown("Skin1"));
        // The skin costs 100, so 250 leaves 150, and buying it sets the BuySkin mission flag. A
        // second click spends nothing because the skin is owned.
        Play.Do("click BuySkin");
        Assert.Equal(150, Play.Wallet);
        Assert.Equal("150", Play.Text("Wallet"));
        Assert.True(ItemData.instance.CheckPurchase("Skin1"));
        Assert.True(MissionManager.instance.GetBool("BuySkin"));
        Assert.True(Play.Shown("Skin1"));
        Play.Do("click BuySkin");
        Assert.Equal(150, Play.Wallet);
    }

    [Fact]
    public void AnItemNeedsEnoughCoinsUnlessFreeAndShowsWhatIsOwned()
    {
        Play.Start(() => CoinsData.instance.AddCoins(99));
        // 99 is one short of the price of 100, so the purchase fails and shows NoCoins.
        // DoubleCoins is granted without spending coins.
        Play.Do("click BuySkin");
        Assert.Equal(99, Play.Wallet);
        Assert.False(ItemData.instance.CheckPurchase("Skin1"));
        Assert.True(Play.Shown("NoCoins"));

        Host.FindAll<Item>().Find(i => i.name == "DoubleCoins").Buy();
        Assert.True(ItemData.instance.CheckPurchase("DoubleCoins"));
        Assert.Equal(99, Play.Wallet);

        // Ownership seeded before the scene loads makes the skin show.
        Play.Start(() => ItemData.instance.BuyItem("Skin1"));
        Assert.True(Play.Shown("Skin1"));
    }

    [Fact]
    public void UpgradingAPowerUpSpendsTheLevelsPriceUpToTheMaxLevel()
    {
        Play.Start(() => CoinsData.instance.AddCoins(350));
        // Level 1 costs 100 and level 2 costs 200, so 350 pays for two upgrades. The third click,
        // with 50 left, shows NoCoins and the level stays at 2.
        Play.Do("click UpgradeShield");
        Assert.Equal(250, Play.Wallet);
        Assert.Equal("1", Play.Text("ShieldLevel"));
        Assert.Equal("200", Play.Text("ShieldPrice"));
        Play.Do("click UpgradeShield", "click UpgradeShield");
        Assert.Equal(50, Play.Wallet);
        Assert.Equal(2, PowerUpData.instance.GetCurrentLevel("Shield"));
        Assert.True(Play.Shown("NoCoins"));

        Play.Start(() =>
        {
            CoinsData.instance.AddCoins(2000);
            PlayerPrefs.SetInt("PowerUp_Magnet", 4);
        });
        // From level 4, 2000 − 1600 = 400 shows that level 5 costs 1600. At that maximum level the
        // upgrade button is hidden.
        Play.Do("click UpgradeMagnet");
        Assert.Equal(400, Play.Wallet);
        Assert.Equal("5", Play.Text("MagnetLevel"));
        Assert.False(Play.Shown("UpgradeMagnet"));
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyAPaidPurchaseGivesDoubleCoins()
    {
        Play.Start();
        Assert.Equal("$0.99", Play.Text("DoubleCoinsPrice"));
        // By default the store answers unpaid, so DoubleCoins is not granted.
        Play.Do("click BuyDoubleCoins");
        Assert.False(ItemData.instance.CheckPurchase("DoubleCoins"));

        Host.nextPurchasePays = true;
        Play.Do("click BuyDoubleCoins");
        Assert.True(ItemData.instance.CheckPurchase("DoubleCoins"));
        Play.Do("click Play");
        PlayerStats.instance.KillPlayer();
        UIController.instance.EndGame();
        Play.Do("click Restart");
        Assert.True(CoinsController.instance.Multiply());

        // Console output is captured to check that Restore reports it is not supported on this
        // platform.
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        Play.Do("click Restore");
        System.Console.SetOut(console);
        Assert.Contains("Not supported on this platform", output.ToString());
    }

    [Fact]
    public void AFinishedAdBanksTheRunsCoinsAgainThenWaitsOutItsCooldown()
    {
        Play.Start();
        Play.Do("click Play");
        CoinsController.instance.IncreaseCoins(5);
        PlayerStats.instance.KillPlayer();
        UIController.instance.EndGame();
        Play.Do("wait 1");
        Assert.Equal(5, Play.Wallet);
        // A finished ad banks the run's 5 coins again, taking the wallet from 5 to 10. A second
        // click within the cooldown adds nothing.
        Play.Do("click WatchAd");
        Assert.Equal(10, Play.Wallet);
        Play.Do("click WatchAd");
        Assert.Equal(10, Play.Wallet);
    }

    [Fact]
    public void ASkippedOrFailedAdGivesNothingAndMayBeRetried()
    {
        Play.Start();
        Play.Do("click Play");
        CoinsController.instance.IncreaseCoins(5);
        UIController.instance.EndGame();
        Play.Do("wait 1");
        // A skipped ad shows AdFailed and pays nothing. The button still works, so a retry that
        // finishes pays.
        Host.adResult = ShowResult.Skipped;
        Play.Do("click WatchAd");
        Assert.True(Play.Shown("AdFailed"));
        Assert.Equal(5, Play.Wallet);
        Host.adResult = ShowResult.Finished;
        Play.Do("click WatchAd");
        Assert.Equal(10, Play.Wallet);
    }
}
