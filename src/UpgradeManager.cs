using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speed, grease and restless upgrades: each level raises the upgrade's multiplier and price by one
/// step. Levels are saved; the multipliers and prices follow them.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
    [Header("Managers")]
    public PlayerPrefsManager PPM;
    public SoundController SC;
    public TextManager TM;

    [Header("Steps Per Level")]
    public int speedStep;
    public int greaseStep;
    public int restlessStep;
    public int speedBasePrice;
    public int greaseBasePrice;
    public int restlessBasePrice;

    [Header("Available Markers")]
    public GameObject SpeedAvailable;
    public GameObject GreaseAvailable;
    public GameObject RestlessAvailable;

    [Header("Level And Price Texts")]
    public Text SpeedLevelText;
    public Text SpeedPriceText;
    public Text GreaseLevelText;
    public Text GreasePriceText;
    public Text RestlessLevelText;
    public Text RestlessPriceText;

    /// <summary>
    /// Static, so other scripts read them without a reference; they keep their values across scene
    /// loads until Awake sets them again.
    /// </summary>
    public static int speedMultiplier;
    public static int greaseMultiplier;
    public static int restlessMultiplier;

    public static int speedUpgradePrice;
    public static int greaseUpgradePrice;
    public static int restlessUpgradePrice;

    int speedLevel;
    int greaseLevel;
    int restlessLevel;

    // Awake, so the multipliers and prices are set before any Start reads them.
    void Awake()
    {
        // PPM, the steps and the base prices must be set before this runs.
        speedLevel = PPM.LoadSpeedLevel();
        greaseLevel = PPM.LoadGreaseLevel();
        restlessLevel = PPM.LoadRestlessLevel();
        SetValues();
    }

    void Start()
    {
        CheckIfUpgradeAvailable();
    }

    // Level n gives (n + 1) steps of multiplier and costs (n + 1) times the base price.
    void SetValues()
    {
        speedMultiplier = speedStep * (speedLevel + 1);
        greaseMultiplier = greaseStep * (greaseLevel + 1);
        restlessMultiplier = restlessStep * (restlessLevel + 1);
        speedUpgradePrice = speedBasePrice * (speedLevel + 1);
        greaseUpgradePrice = greaseBasePrice * (greaseLevel + 1);
        restlessUpgradePrice = restlessBasePrice * (restlessLevel + 1);
    }

    public void TryUpgradeSpeed()
    {
        // The level rises and is saved only once the price is paid.
        if (Pay(speedUpgradePrice))
        {
            speedLevel++;
            PPM.SaveSpeedLevel(speedLevel);
            Upgraded();
        }
    }

    public void TryUpgradeGrease()
    {
        if (Pay(greaseUpgradePrice))
        {
            greaseLevel++;
            PPM.SaveGreaseLevel(greaseLevel);
            Upgraded();
        }
    }

    public void TryUpgradeRestless()
    {
        if (Pay(restlessUpgradePrice))
        {
            restlessLevel++;
            PPM.SaveRestlessLevel(restlessLevel);
            Upgraded();
        }
    }

    // Pays the price and saves the coins when they cover it; otherwise changes nothing.
    bool Pay(int price)
    {
        // Coins equal to the price are enough.
        if (GameController.COINS < price)
        {
            Debug.Log("Not enough coins for " + price);
            return false;
        }
        // Coins are saved at once, so a purchase survives a quit before the next save.
        GameController.COINS -= price;
        PPM.SaveCoinsAmount(GameController.COINS);
        return true;
    }

    void Upgraded()
    {
        // New prices first, so the texts and markers below show them.
        SetValues();
        SC.PlayPurchaseUpgradeSound();
        TM.UpdateGameTexts();
        CheckIfUpgradeAvailable();
    }

    public void CheckIfUpgradeAvailable()
    {
        // A marker shows while the coins cover the next level's price.
        SpeedAvailable.SetActive(GameController.COINS >= speedUpgradePrice);
        GreaseAvailable.SetActive(GameController.COINS >= greaseUpgradePrice);
        RestlessAvailable.SetActive(GameController.COINS >= restlessUpgradePrice);

        SpeedLevelText.text = speedLevel.ToString();
        SpeedPriceText.text = speedUpgradePrice.ToString();
        GreaseLevelText.text = greaseLevel.ToString();
        GreasePriceText.text = greaseUpgradePrice.ToString();
        RestlessLevelText.text = restlessLevel.ToString();
        RestlessPriceText.text = restlessUpgradePrice.ToString();
    }
}
