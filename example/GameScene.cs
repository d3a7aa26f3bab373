/*
 * Builds the whole game scene in code for the headless host and fills in what the outside services
 * hold. SetOutsideData seeds Host's accounts, the logged-in account and the store's price table.
 * Build creates every object under a root that is deactivated first, so each component gets its
 * fields and listeners before it wakes; activating the root and running one Host.Frame then starts
 * them all together. The private helpers create named objects, RectTransform UI elements, buttons
 * with listeners, pools, power-up shop entries and two-button toggles.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity would load it: every object under an inactive root with its fields set
/// and its events wired, then the root activated once and the first frame run.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// What the services outside the game hold: one Facebook account with two friends, the store's price.
    /// </summary>
    public static void SetOutsideData()
    {
        // Account "1" lists "2" and "3" as friends, and each of them lists only "1" back. The
        // third account sets no score.
        Host.facebookAccounts.Add(new FacebookAccount { id = "1", firstName = "Ann", name = "Ann Lee", score = 120, friends = { "2", "3" } });
        Host.facebookAccounts.Add(new FacebookAccount { id = "2", firstName = "Bob", name = "Bob Ray", score = 300, friends = { "1" } });
        Host.facebookAccounts.Add(new FacebookAccount { id = "3", firstName = "Cid", name = "Cid Moe", friends = { "1" } });
        Host.facebookLogin = "1";
        // The key is the same productId that Build gives the IAP item, which ties this price to
        // that item.
        Host.prices["double_coins"] = "$0.99";
    }

    public static GameObject Build()
    {
        var root = new GameObject("Scene");
        // Deactivating the root before any child exists keeps every child inactive in the
        // hierarchy, so no component wakes while its fields are still unset.
        root.SetActive(false);
        var scene = root.transform;

        // The prefabs parent is created inactive, so these templates never act in the scene. They
        // are only handed to the pools, PlayerStats, StatsController and FacebookHandler below.
        var prefabs = Make("Prefabs", scene, false);
        var deathCollider = Make("DeathCollider", prefabs);
        var shieldIcon = UI<ShieldController>("ShieldIcon", prefabs);
        // The shield and magnet icons each get a child "Slider" transform, assigned to the icon
        // controller's slider field.
        shieldIcon.slider = UI("Slider", shieldIcon.transform);
        var magnetIcon = UI<MagnetController>("MagnetIcon", prefabs);
        magnetIcon.slider = UI("Slider", magnetIcon.transform);
        var saw = Make("Saw", prefabs);
        var missile = Add<MissileController>("Missile", prefabs);
        missile.speed = 5f;
        missile.vision = 10f;
        var pack = Add<CoinPattern>("CoinsPack", prefabs);
        // Four coin positions forming a 2 by 2 square, one unit apart.
        pack.coinsLocalPositions = new[] { new Vector3(0f, 0f), new Vector3(1f, 0f), new Vector3(0f, 1f), new Vector3(1f, 1f) };
        var coin = Make("Coin", prefabs);
        var bonus = Make("Bonus", prefabs);
        var friendRow = UI("FriendRow", prefabs);
        UI<Image>("FriendPicture", friendRow);
        Label("FriendName", friendRow);
        Label("FriendScore", friendRow);
        var statRow = UI("StatRow", prefabs);
        Label("StatText", statRow);

        // Tagging this camera "MainCamera" makes it the one Unity's Camera.main returns. Placing
        // it at x 5 centres the view ahead of the player, who starts at x 0.
        var camera = Add<Camera>("Main Camera", scene);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(5f, 0f, -10f);

        // The Rigidbody2D comes first through Add, and the player's other components go on that
        // same object.
        var player = Add<Rigidbody2D>("Player", scene).gameObject;
        player.transform.position = new Vector3(0f, -3f, 0f);
        var controller = player.AddComponent<PlayerController>();
        var stats = player.AddComponent<PlayerStats>();
        controller.anim = player.AddComponent<Animator>();
        controller.jetPackForce = 0.3f;
        controller.flyingMovementSpeed = 10f;
        controller.groundMovementSpeed = 5f;
        controller.flyingSpeedAccelerationTime = 1f;
        controller.ceilingYPosition = 4f;
        // The floor matches the player's starting y of -3, so the run begins on the floor. The
        // ceiling is 7 units above it, at y 4.
        controller.floorYPosition = -3f;
        controller.cam = camera;
        controller.deathCollider = deathCollider;
        controller.particle = Make("Jet", player.transform).gameObject;
        stats.shieldAnimator = Add<Animator>("Shield", player.transform);
        stats.magnetAnimator = Add<Animator>("Magnet", player.transform);
        stats.magnetColliderTransform = stats.magnetAnimator.transform;
        // The magnet's circle collider, radius 2, sits on the magnet animator's object, which
        // starts inactive.
        stats.magnetAnimator.gameObject.AddComponent<CircleCollider2D>().radius = 2f;
        stats.magnetAnimator.gameObject.SetActive(false);
        stats.shieldPrefab = shieldIcon.transform;
        stats.magnetPrefab = magnetIcon.transform;

        var pools = Add<PoolManager>("Pools", scene).transform;
        // The obstacle pool draws from two prefabs, the saw and the missile. MakePool gives each
        // pool a poolName equal to its object name.
        MakePool("Obstacle", pools, 20, saw, missile.transform);
        MakePool("Coinspack", pools, 20, pack.transform);
        // The coin pool holds 100 instances, against 20 in each of the other pools.
        MakePool("Coin", pools, 100, coin);
        MakePool("Bonus", pools, 20, bonus);

        var locationStart = Make("LocationStart", scene);
        var locationEnd = Make("LocationEnd", scene);
        // The level runs from x 0 to x 60, and the teleporter set up below sends the player from
        // LocationEnd back to LocationStart.
        locationEnd.position = new Vector3(60f, 0f, 0f);
        var blocks = Add<KosherGenerator>("LevelBlocks", scene);
        blocks.locationStart = locationStart;
        blocks.locationEnd = locationEnd;
        blocks.blocksCount = 3;
        blocks.minObstacleDelta = 3f;
        blocks.maxObstacleDelta = 5f;
        blocks.obstacleSpawnRate = 3;
        blocks.coinsSpawnRate = 2;
        blocks.bonusSpawnRate = 1;
        blocks.gameObject.AddComponent<LocationsBlocksCuller>().cullDelta = 0.5f;

        var generator = Add<Generator>("Generator", scene);
        generator.minObstacleDistance = 2;
        generator.maxObstacleDistance = 6;
        generator.obstacleParent = Make("GeneratedObstacles", generator.transform);

        // All manager components share this one object, so their Awake calls run together when the
        // root is activated.
        var managers = Make("Managers", scene).gameObject;
        var missionManager = managers.AddComponent<MissionManager>();
        managers.AddComponent<MissionController>();
        var ui = managers.AddComponent<UIController>();
        var score = managers.AddComponent<ScoreController>();
        var coins = managers.AddComponent<CoinsController>();
        var statsController = managers.AddComponent<StatsController>();
        var levelManager = managers.AddComponent<LevelManager>();
        var pauser = managers.AddComponent<Pauser>();
        managers.AddComponent<RewardedAd>().androidID = "1234567";
        var iap = managers.AddComponent<IAP>();
        var facebook = managers.AddComponent<FacebookHandler>();
        var sound = managers.AddComponent<SoundSetting>();
        var audio = managers.AddComponent<AudioManager>();
        var music = managers.AddComponent<AudioPlayer>();
        music.audioSource = sound.soundtrackMain = Add<AudioSource>("Music", scene);
        // AudioClip.Create takes a length in samples, so at 44100 Hz mono each 2646000-sample
        // track lasts 60 seconds, "Click" 0.1 s and "Coin" 0.2 s.
        music.audioClips = new[] { AudioClip.Create("Track1", 2646000, 1, 44100, false), AudioClip.Create("Track2", 2646000, 1, 44100, false) };
        audio.audioClips = new[] { AudioClip.Create("Click", 4410, 1, 44100, false), AudioClip.Create("Coin", 8820, 1, 44100, false) };
        audio.audioSourcesCount = 4;
        var wind = Add<AudioSource>("Wind", scene);
        wind.tag = "Sfx";
        wind.gameObject.AddComponent<VolumeSetter>();

        var canvas = UI("Canvas", scene);
        score.scoreText = Label("Score", canvas);
        score.highText = Label("HighScore", canvas);
        coins.gamePanelT = Label("Coins", canvas);
        stats.shieldsPanel = UI("Shields", canvas);
        stats.magnetsPanel = UI("Magnets", canvas);

        // Each popup made with Popup starts inactive and is shown by its object name through
        // ShowPopup, for example "PausePopup".
        var popups = UI<PopupManager>("Popups", canvas);
        var pausePopup = Popup("PausePopup", popups.transform);
        Button("Resume", pausePopup.transform, levelManager.FireResumeGame);
        var noCoins = Popup("NoCoins", popups.transform);
        // The Ok button invokes StartEvent. The popup is hidden by its own OnSuccess listener, not
        // directly by the button.
        Button("Ok", noCoins.transform, noCoins.StartEvent);
        noCoins.OnSuccess.AddListener(noCoins.OffGameObject);
        var adFailed = Popup("AdFailed", popups.transform);
        Button("Close", adFailed.transform, adFailed.OffGameObject);

        var menu = UI("MainMenu", canvas);
        // Play starts the game and plays the clip named "Click", the name given to the first sound
        // effect clip above.
        Button("Play", menu, levelManager.FireStartGame, () => audio.PlaySingleSound("Click"));
        for (int i = 0; i < 3; i++)
        {
            // Three mission labels, with slotPosition 0 to 2 matching the three mission slots.
            Label("Mission" + i, menu).gameObject.AddComponent<MissionDescription>().slotPosition = i;
        }
        levelManager.pauseButton = Button("Pause", canvas, levelManager.FirePauseGame);
        levelManager.unPauseTimer = Label("Timer", canvas);

        var endPanel = UI("EndPanel", canvas);
        // The end panel starts hidden. UIController.EndGame activates it through ui.endGamePanel,
        // assigned further down.
        endPanel.gameObject.SetActive(false);
        score.ScoretInEndGamePanelText = Label("EndScore", endPanel);
        coins.endGameT = Label("EndCoins", endPanel);
        coins.endGameDoubleT = Label("EndCoinsX2", endPanel);
        var watchAd = Button("WatchAd", endPanel).gameObject.AddComponent<RewardedAdItem>();
        // UIController.EndGame already calls AddCurrCoins once, so a successful ad calls it a
        // second time for the same run.
        watchAd.OnSuccessEvent.AddListener(coins.AddCurrCoins);
        watchAd.OnFailEvent.AddListener(() => popups.ShowPopup("AdFailed"));
        Button("Restart", endPanel, levelManager.FireShowMainMenu);

        var levelPanel = UI<PlayerLevelController>("LevelPanel", canvas);
        levelPanel.gameObject.SetActive(false);
        levelPanel.slider = UI<Slider>("LevelSlider", levelPanel.transform);
        levelPanel.pointToGoT = Label("PointsToGo", levelPanel.transform);
        levelPanel.currPointT = Label("Points", levelPanel.transform);
        levelPanel.levelT = Label("Level", levelPanel.transform);
        // Three reward elements fill Detki by slot. Each starts inactive, and its Collect button
        // pays the mission's reward, gives the slot a new mission and hides the element again.
        levelPanel.Detki = new MissionElement[3];
        for (int i = 0; i < 3; i++)
        {
            var element = levelPanel.Detki[i] = UI<MissionElement>("Reward" + i, levelPanel.transform);
            element.slotPosition = i;
            Button("Collect" + i, element.transform, element.Collect);
            element.gameObject.SetActive(false);
        }
        // UIController.HideLevelPanel hides this panel and then calls EndGame, which opens the end
        // panel.
        ui.levelPanel = levelPanel.gameObject;
        ui.endGamePanel = endPanel.gameObject;

        var skins = Add<TransformCloner>("Skins", scene);
        skins.target = player.transform;
        Add<SkinElem>("SkinA", skins.transform);
        // SkinA carries a SkinElem and stays active, while SkinB is a bare object that starts
        // inactive. The shop buttons below pick between them by child index 0 or 1.
        Make("SkinB", skins.transform).gameObject.SetActive(false);

        var shop = UI("Shop", canvas);
        var wallet = Label("Wallet", shop);
        Button("Skin0", shop, () => skins.SetActiveChild(0));
        // The Skin1 button object is kept so the item's events below can show or hide it.
        var skin1 = Button("Skin1", shop, () => skins.SetActiveChild(1)).gameObject;
        var skinItem = UI<Item>("SkinItem", shop);
        // Setting name on a component renames its GameObject, so this object is called "Skin1"
        // from here on. The doubleCoins and PowerUp items are renamed the same way.
        skinItem.name = "Skin1";
        skinItem.price = 100;
        skinItem.priceLabee = Label("SkinPrice", skinItem.transform);
        Button("BuySkin", skinItem.transform, skinItem.Buy);
        // The purchase and success events show the Skin1 button. The unpurchase event refreshes
        // the price and hides it again.
        skinItem.PurchaseItemEvent.AddListener(() => skin1.SetActive(true));
        skinItem.UnPurchaseItEvent.AddListener(skinItem.SetPrice);
        skinItem.UnPurchaseItEvent.AddListener(() => skin1.SetActive(false));
        // On a successful buy, listeners fire in the order added: the "BuySkin" mission flag is
        // set, the wallet label is refreshed, and the skin button is shown.
        skinItem.OnSuccessEvent.AddListener(() => missionManager.SetToTrue("BuySkin"));
        skinItem.OnSuccessEvent.AddListener(() => coins.GetSomeCoins(wallet));
        skinItem.OnSuccessEvent.AddListener(() => skin1.SetActive(true));
        skinItem.OnFailEvent.AddListener(() => popups.ShowPopup("NoCoins"));
        PowerUp("Shield", shop, popups, () => coins.GetSomeCoins(wallet));
        PowerUp("Magnet", shop, popups, () => coins.GetSomeCoins(wallet));
        var doubleCoins = UI<Item>("DoubleCoinsItem", shop);
        // "DoubleCoins" is the name that CoinsData.Myltiply checks through ItemData.CheckPurchase.
        doubleCoins.name = "DoubleCoins";
        doubleCoins.type = Item.PriceType.Free;
        var iapItem = UI<IAPItem>("DoubleCoinsIAP", shop);
        iapItem.productId = "double_coins";
        iapItem.productType = ProductType.NonConsumable;
        iapItem.priceLabel = Label("DoubleCoinsPrice", iapItem.transform);
        iapItem.buyButton = Button("BuyDoubleCoins", iapItem.transform);
        // A successful store purchase buys the free DoubleCoins item, so doubling coins depends on
        // the IAP succeeding, not on the coin balance.
        iapItem.OnSuccess.AddListener(doubleCoins.Buy);
        iap.items = new[] { iapItem };
        Button("Restore", shop, iap.RestorePurchases);

        var soundPanel = UI("Sound", canvas);
        sound.musicSlider = UI<Slider>("MusicVolume", soundPanel);
        // The slider's value argument is dropped, because SetMusicVolume and SetSfxVolume take
        // none.
        sound.musicSlider.onValueChanged.AddListener(value => sound.SetMusicVolume());
        sound.sfxSlider = UI<Slider>("SfxVolume", soundPanel);
        sound.sfxSlider.onValueChanged.AddListener(value => sound.SetSfxVolume());
        var musicButtons = Switch("Music", soundPanel, sound.MusicEnabled);
        // Switch returns the pair as [on, off].
        sound.musicEnabledButton = musicButtons[0];
        sound.musicDisabledButton = musicButtons[1];
        var sfxButtons = Switch("Sfx", soundPanel, sound.SfxEnabled);
        sound.sfxEnabledButton = sfxButtons[0];
        sound.sfxDisabledButton = sfxButtons[1];

        var statsPanel = UI("StatsPanel", canvas).gameObject;
        // The stats panel starts hidden. The Stats button opens it and CloseStats hides it again.
        statsPanel.SetActive(false);
        statsPanel.AddComponent<StatsDestroyer>();
        statsController.StatsListTransform = UI("StatsList", statsPanel.transform);
        statsController.Stat = statRow.gameObject;
        Button("Stats", canvas, () => statsPanel.SetActive(true));
        Button("CloseStats", statsPanel.transform, () => statsPanel.SetActive(false));

        var facebookPanel = UI("Facebook", canvas);
        // The login button, the logged-out label and the logged-in group are separate objects, so
        // FacebookHandler can show one state or the other.
        facebook.LoginButton = Button("FbLogin", facebookPanel, facebook.Login).gameObject;
        facebook.NotLoggedUI = Label("FbLoggedOut", facebookPanel).gameObject;
        facebook.LoggedInUI = UI("FbLoggedIn", facebookPanel).gameObject;
        var loggedIn = facebook.LoggedInUI.transform;
        facebook.playerName = Label("FbName", loggedIn);
        facebook.playerScore = Label("FbScore", loggedIn);
        facebook.playerPicture = UI<Image>("FbPicture", loggedIn);
        facebook.FriendsList = UI("FbFriends", loggedIn).gameObject;
        // The friend row template lives under the inactive prefabs parent.
        facebook.Friend = friendRow.gameObject;
        Button("FbLogout", loggedIn, facebook.LogOut);
        Button("Share", loggedIn, facebook.Share);
        Button("Invite", loggedIn, facebook.Invite);

        var site = Button("Site", canvas);
        // The site button's only listener is on a component added to that same button object.
        site.onClick.AddListener(site.gameObject.AddComponent<LinkToCyroNia>().OpenTheCyroNia);

        Add<CameraFollower>("BackgroundCamera", scene).target = player.transform;
        Add<CameraMover>("MenuCamera", scene).speed = 5f;
        Add<HeightLocker>("Ground", scene).locked = true;
        var teleporter = Add<PlayerTeleporter>("Teleporter", scene);
        teleporter.sender = locationEnd;
        teleporter.receiver = locationStart;
        var jelly = Add<JellySprite>("JellyBridge", scene);
        jelly.m_GridColumns = 4;
        jelly.gameObject.AddComponent<JellyBridge>();
        var jellyCamera = Add<Camera>("JellyCamera", scene);
        jellyCamera.transform.position = new Vector3(0f, 0f, -10f);
        // The jelly camera follows the JellySprite through m_FollowSprite. The background camera
        // follows the player transform.
        jellyCamera.gameObject.AddComponent<JellyCameraFollow>().m_FollowSprite = jelly;

        var intro = Add<StartGameAnimation>("Intro", scene);
        var star = Add<Animator>("Star", intro.transform).gameObject.AddComponent<StarAnimationer>();
        var notifier = Add<Animator>("Notifier", intro.transform).gameObject.AddComponent<AnimationNotifier>();
        intro.bRAnimFirs = star.GetComponent<Animator>();
        intro.bRAnimSecc = notifier.GetComponent<Animator>();
        intro.playerAnim = controller.anim;
        // Each intro stage event drives one animator: the star, the notifier's "Open", then the
        // player's "Ready" trigger. resetAnimation clears the star's trigger.
        intro.firstEvent.AddListener(star.StartAnimation);
        intro.seccEvent.AddListener(() => notifier.StartAnimation("Open"));
        intro.thirdEvent.AddListener(() => intro.playerAnim.SetTrigger("Ready"));
        intro.resetAnimation.AddListener(() => intro.bRAnimFirs.ResetTrigger("StarAnimation"));

        // Listeners run in the order added. The player, stats, coins, scores, level blocks and
        // missions are initialised before the wallet label is filled.
        Wire(levelManager.initGameEvent, controller.Init, stats.Init, coins.Init, score.GetScores, blocks.Initialize, missionManager.InitMissions, () => coins.GetSomeCoins(wallet));
        Wire(levelManager.startGameEvent, stats.RevivePlayer, () => menu.gameObject.SetActive(false));
        Wire(levelManager.pauseGameEvent, pauser.Pause, () => popups.ShowPopup("PausePopup"));
        // Resuming hides the pause popup and then starts a one-second unpause timer.
        Wire(levelManager.resumeGameEvent, pausePopup.OffGameObject, () => levelManager.UnPauseTimer(1f));
        // Returning to the menu hides the end panel, re-runs the whole init chain through
        // FireInitGame, and then shows the menu.
        Wire(levelManager.showMainMenuEvent, () => endPanel.gameObject.SetActive(false), levelManager.FireInitGame, () => menu.gameObject.SetActive(true));

        // Activation comes only after all wiring is done. The single frame afterwards runs the
        // first update pass before any command is read.
        root.SetActive(true);
        Host.Frame();
        return root;
    }

    /// <summary>
    /// The parent is set before the active flag. An object made active under an inactive root stays
    /// inactive in the hierarchy until the root turns on.
    /// </summary>
    static Transform Make(string name, Transform parent, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent);
        made.SetActive(active);
        return made.transform;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).gameObject.AddComponent<T>();
    }

    static Transform UI(string name, Transform parent)
    {
        // UI elements get a RectTransform in place of the plain Transform and keep the default
        // active state.
        var made = new GameObject(name, typeof(RectTransform));
        made.transform.SetParent(parent);
        return made.transform;
    }

    static T UI<T>(string name, Transform parent) where T : Component
    {
        return UI(name, parent).gameObject.AddComponent<T>();
    }

    static Text Label(string name, Transform parent)
    {
        return UI<Text>(name, parent);
    }

    /// <summary>
    /// The calls list may be empty, as for WatchAd, Site and BuyDoubleCoins. The button then gets
    /// no listeners here and is wired afterwards, if at all.
    /// </summary>
    static Button Button(string name, Transform parent, params UnityAction[] calls)
    {
        var button = UI<Button>(name, parent);
        Wire(button.onClick, calls);
        return button;
    }

    static void Wire(UnityEvent e, params UnityAction[] calls)
    {
        // Listeners are added in argument order, which is the order the event runs them.
        foreach (var call in calls) e.AddListener(call);
    }

    static PopupOff Popup(string name, Transform parent)
    {
        // Popups start inactive so that none shows until ShowPopup or a listener turns it on.
        var popup = UI<PopupOff>(name, parent);
        popup.gameObject.SetActive(false);
        return popup;
    }

    static void MakePool(string name, Transform parent, int size, params Transform[] prefabs)
    {
        var pool = Add<Pool>(name, parent);
        pool.poolName = name;
        pool.poolSize = size;
        // The pool's prefab array holds every transform passed, so one pool can mix several kinds
        // of object.
        pool.prefabs = prefabs;
    }

    static void PowerUp(string name, Transform shop, PopupManager popups, UnityAction showWallet)
    {
        var item = UI<PowerUpItem>(name + "Upgrade", shop);
        item.name = name;
        // Five upgrade prices, doubling from 100 to 1600, the same count as
        // PowerUpData.maxUpgradeLevel.
        item.price = new[] { 100, 200, 400, 800, 1600 };
        var price = Label(name + "Price", item.transform);
        var level = Label(name + "Level", item.transform);
        var buy = Button("Upgrade" + name, item.transform, item.Buy);
        // A refresh rewrites both the price and level labels. Reaching the maximum level hides the
        // upgrade button and rewrites the level label once more.
        Wire(item.RefreshEvent, () => item.RefreshPrice(price), () => item.RefreshPowerUpLevel(level));
        Wire(item.MaxLevelEvent, () => buy.gameObject.SetActive(false), () => item.RefreshPowerUpLevel(level));
        // On success the upgrade is applied before the max-level check, so the check sees the new
        // level. The wallet label is refreshed last.
        Wire(item.OnSuccessEvent, item.UpgradePowerUp, item.CheckMaxlLevel, showWallet);
        Wire(item.OnFailureEvent, () => popups.ShowPopup("NoCoins"));
    }

    /// <summary>
    /// An on button and an off button for a channel; each sets the channel and swaps itself for its twin.
    /// </summary>
    static GameObject[] Switch(string name, Transform parent, UnityAction<bool> set)
    {
        var on = UI<Button>(name + "On", parent).gameObject;
        var off = UI<Button>(name + "Off", parent).gameObject;
        // Both buttons start active. Clicking MusicOn calls MusicEnabled(false), hides itself and
        // shows MusicOff, and MusicOff does the reverse with true.
        on.GetComponent<Button>().onClick.AddListener(() => { set(false); on.SetActive(false); off.SetActive(true); });
        off.GetComponent<Button>().onClick.AddListener(() => { set(true); off.SetActive(false); on.SetActive(true); });
        return new[] { on, off };
    }
}
