/*
 * Drives the spinner game's loop between playing, game over and shop, using static state shared
 * with SpinnerControl. A run ends in SetGameover, which stores the spin count, shows the game-over
 * panel and may show an interstitial. The player then collects coins through SetGameSimple or,
 * after a rewarded video, CloseGameOverPanel; both pay out and restart spinning. Coins and the
 * multiplier are kept in statics and saved through PlayerPrefsManager, and the multiplier scales
 * both the payout and the spins needed for the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    //Managers
    [Header("Managers")]
    public TextManager TM;
    public PlayerPrefsManager PPM;
    public ShopManager SM;
    public UpgradeManager UM;
    public AdsManager AM;

    //CanvasGroups
    [Header("Canvas Groups")]
    public CanvasGroup GAMEOVER_CG;

    //Multiplier
    [Header("Multiplier Management")]
    public static int multiplier;
    public Image MultiplierImage;			//Shows what fill amount will multiplier upgrade next. 
    private float maxFill;

    //Coins
    [Header("Coins Management")]
    public static int COINS;

    //RateGame
    [Header("Rate Options")]
    public string packageName;

    [Header("Sound Settings")]
    public GameObject SoundGameObject;
    public Image SoundImage;
    public Sprite SoundONSprite;
    public Sprite SoundOFFSprite;
    private bool soundON;

    public enum State
    {
        GAME,
        GAMEOVER,
        SHOP
    }
    public static State GameState;

    public static int addCounts;
    public GameObject doubleBuffText;
    public GameObject doubleBtn,ContinueButton;
    public GameObject moreGame;
    public static int addCoinsCount;
    public int tempSpinCounter;
    void Awake()
    {
        // Statics survive scene reloads, so the counter is cleared each time this object wakes.
        addCounts = 0;
    }

    static int gameOverCount = 0;

    void Start()
    {
        // Relies on ChannelManager and AdsManager having run Awake first, as Unity does for scene
        // objects before any Start.
        moreGame.SetActive(ChannelManager.Instance.IsOppo());

        //Get the current coins amout.
        COINS = PPM.LoadCoinsAmount();
        SetGame();
        //Setup Multiplier values.
        MultiplierImage.fillAmount = 0;
        multiplier = PPM.LoadMultiplierValue();
        SetMaxFill();

        //Set UI   
        TM.HideUpgradeFillAmountText();

        soundON = true;
        AdsManager.Instance.ShowBanner();
    }
    void Update()
    {
        // Image.fillAmount clamps to 0..1, so it reaches exactly 1 once spinCounter is at least
        // maxFill; for example, 60 spins against a maxFill of 50 still gives 1.
        MultiplierImage.fillAmount = SpinnerControl.spinCounter / maxFill;
        if (MultiplierImage.fillAmount == 1)
        {
            TM.ShowUpgradeFillAmountText();
        }
    }



    //max fill after second.
    public void SetMaxFill()
    {
        // Spins needed for the next level double per multiplier step: 0 gives 25, 1 gives 50, 3
        // gives 200.
        maxFill = (int)(25f * Mathf.Pow(2, multiplier));
    }

    //when the maximum Spin Amount & MaxFill is reached.
    public void SetNextMultiplier()
    {
        multiplier += 1;
        PPM.SaveMultiplierValue(multiplier);
        SetMaxFill();
        MultiplierImage.fillAmount = 0;
    }
    //Set up the game.
    public void SetGame()
    {
        GameState = State.GAME;

        DisableCG(GAMEOVER_CG);
        //Save Coins after every Spin reset.
        PPM.SaveCoinsAmount(COINS);
        SpinnerControl.spinCounter = 0;
        SpinnerControl.gameoverSet = false;
        TM.UpdateGameTexts();

        // Spinning is re-enabled after 0.1 s, when CanSpinAfterSomeTime hides the panel again.
        Invoke("CanSpinAfterSomeTime", 0.1f);
    }



    //--------- Ad Control and Ad Button Open

    public void BtnClick2(string str)
    {
        // Looks up the current Android activity and calls its ShowToast method with the text.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowToast", str);
    }



  
    public void SetGameSimple()
    {
        // Payout is spins times 2^multiplier, doubled while a buff charge remains; for example, 30
        // spins at multiplier 2 give 120 coins, or 240 with a buff, and each buffed payout uses
        // one charge.
        if (SpinnerControl.buffCount != 0)
        {
            addCoinsCount = 2 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);
            COINS += 2 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);

            SpinnerControl.buffCount--;
            if (SpinnerControl.buffCount == 0)
                SpinnerControl.isBuff = false;
        }
        else 
        {
            addCoinsCount = tempSpinCounter * (int)Mathf.Pow(2, multiplier);
            COINS += tempSpinCounter * (int)Mathf.Pow(2, multiplier);
        }
        PPM.SaveCoinsAmount(COINS);
        
        SetGame();
    }
   
    public void SetGameDouble()
    {
        Debug.Log ("UNITY_ANDROID");
        // Without ads nothing happens; otherwise the reward handler is set before the video so the
        // result can find it.
        if (RestlessEarningManager.haveAd) {
            AdsManager.Instance.videoCallBack = videoCallBack;
                      
            AdsManager.Instance.ShowVedioAd (SDK.AD_SETTLE_DOUBLE);
        }
    }

    /// <summary>
    /// Receives only successful views, since AdsManager.VedioHandler drops false results.
    /// </summary>
    public void videoCallBack(bool result)

    { if( result)
        CloseGameOverPanel ();

    }

    public void CloseGameOverPanel()
    {
        GameState = State.GAME;
        // Pays twice the plain rate: 30 spins at multiplier 2 give 240 coins, or 480 with a buff.
        if (SpinnerControl.buffCount != 0)
        {
            addCoinsCount = 4 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);
            COINS += 4 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);

            SpinnerControl.buffCount--;
            if (SpinnerControl.buffCount == 0)
                SpinnerControl.isBuff = false;
        }
        else
        {
            addCoinsCount = 2 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);
            COINS += 2 * tempSpinCounter * (int)Mathf.Pow(2, multiplier);
        }
        PPM.SaveCoinsAmount(COINS);

        // Resets the spin state itself, since this path does not go through SetGame.
        SpinnerControl.spinCounter = 0;
        SpinnerControl.gameoverSet = false;
        UM.CheckIfUpgradeAvailable();
        TM.UpdateGameTexts();
        Invoke("CanSpinAfterSomeTime", 0.1f);
    }

    //After the gameover, time to get Spinning untill the gameover panel has closed and disappeared.
    void CanSpinAfterSomeTime()
    {
        DisableCG(GAMEOVER_CG);
        SpinnerControl.canSpin = true;
    }

    /// <summary>
    /// 结束
    /// </summary>
    public void SetGameover()
    {
        GameState = State.GAMEOVER;
        if(!RestlessEarningManager.haveAd)
            TM.HideGameOverBtn();

        // The payout methods read this copy, not spinCounter, which they reset.
        tempSpinCounter = SpinnerControl.spinCounter;
        if (SpinnerControl.isBuff)
        {
            doubleBuffText.SetActive(true);
        }
        else
        {
            doubleBuffText.SetActive(false);
        }
        EnableCG(GAMEOVER_CG);

        //add ad
        if (RestlessEarningManager.haveAd)
        {
            if (PlatformControl.channel == "233" || PlatformControl.channel == "dt360" || PlatformControl.channel == "zte" ||PlatformControl.channel =="jrtt"||PlatformControl.channel=="bilibili")
            {
                //233
                int tempGameOverCount = PlayerPrefs.GetInt("CLEARCOUNT");
                // For these channels the stored CLEARCOUNT alternates 0, 1, 0, so an interstitial
                // shows on every second game over; other channels get one every time, 0.4 s later.
                if (tempGameOverCount >= 1)
                {
                    PlayerPrefs.SetInt("CLEARCOUNT", 0);
                    Invoke("ads", 0.4f);
                }
                else
                {
                    tempGameOverCount++;
                    PlayerPrefs.SetInt("CLEARCOUNT", tempGameOverCount);
                   
                }
            }
            else
            {
                Invoke("ads", 0.4f);
            }
        }

        // A full bar moves to the next multiplier before the game-over texts are updated.
        if (MultiplierImage.fillAmount == 1)
        {
            SetNextMultiplier();
        }

        TM.UpdateGameoverTexts();
        UM.CheckIfUpgradeAvailable();
        TM.HideUpgradeFillAmountText();
        SM.CloseShopPanelMethod();

        // Spinning is turned off 0.5 s after the panel appears.
        Invoke("DisableSpinningAfterSomeTime", 0.5f);
    }


    public void ads()
    {
        AdsManager.Instance.ShowInsertAd(SDK.AD_INTER);
    }
    void DisableSpinningAfterSomeTime()
    {
        SpinnerControl.canSpin = false;
    }

    //Upon opening the shop
    public void SetShop()
    {
        GameState = State.SHOP;

        DisableCG(GAMEOVER_CG);

    }

    //Enable Canvas Group
    public void EnableCG(CanvasGroup cg)
    {
        // Any BoxCollider on the group is grown to 2000 by 2000 while shown and shrunk to zero
        // when hidden, so it only takes hits while visible.
        if (cg.gameObject.GetComponent<BoxCollider>() != null)
        {
            cg.gameObject.GetComponent<BoxCollider>().size = new Vector3(2000, 2000, 1);
        }
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        cg.interactable = true;
    }

    //Disable Canvas Group
    public void DisableCG(CanvasGroup cg)
    {
        if (cg.gameObject.GetComponent<BoxCollider>() != null)
        {
            cg.gameObject.GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
        }
        cg.alpha = 0;
        cg.interactable = false;
        cg.blocksRaycasts = false;
    }

    public void RateGame()
    {
        // The market scheme opens the store page for packageName on Android.
        Application.OpenURL("market://details?id=" + packageName);
    }

    public void ChangeSoundState()
    {
        // soundON starts true in Start whatever SoundGameObject's state is, so the first toggle
        // always turns sound off.
        soundON = !soundON;
        if (soundON)
        {
            SoundImage.sprite = SoundONSprite;
            SoundGameObject.SetActive(true);
        }
        else if (!soundON)
        {
            SoundImage.sprite = SoundOFFSprite;
            SoundGameObject.SetActive(false);
        }

    }
    public void OnClickMoreGame()
    {
        SDK.OppoMoreGame();
    }
    public void OnClickUserPro()
    {
        SDK.showUserProtocol();
    }
}
