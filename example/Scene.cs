// The scene that the engine would load: every MonoBehaviour of src/ on GameObjects with its public
// fields wired, the panels (CanvasGroups, hidden at start), texts, images, blank placeholder sprites,
// the spinner and the buttons with their onClick calls. Positions are screen pixels of a 1080x1920
// screen; every button has a collider tagged "New" so that a press on it is not read as a swipe.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene
{
    public const float Height = 1920f;
    const int SpinnerCount = 6;

    /// <summary>
    /// Objects are placed in screen pixels; the default is the screen centre, (540, 960).
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 540f, float y = 960f)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static Text MakeText(string name, Transform parent, string text = "")
    {
        // A text sits on its parent's position, so it needs no coordinates of its own.
        Text t = Make(name, parent, parent.position.x, parent.position.y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button MakeButton(string name, Transform parent, float x, float y, params UnityAction[] calls)
    {
        GameObject go = Make(name, parent, x, y);
        go.tag = "New";
        // At 160 pixels square, the tabs, 216 apart, leave gaps between them, while the shop's
        // spinner items, 160 apart, touch edge to edge.
        go.AddComponent<BoxCollider>().size = new Vector3(160f, 160f, 1f);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // Listeners run in the order given, so a tab opens its panel before its sound plays.
        foreach (UnityAction call in calls)
            button.onClick.AddListener(call);
        return button;
    }

    static CanvasGroup MakePanel(string name, Transform parent, float x = 540f, float y = 960f)
    {
        CanvasGroup cg = Make(name, parent, x, y).AddComponent<CanvasGroup>();
        // Hidden and inert until shown: invisible, not tappable, and letting presses through to
        // what lies below.
        cg.alpha = 0f;
        cg.interactable = false;
        cg.blocksRaycasts = false;
        return cg;
    }

    public static void Build()
    {
        GameObject camera = Make("Main Camera", null, 540f, 960f);
        // Make leaves z at 0; the camera stands at z -10, off the plane that every other object
        // lies on.
        camera.transform.position = new Vector3(540f, 960f, -10f);
        camera.AddComponent<Camera>();
        AdsManager ads = Make("AdsManager", null).AddComponent<AdsManager>();
        Make("ChannelManager", null).AddComponent<ChannelManager>();
        Make("PlatformControl", null).AddComponent<PlatformControl>();

        // The spinner comes first, so its swipes are set before the game texts are first written.
        GameObject spinner = Make("Spinner", null, 540f, 1100f);
        // Base drag; grease upgrades lower it, level 3 giving 0.4.
        spinner.AddComponent<Rigidbody2D>().angularDrag = 0.5f;
        Image mainSpinnerImage = spinner.AddComponent<Image>();
        // Sprite names follow the shop items, so this is the first spinner's picture.
        mainSpinnerImage.sprite = new Sprite("Spinner0");
        SpinnerControl spinnerControl = spinner.AddComponent<SpinnerControl>();

        GameObject audio = Make("Audio", null);
        SoundController sc = audio.AddComponent<SoundController>();
        sc.FidgetSound = Make("FidgetSound", audio.transform).AddComponent<AudioSource>();
        sc.CollectCoinsSound = Make("CollectCoinsSound", audio.transform).AddComponent<AudioSource>();
        sc.OpenShopPanelSound = Make("OpenShopPanelSound", audio.transform).AddComponent<AudioSource>();
        sc.SwitchTabSound = Make("SwitchTabSound", audio.transform).AddComponent<AudioSource>();
        sc.PurchaseUpgradeSound = Make("PurchaseUpgradeSound", audio.transform).AddComponent<AudioSource>();

        GameObject managers = Make("Managers", null);
        PlayerPrefsManager ppm = managers.AddComponent<PlayerPrefsManager>();
        GameController gc = managers.AddComponent<GameController>();
        UpgradeManager um = managers.AddComponent<UpgradeManager>();
        TextManager tm = managers.AddComponent<TextManager>();

        // The shop starts one screen height (1920) below its open place at 960.
        GameObject shopObject = Make("Shop", null, 540f, -960f);
        shopObject.AddComponent<Image>();
        ShopManager sm = shopObject.AddComponent<ShopManager>();
        CanvasGroup spinnersPanel = MakePanel("SpinnersPanel", shopObject.transform, 540f, -960f);
        SpinnerShopManager ssm = Make("SpinnerShop", spinnersPanel.transform, 540f, -960f).AddComponent<SpinnerShopManager>();
        RestlessEarningManager rem = managers.AddComponent<RestlessEarningManager>();

        // HUD: always shown.
        Transform hud = Make("HUD", null).AddComponent<CanvasGroup>().transform;
        tm.CoinsText = MakeText("Coins", hud);
        tm.SwipesLeftText = MakeText("SwipesLeft", hud);
        tm.BestSpinText = MakeText("BestSpin", hud);
        tm.MultiplierText = MakeText("Multiplier", hud);
        tm.SpinsText = MakeText("Spins", hud);
        tm.UpgradeFillAmountText = MakeText("MultiplierFull", hud, "multiplier bar full").gameObject;
        rem.buffText = MakeText("Buff", hud).gameObject;
        gc.MultiplierImage = Make("MultiplierBar", hud).AddComponent<Image>();
        spinnerControl.EndSpinningButton = MakeButton("EndSpinning", hud, 540f, 500f, spinnerControl.EndSpinning).gameObject;
        rem.freeCoinBtn = MakeButton("FreeCoin", hud, 150f, 1800f, rem.ShowGetCoinPanel).gameObject;
        gc.moreGame = MakeButton("MoreGame", hud, 930f, 1800f, gc.OnClickMoreGame).gameObject;
        // The tab's own Image goes to the spinner shop, which changes its colour to flag a new
        // level.
        ssm.SpinnerButtonImage = MakeButton("SpinnersTab", hud, 108f, 100f, sm.OpenSpinnersPanel, sc.PlaySwitchTabSound).GetComponent<Image>();
        MakeButton("SpeedTab", hud, 324f, 100f, sm.OpenSpeedPanel, sc.PlaySwitchTabSound);
        MakeButton("GreaseTab", hud, 540f, 100f, sm.OpenGreasePanel, sc.PlaySwitchTabSound);
        MakeButton("RestlessTab", hud, 756f, 100f, sm.OpenRestlessPanel, sc.PlaySwitchTabSound);
        MakeButton("SettingsTab", hud, 972f, 100f, sm.OpenSettingsPanel, sc.PlaySwitchTabSound);
        sm.BackToGameImage = MakeButton("BackToGame", hud, 540f, 1650f, sm.CloseShopPanelMethod).GetComponent<Image>();

        // Game over.
        CanvasGroup gameOver = MakePanel("GameOverPanel", null);
        tm.GameOverSpinsText = MakeText("RoundSpins", gameOver.transform);
        tm.GameOverCoinsText = MakeText("RoundCoins", gameOver.transform);
        gc.doubleBuffText = MakeText("DoubleBuff", gameOver.transform, "buff: coins doubled").gameObject;
        // Collect pays and plays the coin sound; Double pays only after a video.
        gc.ContinueButton = MakeButton("Collect", gameOver.transform, 340f, 400f, gc.SetGameSimple, sc.PlayCollectCoinsSound).gameObject;
        gc.doubleBtn = MakeButton("Double", gameOver.transform, 740f, 400f, gc.SetGameDouble).gameObject;
        // The same object as doubleBtn, so both managers toggle one button.
        tm.GameOverVideoButton = gc.doubleBtn;

        // Offline earnings, free coins and the award.
        CanvasGroup offline = MakePanel("OfflinePanel", null);
        tm.OfflineCoinsText = MakeText("OfflineCoins", offline.transform);
        MakeButton("Collect", offline.transform, 340f, 400f, rem.CollectCoins);
        tm.OfflineVideoButton = MakeButton("Double", offline.transform, 740f, 400f, rem.CollectCoinsDouble).gameObject;
        CanvasGroup getCoin = MakePanel("GetCoinPanel", null);
        rem.getCoinsText = MakeText("FreeCoins", getCoin.transform);
        MakeButton("Watch", getCoin.transform, 340f, 400f, rem.CloseGetCoinPanel);
        MakeButton("Close", getCoin.transform, 740f, 400f, rem.CloseGetCoinBtn);
        CanvasGroup award = MakePanel("AwardPanel", null);
        MakeText("Offer", award.transform, "watch a video for 5 double payouts");
        MakeButton("Watch", award.transform, 340f, 300f, rem.CloseAwardDoublePanel);
        MakeButton("Close", award.transform, 740f, 300f, rem.CloseAwardBtn);

        // The shop slides up from below the screen; its panels move with it.
        CanvasGroup speedPanel = MakePanel("SpeedPanel", shopObject.transform, 540f, -960f);
        CanvasGroup greasePanel = MakePanel("GreasePanel", shopObject.transform, 540f, -960f);
        CanvasGroup restlessPanel = MakePanel("RestlessPanel", shopObject.transform, 540f, -960f);
        CanvasGroup settingsPanel = MakePanel("SettingsPanel", shopObject.transform, 540f, -960f);
        um.SpeedLevelText = MakeText("SpeedLevel", speedPanel.transform);
        um.SpeedPriceText = MakeText("SpeedPrice", speedPanel.transform);
        um.SpeedAvailable = MakeText("SpeedAvailable", speedPanel.transform, "can buy").gameObject;
        um.GreaseLevelText = MakeText("GreaseLevel", greasePanel.transform);
        um.GreasePriceText = MakeText("GreasePrice", greasePanel.transform);
        um.GreaseAvailable = MakeText("GreaseAvailable", greasePanel.transform, "can buy").gameObject;
        um.RestlessLevelText = MakeText("RestlessLevel", restlessPanel.transform);
        um.RestlessPriceText = MakeText("RestlessPrice", restlessPanel.transform);
        um.RestlessAvailable = MakeText("RestlessAvailable", restlessPanel.transform, "can buy").gameObject;
        tm.SpinnerLevelText = MakeText("SpinnerLevel", spinnersPanel.transform);
        ssm.LevelFillImage = Make("LevelBar", spinnersPanel.transform).AddComponent<Image>();
        // These y values hold while the shop is closed; opened, everything is 1920 higher, so
        // -1560 shows at 360 and the spinner items at -1360 show at 560.
        gc.SoundImage = MakeButton("Sound", settingsPanel.transform, 340f, -1560f, gc.ChangeSoundState).GetComponent<Image>();
        MakeButton("Rate", settingsPanel.transform, 540f, -1560f, gc.RateGame);
        MakeButton("UserProtocol", settingsPanel.transform, 740f, -1560f, gc.OnClickUserPro);
        sm.email = MakeText("Email", settingsPanel.transform, "contact by email").gameObject;
        sm.ShopBgImage = Make("ShopBackground", shopObject.transform, 540f, -960f).AddComponent<Image>();
        // Position markers are not children of the shop, so they stay put while it slides between
        // them.
        sm.PanelOpenedPos = Make("PanelOpenedPos", null, 540f, 960f);
        sm.PanelClosedPos = Make("PanelClosedPos", null, 540f, -960f);
        // Seconds for the shop's slide; it has settled well within a second.
        sm.smoothTime = 0.1f;

        // Each spinner: its own Button, child 0 its picture, child 1 the lock overlay with a Button.
        for (int i = 0; i < SpinnerCount; i++)
        {
            // x = 140 + 160 i gives 140, 300, ..., 940 for the six items.
            GameObject item = MakeButton("Spinner" + i, ssm.transform, 140f + 160f * i, -1360f).gameObject;
            // Made before the lock, so the picture is child 0 and the lock child 1, as the comment
            // above requires.
            Make("Picture" + i, item.transform, item.transform.position.x, -1360f).AddComponent<Image>().sprite = new Sprite("Spinner" + i);
            MakeButton("Lock" + i, item.transform, item.transform.position.x, -1360f);
        }

        spinnerControl.TM = tm;
        spinnerControl.GC = gc;
        spinnerControl.PPM = ppm;
        spinnerControl.speedCoef = 1f;
        // Three swipes per round.
        spinnerControl.maxSpins = 3;

        gc.TM = tm;
        gc.PPM = ppm;
        gc.SM = sm;
        gc.UM = um;
        gc.AM = ads;
        gc.GAMEOVER_CG = gameOver;
        // Rate opens the store page for this package.
        gc.packageName = "com.example.fidgetspinner";
        gc.SoundGameObject = audio;
        gc.SoundONSprite = new Sprite("SoundOn");
        gc.SoundOFFSprite = new Sprite("SoundOff");

        um.PPM = ppm;
        um.SC = sc;
        um.TM = tm;
        // Speed at level 0 has multiplier 100 and price 100; at level 1 both are 200.
        um.speedStep = 100;
        um.greaseStep = 5;
        um.restlessStep = 2;
        um.speedBasePrice = 100;
        um.greaseBasePrice = 150;
        um.restlessBasePrice = 200;

        sm.GC = gc;
        sm.TM = tm;
        sm.SC = sc;
        sm.UM = um;
        sm.SPINNERS_CG = spinnersPanel;
        sm.SPEED_CG = speedPanel;
        sm.GREASE_CG = greasePanel;
        sm.RESTLESS_CG = restlessPanel;
        sm.SETTINGS_CG = settingsPanel;

        ssm.MainSpinnerImage = mainSpinnerImage;
        ssm.PPM = ppm;
        ssm.SpinnerSelectedSprite = new Sprite("Selected");

        rem.GC = gc;
        rem.PPM = ppm;
        rem.TM = tm;
        rem.UM = um;
        rem.EARNINGPANEL_CG = offline;
        rem.GETCOINPANEL_GC = getCoin;
        rem.AWARDPANEL_GC = award;
        rem.GAMEOVERPANEL_GC = gameOver;
        // Offline earnings stop at 500 coins however long the player was away.
        rem.maxEarnedCoins = 500;
    }
}
