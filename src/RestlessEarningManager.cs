/*
 * Pays coins for time spent away from the game and runs the rewarded-ad offers around it. On start
 * it compares now with a saved exit timestamp and opens the offline panel when at least a minute
 * has passed. It then keeps that timestamp fresh every minute and on quit. Ad requests hand a
 * callback to AdsManager, and on success the callback calls ClosePanel with a key string that
 * picks the payout. Static flags are shared with SpinnerControl, which stops spin input while the
 * offline panel or an award is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class RestlessEarningManager : MonoBehaviour {

	[Header("Managers")]
	public GameController GC;
	public PlayerPrefsManager PPM;
	public TextManager TM;
	public UpgradeManager UM;

	[Header("Canvas Group")]
	public CanvasGroup EARNINGPANEL_CG;
    public CanvasGroup GETCOINPANEL_GC;
    public CanvasGroup AWARDPANEL_GC;
    public CanvasGroup GAMEOVERPANEL_GC;

	[Header("Settings")]
	public int maxEarnedCoins;

	DateTime exitDateTime;
	DateTime backDateTime;

	int minutsElapsed;
	int coinsEarned;

	/// <summary>
	/// Read by SpinnerControl to block spin input. It is raised as soon as the offline panel is
	/// scheduled and cleared 0.1 seconds after the coins are collected.
	/// </summary>
	public static bool offlineEarningPanelActive;
    /// <summary>
    /// When false, every ad-driven method here returns early and SpinnerControl never raises the
    /// award flag.
    /// </summary>
    public static bool haveAd = true;
    public  GameObject buffText;
    public GameObject freeCoinBtn;
    public static bool isCsj = false;
    public Text getCoinsText;
    /// <summary>
    /// Counts get-coin offers; from the sixth offer on, the offered amount is zero.
    /// </summary>
    public int noExcitiingAwardCount = 0;
    /// <summary>
    /// Guards CloseGetCoinPanel so a second ad request is not started while one is pending; it is
    /// reset when the get-coin panel closes.
    /// </summary>
    public bool isGetCoinShow = false;

    public static int coinsCount = 0;
    public int excitiing = 0;
    public static string iosAdType = null;

    void Start () {
		
		backDateTime = DateTime.Now;
		
		// Exit times are saved as the string of DateTime.ToBinary. A value of 0 skips the offline
		// check entirely, including the per-minute save scheduled below.
		long savedExitTime = Convert.ToInt64(PPM.LoadExitTime());
		
		if (savedExitTime != 0) {

			exitDateTime = DateTime.FromBinary(savedExitTime);
		
			TimeSpan timeGone = backDateTime.Subtract(exitDateTime);
			
			// Truncated to whole minutes: 90.7 minutes away gives 90, and anything under one
			// minute gives 0 and no panel.
			minutsElapsed = (int) timeGone.TotalMinutes;
			
			if (minutsElapsed > 0) {
				
				// The panel opens after one second, but the flag is raised at once so spinning
				// stays blocked in the meantime.
				Invoke("ShowOfflinePanel", 1f);
				offlineEarningPanelActive = true;
			
            } else{
				
				offlineEarningPanelActive = false;
				GC.DisableCG(EARNINGPANEL_CG);
			}

			// Refreshes the saved exit time every 60 seconds, so offline time can still be
			// measured if the app ends without OnApplicationQuit.
			InvokeRepeating ("SaveTimeEachMinut", 1f, 60f);
		}
	}

	void ShowOfflinePanel(){
		
		GC.EnableCG(EARNINGPANEL_CG);

        if (!haveAd)
        {
            TM.HideOffLineBtn();
        }
        // Minutes times the restless multiplier, capped at maxEarnedCoins: 90 minutes at
        // multiplier 3 gives 270, which becomes 200 if the cap is 200.
        coinsEarned = (UpgradeManager.restlessMultiplier * minutsElapsed) < maxEarnedCoins ? (UpgradeManager.restlessMultiplier * minutsElapsed) : maxEarnedCoins;
		TM.UpdateOfflinePanelTexts(coinsEarned);
	}

    public void ShowGetCoinPanel()
    {
        Debug.Log("UNITY_ANDROID");
        if (!haveAd)
        {
            return;
        }

        // The first five offers pay Average(); later offers pay 0.
        if(noExcitiingAwardCount < 5)
        {
            coinsCount = Average();
        }
        else
        {
            coinsCount = 0;
        }
       

        noExcitiingAwardCount++;
      

        // Large amounts are shortened with one optional decimal: 2500 shows as 2.5k, 12345 as
        // 12.3k and 1000 as 1k.
        if (coinsCount >= 1000)
        {
            getCoinsText.text = (coinsCount / 1000f).ToString("###.#") +"k";
        }
        else
        {
            getCoinsText.text = string.Empty + coinsCount;
        }

        GC.EnableCG(GETCOINPANEL_GC);
    }

    /// <summary>
    /// Sum of the three upgrade prices minus the cheapest one, which leaves the two dearest: prices
    /// 100, 200 and 300 give 500.
    /// </summary>
    public int TwoSum()
    {
        var lowestPrice =  Mathf.Min(new int[] { UpgradeManager.speedUpgradePrice, UpgradeManager.greaseUpgradePrice, UpgradeManager.restlessUpgradePrice });
        return (UpgradeManager.speedUpgradePrice + UpgradeManager.greaseUpgradePrice + UpgradeManager.restlessUpgradePrice) - lowestPrice;
    }
    /// <summary>
    /// Integer fifth of the three upgrade prices combined: 100, 200 and 300 give 120, and any
    /// remainder is dropped.
    /// </summary>
    public int Average()
    {
        return (UpgradeManager.speedUpgradePrice + UpgradeManager.greaseUpgradePrice + UpgradeManager.restlessUpgradePrice) / 5;
    }

    public void CloseGetCoinPanel()
    {
        if (!isGetCoinShow)
        {
            isGetCoinShow = true;
            Debug.Log("UNITY_ANDROID");
            if (!haveAd)
            {
                return;
            }
            // The callback is assigned before the ad is shown so the ad result reaches
            // coinCallBack; only a successful result pays out.
            AdsManager.Instance.videoCallBack = coinCallBack;
            AdsManager.Instance.ShowVedioAd(SDK.AD_FREE_COIN);
        }
    }
    public void coinCallBack(bool result)
    {
        if (result)
        {
            ClosePanel("GetCoin");
        }
    }
    /// <summary>
    /// Dispatches on a key string. Award starts a five-use buff, OffLine pays double the offline
    /// coins, Game closes the game-over panel, GetCoin pays the offered coins, and any other key
    /// does nothing. Exceptions from the branches are caught and logged.
    /// </summary>
    public void ClosePanel(string str)
    {
        Debug.Log("UNITY_ANDROID");
        try
        {
            if(str.Equals("Award"))
            {
                SpinnerControl.isBuff = true;
                SpinnerControl.buffCount = 5;
                GC.DisableCG(AWARDPANEL_GC);
                Invoke("CloseAwardAfterSomeTime", 0.1f);
            }
            else if (str == "OffLine")
            {
                GC.DisableCG(EARNINGPANEL_CG);
                // Pays twice the capped offline amount and records that amount in
                // GameController.addCoinsCount.
                GameController.addCoinsCount = coinsEarned *2;
                GameController.COINS += coinsEarned *2;
                PPM.SaveCoinsAmount(GameController.COINS);

                // Resetting the exit time to now keeps the same absence from being paid again at
                // the next start.
                exitDateTime = DateTime.Now;
                PPM.SaveExitTime(exitDateTime.ToBinary().ToString());

                TM.UpdateGameTexts();
                UM.CheckIfUpgradeAvailable();

                Invoke("EnableSpinning", 0.1f);

            }
            else if (str == "Game")
            {
                GC.CloseGameOverPanel();
            }
            else if (str == "GetCoin")
            {
                isGetCoinShow = false;
                GC.DisableCG(GETCOINPANEL_GC);

                GameController.addCoinsCount = coinsCount;
                GameController.COINS += coinsCount;
                PPM.SaveCoinsAmount(GameController.COINS);

                exitDateTime = DateTime.Now;
                PPM.SaveExitTime(exitDateTime.ToBinary().ToString());

                UM.CheckIfUpgradeAvailable();

                TM.UpdateGameTexts();

                Invoke("CloseGetCionAfterSomeTime", 0.1f);
                
            }else
            {
            }
        }catch(Exception ex)
        {
            Debug.Log(ex.ToString());
        }
      
       

    }
    /// <summary>
    /// Declining the offer closes the panel without paying and clears the pending-ad guard.
    /// </summary>
    public void CloseGetCoinBtn()
    {
        isGetCoinShow = false;
        GC.DisableCG(GETCOINPANEL_GC);

        UM.CheckIfUpgradeAvailable();

        Invoke("CloseGetCionAfterSomeTime", 0.1f);
    }
    void CloseGetCionAfterSomeTime()
    {
    }

   
    public void BtnClick(string str)
    {
        // Calls a Java method named ShowToast on the current Unity Android activity with the given
        // text.
        var jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var joJava = jo.GetStatic<AndroidJavaObject>("currentActivity");
        joJava.Call("ShowToast", str);
    }

    /// <summary>
    /// Opens the panel only once SpinnerControl has flagged game over.
    /// </summary>
    public void ShowAwardPanel()
    {
        if (SpinnerControl.gameoverSet)
        {
            GC.EnableCG(AWARDPANEL_GC);
        }
    }
    public void CloseAwardBtn()
    {
        GC.DisableCG(AWARDPANEL_GC);

        Invoke("CloseAwardAfterSomeTime", 0.1f);
    }

	/// <summary>
	/// Requests the buff ad; a successful result arrives in buffCallBack, which starts the buff
	/// through ClosePanel("Award").
	/// </summary>
	public void CloseAwardDoublePanel(){
        Debug.Log("UNITY_ANDROID");
        if (!haveAd)
        {
            return;
        }
        AdsManager.Instance.videoCallBack = buffCallBack;
        AdsManager.Instance.ShowVedioAd(SDK.AD_BUFF);

    }
    public void buffCallBack(bool result)
    {
        if (result)
        {
            ClosePanel("Award");
        }
    }
    /// <summary>
    /// Clearing isAward lifts SpinnerControl's block on spin input.
    /// </summary>
    void CloseAwardAfterSomeTime()
    {
		SpinnerControl.isAward = false;
	}

	public void CollectCoins(){
		
		GC.DisableCG(EARNINGPANEL_CG);

		GameController.addCoinsCount = coinsEarned;
		GameController.COINS += coinsEarned;
		PPM.SaveCoinsAmount(GameController.COINS);

		exitDateTime = DateTime.Now;
		PPM.SaveExitTime(exitDateTime.ToBinary().ToString());

		TM.UpdateGameTexts();
		UM.CheckIfUpgradeAvailable();

		Invoke("EnableSpinning", 0.1f);
	}

	public void CollectCoinsDouble(){

        Debug.Log("UNITY_ANDROID");
        if (!haveAd)
        {
            return;
        }

        AdsManager.Instance.videoCallBack = videoCollectCallBack;
        AdsManager.Instance.ShowVedioAd(SDK.AD_OFFLINE);
    }
    public void videoCollectCallBack(bool result)
    {
        if (result)
        {
            // A completed offline ad pays the doubled amount through ClosePanel("OffLine").
            ClosePanel("OffLine");
        }
    }
   
    /// <summary>
    /// Same save as in ClosePanel and OnApplicationQuit, driven by the InvokeRepeating in Start.
    /// </summary>
    void SaveTimeEachMinut(){
		
		exitDateTime = DateTime.Now;
		PPM.SaveExitTime(exitDateTime.ToBinary().ToString());
	}

	/// <summary>
	/// Run 0.1 seconds after collecting, which keeps spin input blocked through the frame of the
	/// tap that closed the panel.
	/// </summary>
	void EnableSpinning(){

		offlineEarningPanelActive = false;
	}
	void Update(){
        if (SpinnerControl.isAward)
        {
            
            // Shows the award panel and clears the flag in the same frame. SpinnerControl raises
            // the flag again every frame until game over, and ShowAwardPanel only opens the panel
            // once gameoverSet is true.
            if (haveAd)
            {
                ShowAwardPanel();
                SpinnerControl.isAward = false;
            }
        }
            
        //检查buff
        if (SpinnerControl.isBuff)
        {
            // The label reads double coins remaining, followed by the current buffCount.
            buffText.SetActive(true);
            buffText.GetComponent<Text>().text = "双倍金币剩余"+SpinnerControl.buffCount+"次";
        }
        else
        {
            buffText.SetActive(false);
        }
    }

    private void SaveDateTime()
    {
        exitDateTime = DateTime.Now;
        PPM.SaveExitTime(exitDateTime.ToBinary().ToString());
    }

    /// <summary>
    /// Final save of the exit time; the next Start measures offline minutes from here.
    /// </summary>
    void OnApplicationQuit()
    {
        exitDateTime = DateTime.Now;
        PPM.SaveExitTime(exitDateTime.ToBinary().ToString());
        Debug.LogError("exit===================");
    }
}
