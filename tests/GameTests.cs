/*
 * Runs the game end to end through the Program helpers: most tests reset the scripts' statics,
 * load the scene with Engine.LoadScene, then swipe, tap and wait in game time and check texts,
 * panel alphas, audio state, spinner physics and PlayerPrefs. Launch keeps what PlayerPrefs hold
 * while Fresh clears them first, so a test seeds a save between DeleteAll and Launch to start from
 * chosen levels, coins or times. Output swaps Console.Out to capture what Debug.Log, OpenURL and
 * the plugin print. Statics and PlayerPrefs outlive a test, which is why the tests run one at a
 * time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using com.tomato.plugins;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // A real launch starts the statics afresh; these are the ones a test can leave set.
    static void ResetStatics(string channel)
    {
        // These are set before LoadScene so that Awake and Start already see the reset values.
        SpinnerControl.isBuff = false;
        SpinnerControl.buffCount = 0;
        SpinnerControl.isAward = false;
        SpinnerControl.angularVelocity = 0;
        RestlessEarningManager.offlineEarningPanelActive = false;
        // Video ads count as watched unless a test turns this off to check the unwatched path.
        PluginAPI.videoWatched = true;
        // The channel decides which platform buttons the scene keeps: with "0001004" MoreGame
        // exists and Email does not, with "0001005" it is the other way round.
        PluginAPI.channel = channel;
    }

    // A new launch of the scene, keeping what PlayerPrefs hold.
    static void Launch(string channel = "")
    {
        ResetStatics(channel);
        // A new launch destroys every object, kept singletons included, clears all timers and sets
        // the clock back to 0.
        Engine.LoadScene(Scene.Build);
        // Waiting lets Start, the first Updates and short timers run before the test reads the
        // scene.
        Program.Wait(0.2f);
    }

    static void Fresh(string channel = "")
    {
        // DeleteAll clears only the values in memory; the file changes only on Save or at quit.
        PlayerPrefs.DeleteAll();
        Launch(channel);
    }

    static void Swipes(int count)
    {
        // Each swipe is a 700-pixel drag to the right along y = 1000, which turns the spinner the
        // positive way; the same drag to the left turns it the negative way.
        for (int i = 0; i < count; i++)
            Program.Swipe(200, 1000, 900, 1000);
    }

    // Three swipes, then the spinner runs out and the round ends.
    static int PlayRound()
    {
        Swipes(3);
        // Twenty-five seconds of game time is enough for three swipes to run down and the round to
        // end, so RoundSpins holds the round's final count.
        Program.Wait(25);
        return int.Parse(TextOf("RoundSpins"));
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so Get throws on a hidden or missing object; tests
    /// check absence with Find directly and Assert.Null.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    static string TextOf(string name) { return Get<Text>(name).text; }
    /// <summary>
    /// A panel counts as shown only at alpha exactly 1, so tests wait after a tap before checking a
    /// panel that fades.
    /// </summary>
    static bool Shown(string panel) { return Get<CanvasGroup>(panel).alpha == 1f; }
    static Rigidbody2D Spinner() { return Get<Rigidbody2D>("Spinner"); }

    static string Output(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void StartLoadsTheSaveAsksForTheBannerAndKeepsTheSingletons()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("COINS", 42);
        string output = Output(() => Launch("0001004"));
        Assert.Contains("[plugin] banner shown", output);
        Assert.Equal("42", TextOf("Coins"));
        Assert.Equal("3", TextOf("SwipesLeft"));
        Assert.NotNull(GameObject.Find("MoreGame"));
        Assert.Null(GameObject.Find("Email"));

        AdsManager ads = AdsManager.Instance;
        GameObject pool = GameObject.Find("MainPoolObject");
        // Loading without a new launch keeps DontDestroyOnLoad objects, so a second copy of each
        // singleton must not survive; each type is asserted to have exactly one live instance.
        Engine.LoadScene(Scene.Build, false);
        Assert.Same(ads, AdsManager.Instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<AdsManager>());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ChannelManager>());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlatformControl>());
        Assert.Same(pool, GameObject.Find("MainPoolObject"));

        Launch("0001005");
        Assert.Null(GameObject.Find("MoreGame"));
        Assert.NotNull(GameObject.Find("Email"));
    }

    [Fact]
    public void SwipeSpinsTheSpinnerAndCountsItsTurns()
    {
        Fresh();
        Program.Swipe(200, 1000, 900, 1000);
        Assert.True(Spinner().angularVelocity > 0);
        Assert.Equal("2", TextOf("SwipesLeft"));
        Program.Wait(5);
        Assert.True(SpinnerControl.spinCounter > 5);
        Assert.Equal(SpinnerControl.spinCounter.ToString(), TextOf("Spins"));
        Assert.Equal(SpinnerControl.spinCounter, PlayerPrefs.GetInt("BESTSPINAMOUNT"));
    }

    [Fact]
    public void NoSpinFromAPressOnAButtonOrWhileTheShopIsOpen()
    {
        Fresh();
        // The press starts at a point the test expects to fall on a button, so the swipe adds no
        // torque and the swipe count is unchanged.
        Program.Swipe(324, 100, 900, 1000);
        Assert.Equal(0f, Spinner().angularVelocity);
        Program.Swipe(900, 1000, 200, 1000);
        Assert.True(Spinner().angularVelocity < 0);
        // With the settings tab open the swipe does not count, so SwipesLeft stays at 2 from the
        // earlier leftward swipe.
        Program.Tap("SettingsTab");
        Program.Swipe(200, 1000, 900, 1000);
        Assert.Equal("2", TextOf("SwipesLeft"));
    }

    [Fact]
    public void SpinForceAndDragFollowTheUpgrades()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SPEEDLEVEL", 5);
        PlayerPrefs.SetInt("GREASELEVEL", 3);
        Launch();
        Program.Swipe(200, 1000, 900, 1000);
        // 700 pixels x (1 + 600 / 6000) x 4; drag 0.5 lowered by 20 %.
        Assert.Equal(3080f, Spinner().angularVelocity, 1);
        // At grease level 3 the drag is 0.5 × 0.8 = 0.4; level 30 is expected to give 0.08.
        Assert.Equal(0.4f, Spinner().angularDrag, 4);

        PlayerPrefs.SetInt("GREASELEVEL", 30);
        Launch();
        Program.Swipe(200, 1000, 900, 1000);
        Assert.Equal(0.08f, Spinner().angularDrag, 4);
    }

    [Fact]
    public void EndSpinningBrakesTheSpinnerOnceTheSwipesAreUsedUp()
    {
        Fresh();
        Assert.Null(GameObject.Find("EndSpinning"));
        Swipes(3);
        Program.Wait(0.1f);
        // Tap's result is asserted, so the test fails if EndSpinning cannot be tapped once the
        // swipes are used up.
        Assert.True(Program.Tap("EndSpinning"));
        Program.Wait(1);
        Assert.Equal(0f, Spinner().angularVelocity);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void TheStartPrintsTheSpinsAndTheGameOverPanelAtRoundEnd()
    {
        PlayerPrefs.DeleteAll();
        ResetStatics("");
        // Main reads these commands from standard input; once they run out the game must have
        // quit, which hasQuit confirms.
        Console.SetIn(new StringReader("swipe 200 1000 900 1000\nswipe 200 1000 900 1000\nswipe 200 1000 900 1000\nwait 25\n"));
        string output = Output(Program.Main);
        Match round = Regex.Match(output, @"GameOverPanel: RoundSpins (\d+) \| RoundCoins (\d+)");
        Assert.True(round.Success, output);
        // The round filled the multiplier bar, so it is paid at the raised multiplier.
        Assert.True(int.Parse(round.Groups[1].Value) >= 25);
        Assert.Equal(2 * int.Parse(round.Groups[1].Value), int.Parse(round.Groups[2].Value));
        Assert.Contains("interstitial ad at 3", output);
        Assert.Contains("AwardPanel:", output);
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void CollectPaysTheRoundAndStartsANewOne()
    {
        Fresh();
        int spins = PlayRound();
        Assert.Equal(1, GameController.multiplier);
        Program.Tap("Collect");
        // The payout is spins × (1 << multiplier) and the multiplier is 1, so a 30-spin round pays
        // 60.
        Assert.Equal(spins * 2, GameController.COINS);
        Assert.Equal(spins * 2, PlayerPrefs.GetInt("COINS"));
        Assert.True(Get<AudioSource>("CollectCoinsSound").isPlaying);
        Program.Wait(0.2f);
        Assert.False(Shown("GameOverPanel"));
        Assert.Equal("3", TextOf("SwipesLeft"));
        Assert.Equal((spins * 2).ToString(), TextOf("Coins"));
    }

    [Fact]
    public void DoublePaysTwiceOnlyForAWatchedVideo()
    {
        Fresh();
        int spins = PlayRound();
        PluginAPI.videoWatched = false;
        Program.Tap("Double");
        Program.Wait(0.2f);
        // An unwatched video pays nothing and leaves the game over panel open for another try.
        Assert.Equal(0, GameController.COINS);
        Assert.True(Shown("GameOverPanel"));

        PluginAPI.videoWatched = true;
        Program.Tap("Double");
        Program.Wait(0.2f);
        // The second, watched Double pays the doubled round payout once more: spins × 2 × 2.
        Assert.Equal(spins * 2 * 2, GameController.COINS);
        Assert.False(Shown("GameOverPanel"));
    }

    [Fact]
    public void AFullMultiplierBarRaisesTheMultiplierAtRoundEndOnly()
    {
        Fresh();
        Swipes(3);
        Program.Wait(8);
        // Eight seconds of spinning fill the multiplier bar, yet twenty more seconds still leave
        // the multiplier and its saved value at 1.
        Assert.NotNull(GameObject.Find("MultiplierFull"));
        Program.Wait(20);
        Assert.Equal(1, GameController.multiplier);
        Assert.Equal(1, PlayerPrefs.GetInt("MULTIPLIER"));

        Program.Tap("Collect");
        Program.Wait(0.2f);
        Swipes(3);
        Program.Wait(0.1f);
        Program.Tap("EndSpinning");
        Program.Wait(2);
        // Braking with EndSpinning keeps the next round under 50 spins, and the multiplier is
        // expected to stay at 1 after it.
        Assert.True(int.Parse(TextOf("RoundSpins")) < 50);
        Assert.Equal(1, GameController.multiplier);
    }

    [Fact]
    public void ATabOpensItsPanelAndBackToGameClosesTheShop()
    {
        Fresh();
        Program.Tap("GreaseTab");
        Assert.True(Get<AudioSource>("SwitchTabSound").isPlaying);
        Assert.True(Get<AudioSource>("OpenShopPanelSound").isPlaying);
        Program.Wait(1);
        // The shop slides to y = 960 to open and to -960 to close; children move with it because
        // positions are world positions.
        Assert.Equal(960f, GameObject.Find("Shop").transform.position.y);
        Assert.True(Shown("GreasePanel"));
        Assert.False(Shown("SpeedPanel"));
        Assert.True(Get<Image>("ShopBackground").color == new Color32(120, 180, 83, 255));
        // While the shop is open the spinner cannot be spun, and closing it allows spinning again.
        Assert.False(SpinnerControl.canSpin);

        Program.Tap("BackToGame");
        Program.Wait(1);
        Assert.Equal(-960f, GameObject.Find("Shop").transform.position.y);
        Assert.True(SpinnerControl.canSpin);
    }

    [Fact]
    public void TappingTheSelectedTabAgainBuysTheUpgradeWhenTheCoinsCoverIt()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("COINS", 250);
        Launch();
        Assert.NotNull(GameObject.Find("SpeedAvailable"));
        // The first tap only selects the tab; a second tap on the selected tab buys, taking the
        // price of 100 from 250 coins.
        Program.Tap("SpeedTab");
        Assert.Equal(250, GameController.COINS);
        Program.Tap("SpeedTab");
        Assert.Equal(150, GameController.COINS);
        Assert.Equal(150, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(1, PlayerPrefs.GetInt("SPEEDLEVEL"));
        Assert.Equal(200, UpgradeManager.speedMultiplier);
        Assert.Equal("200", TextOf("SpeedPrice"));
        Assert.Equal("150", TextOf("Coins"));
        Assert.Null(GameObject.Find("SpeedAvailable"));
        Assert.True(Get<AudioSource>("PurchaseUpgradeSound").isPlaying);

        // The next price is 200 and only 150 coins are left, so this tap buys nothing.
        Program.Tap("SpeedTab");
        Assert.Equal(150, GameController.COINS);
        Assert.Equal(1, PlayerPrefs.GetInt("SPEEDLEVEL"));

        // The level and the raised price must survive a new launch, so they are read back from
        // PlayerPrefs.
        Launch();
        Assert.Equal("1", TextOf("SpeedLevel"));
        Assert.Equal(200, UpgradeManager.speedUpgradePrice);
    }

    [Fact]
    public void AFullLevelBarLetsTheNextSpinnerBeUnlockedInOrder()
    {
        PlayerPrefs.DeleteAll();
        // A bar at 0.999 is full after one swipe, which raises the spinner level to 2.
        PlayerPrefs.SetFloat("SPINNERFILLAMOUNT", 0.999f);
        Launch();
        Program.Swipe(200, 1000, 900, 1000);
        Program.Wait(1);
        Assert.Equal(2, SpinnerShopManager.spinnerLevel);
        Assert.True(Get<Image>("SpinnersTab").color != Color.white);

        Program.Tap("SpinnersTab");
        Program.Wait(1);
        // Lock2 must stay while Lock1 is still locked; a destroyed Button compares equal to null,
        // which is how the unlock is checked.
        Program.Tap("Lock2");
        Assert.NotNull(Get<Button>("Lock2"));
        Program.Tap("Lock1");
        Assert.Null(Get<Button>("Lock1"));
        Assert.Equal("Spinner1", Get<Image>("Spinner").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("SPINNERUNLOCKED1"));
        Program.Tap("Spinner0");
        Assert.Equal("Spinner0", Get<Image>("Spinner").sprite.name);

        // The unlock saves the emptied level bar at once.
        Launch();
        Assert.Null(Get<Button>("Lock1"));
        Assert.NotNull(Get<Button>("Lock2"));
        Assert.Equal(2, SpinnerShopManager.spinnerLevel);
    }

    static void AwayFor(double minutes)
    {
        PlayerPrefs.DeleteAll();
        // The exit time is saved as DateTime.ToBinary text, set the given number of minutes in the
        // past.
        PlayerPrefs.SetString("EXITDATETIME", DateTime.Now.AddMinutes(-minutes).ToBinary().ToString());
        Launch();
    }

    [Fact]
    public void OfflineEarningsArePaidOnceOrTwiceAfterAVideoUpToTheCap()
    {
        AwayFor(100);
        Program.Swipe(200, 1000, 900, 1000);
        // While the offline earnings panel is coming up, a swipe gives no spin.
        Assert.Equal(0f, Spinner().angularVelocity);
        Program.Wait(1);
        Assert.True(Shown("OfflinePanel"));
        // A hundred minutes away pays 200 coins, while a thousand minutes is capped at 500,
        // doubled to 1000 by the watched video; half a minute shows no panel.
        Assert.Equal("200", TextOf("OfflineCoins"));
        Program.Tap("OfflinePanel/Collect");
        Assert.Equal(200, GameController.COINS);
        Assert.False(Shown("OfflinePanel"));
        DateTime saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("EXITDATETIME", "0")));
        // Collecting saves a fresh exit time, so the next launch does not pay the same absence
        // again.
        Assert.True(DateTime.Now - saved < TimeSpan.FromMinutes(1));

        AwayFor(1000);
        Program.Wait(1);
        Assert.Equal("500", TextOf("OfflineCoins"));
        Program.Tap("OfflinePanel/Double");
        Program.Wait(0.2f);
        Assert.Equal(1000, GameController.COINS);

        AwayFor(0.5);
        Program.Wait(1);
        Assert.False(Shown("OfflinePanel"));
    }

    [Fact]
    public void FreeCoinsOfferAFifthOfThePricesFiveTimes()
    {
        Fresh();
        Program.Tap("FreeCoin");
        // A fresh save offers 90 free coins; after five offers the count shows "0".
        Assert.Equal("90", TextOf("FreeCoins"));
        Program.Tap("GetCoinPanel/Watch");
        Program.Wait(0.2f);
        Assert.Equal(90, GameController.COINS);
        Assert.False(Shown("GetCoinPanel"));
        for (int i = 0; i < 4; i++)
        {
            Program.Tap("FreeCoin");
            Program.Tap("GetCoinPanel/Close");
        }
        Program.Tap("FreeCoin");
        Assert.Equal("0", TextOf("FreeCoins"));

        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SPEEDLEVEL", 49);
        PlayerPrefs.SetInt("GREASELEVEL", 29);
        PlayerPrefs.SetInt("RESTLESSLEVEL", 14);
        Launch();
        Program.Tap("FreeCoin");
        // With high upgrade levels the free coins grow and the text is shortened to thousands with
        // a "k".
        Assert.Equal("2.5k", TextOf("FreeCoins"));
    }

    [Fact]
    public void AWatchedAwardVideoGivesFiveDoublePayouts()
    {
        Fresh();
        int spins = PlayRound();
        Assert.True(Shown("AwardPanel"));
        Program.Tap("AwardPanel/Watch");
        Program.Wait(0.2f);
        Assert.False(Shown("AwardPanel"));
        // The watched award sets the buff text that reports five double payouts left.
        Assert.Equal("双倍金币剩余5次", TextOf("Buff"));

        Program.Tap("Collect");
        // A buffed collect pays twice the normal payout, spins × 2 × 2, and uses one of the five
        // buffs.
        Assert.Equal(spins * 2 * 2, GameController.COINS);
        Assert.Equal(4, SpinnerControl.buffCount);
        Program.Wait(0.2f);
        spins = PlayRound();
        // A buffed round shows spins × (1 << multiplier) × 2, and the award panel is not offered
        // again while the buff lasts.
        Assert.Equal((spins * (1 << GameController.multiplier) * 2).ToString(), TextOf("RoundCoins"));
        Assert.False(Shown("AwardPanel"));
        Assert.NotNull(GameObject.Find("DoubleBuff"));
    }

    [Fact]
    public void TheSpinSoundFollowsTheSpinnerAndTheToggleMutesIt()
    {
        Fresh();
        AudioSource fidget = Get<AudioSource>("FidgetSound");
        Program.Swipe(200, 1000, 900, 1000);
        Program.Wait(0.1f);
        Assert.True(fidget.isPlaying);
        // The fidget sound's pitch is the spinner's angular velocity divided by 500.
        Assert.Equal(SpinnerControl.angularVelocity / 500f, fidget.pitch);
        Program.Wait(20);
        Assert.False(fidget.isPlaying);

        Program.Tap("SettingsTab");
        Program.Wait(1);
        Program.Tap("Sound");
        Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
        // Muting is expected to deactivate the Audio object, so Find no longer returns it.
        Assert.Null(GameObject.Find("Audio"));
        Program.Tap("Sound");
        Assert.Equal("SoundOn", Get<Image>("Sound").sprite.name);
        Assert.NotNull(GameObject.Find("Audio"));
    }

    [Fact]
    public void TheBackKeyEndsTheGameAndSavesTheExitTime()
    {
        Fresh();
        string output = Output(Program.Back);
        Assert.Contains("[plugin] exit game", output);
        Assert.True(Engine.hasQuit);
        // Quitting writes an exit time, so the saved value no longer equals the "0" default.
        Assert.NotEqual("0", PlayerPrefs.GetString("EXITDATETIME", "0"));
    }

    [Fact]
    public void PlatformButtonsReachThePluginAndTheStorePage()
    {
        Fresh("0001004");
        Program.Tap("SettingsTab");
        Program.Wait(1);
        string output = Output(() =>
        {
            Program.Tap("MoreGame");
            Program.Tap("UserProtocol");
            Program.Tap("Rate");
        });
        Assert.Contains("[plugin] more games page shown", output);
        Assert.Contains("[plugin] user protocol shown", output);
        Assert.Contains("OpenURL: market://details?id=com.example.fidgetspinner", output);
    }

    [Fact]
    public void AdAndPlatformCallsReachThePluginAndAnswerOnALaterUpdate()
    {
        Fresh();
        bool? fullScreen = null, native = null, login = null;
        bool videoReached = false;
        AdsManager.Instance.videoCallBack = r => videoReached = true;
        string output = Output(() =>
        {
            AdsManager.Instance.ShowFullScreenAd(5, r => fullScreen = r);
            SDK.playNative(6, 0, 0, 300, 100, r => native = r);
            SDK.Login(r => login = r);
            Assert.Null(fullScreen);
            PluginAPI.videoWatched = false;
            // With videoWatched off the video ad is skipped, so the video callback must not fire.
            AdsManager.Instance.ShowVedioAd(SDK.AD_FREE_COIN);
            // The other calls answer only on a later Update, so one frame runs before the nullable
            // results are checked.
            Engine.Frame();
            AdsManager.Instance.ShowInsertAd(SDK.AD_INTER);
            AdsManager.Instance.HideBanner();
            SDK.hideNative();
            SDK.sendEvent("level", "2");
            UnityEngine.Object.FindObjectOfType<GameController>().BtnClick2("hello");
            UnityEngine.Object.FindObjectOfType<RestlessEarningManager>().BtnClick("again");
        });
        Assert.True(fullScreen);
        Assert.True(native);
        Assert.True(login);
        Assert.False(videoReached);
        Assert.True(SDK.checkCanPlayVideoAtPos(SDK.AD_BUFF));
        Assert.NotEmpty(SDK.getUid());
        foreach (string shown in new[] { "video ad at -1: skipped", "interstitial ad at 3", "banner hidden", "native ad hidden", "event level = 2", "[toast] hello", "[toast] again" })
            Assert.Contains(shown, output);

        // A device's plugin answers on its own thread while Update drains the queue.
        int delivered = 0;
        AdPlayCallback answer = new AdPlayCallback(r => delivered++);
        // The answers come from another thread while frames run; running one more frame after the
        // thread ends drains the last queued answers, so all 100000 must be delivered.
        Thread plugin = new Thread(() => { for (int i = 0; i < 100000; i++) answer.Invoke("OnResult", new object[] { true }); });
        plugin.Start();
        while (plugin.IsAlive)
            Engine.Frame();
        Engine.Frame();
        Assert.Equal(100000, delivered);
    }

    [Fact]
    public void ChannelChecksMatchThePluginsCodeExactly()
    {
        Fresh("0001051");
        Assert.True(ChannelManager.Instance.IsHuaWeiHaiWai());
        Assert.True(ChannelManager.Instance.IsSupportLogin());
        // A trailing space makes the channel fail IsOppo, so channel codes are compared exactly.
        Fresh("0001004 ");
        Assert.False(ChannelManager.Instance.IsOppo());
        Fresh("0001004");
        Assert.True(ChannelManager.Instance.IsOppo());
        Assert.False(ChannelManager.Instance.IsSupportLogin());
    }

    [Fact]
    public void AdSettingsTextListsTheTimingsAndTheTipPanelFlag()
    {
        string text = new AdHttpData { interAdOffTime = 7, isHaveTipPanel = true }.ToString();
        // ToString writes one "name : value" line per field, each ending in "\n"; fields left
        // unset show 1.
        Assert.Equal("interAdOffTime : 7\ninterFirstTime : 1\nfullScreenLateTime : 1\nisHaveTipPanel : True\n", text);
    }
}
