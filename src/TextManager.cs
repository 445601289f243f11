using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the game's numbers into the texts that the scene wires: coins, swipes, spins, the round's
/// payout, offline earnings and the spinner level.
/// </summary>
public class TextManager : MonoBehaviour
{
    [Header("Game Texts")]
    public Text CoinsText;
    public Text SwipesLeftText;
    public Text BestSpinText;
    public Text MultiplierText;
    public Text SpinsText;

    [Header("Game Over Panel")]
    public Text GameOverSpinsText;
    public Text GameOverCoinsText;
    public GameObject GameOverVideoButton;

    [Header("Multiplier Bar")]
    public GameObject UpgradeFillAmountText;

    [Header("Offline Panel")]
    public Text OfflineCoinsText;
    public GameObject OfflineVideoButton;

    [Header("Spinner Shop")]
    public Text SpinnerLevelText;

    // The spins change every frame while the spinner turns.
    void Update()
    {
        SpinsText.text = SpinnerControl.spinCounter.ToString();
    }

    public void UpdateGameTexts()
    {
        CoinsText.text = GameController.COINS.ToString();
        BestSpinText.text = SpinnerControl.bestSpinAmount.ToString();
        // A round pays spins times 2^multiplier.
        MultiplierText.text = "x" + (int)Mathf.Pow(2, GameController.multiplier);
        UpdateSwipesLeft();
    }

    public void UpdateSwipesLeft()
    {
        SwipesLeftText.text = SpinnerControl.swipesLeft.ToString();
    }

    public void UpdateGameoverTexts()
    {
        // What Collect pays for the round: doubled while a buff charge is left.
        int coins = SpinnerControl.spinCounter * (int)Mathf.Pow(2, GameController.multiplier);
        if (SpinnerControl.buffCount != 0)
        {
            coins *= 2;
        }
        GameOverSpinsText.text = SpinnerControl.spinCounter.ToString();
        GameOverCoinsText.text = coins.ToString();
    }

    public void ShowUpgradeFillAmountText()
    {
        UpgradeFillAmountText.SetActive(true);
    }

    public void HideUpgradeFillAmountText()
    {
        UpgradeFillAmountText.SetActive(false);
    }

    public void HideGameOverBtn()
    {
        GameOverVideoButton.SetActive(false);
    }

    public void HideOffLineBtn()
    {
        OfflineVideoButton.SetActive(false);
    }

    public void UpdateOfflinePanelTexts(int coins)
    {
        OfflineCoinsText.text = coins.ToString();
    }

    public void UpdateSpinnerLevelText()
    {
        SpinnerLevelText.text = SpinnerShopManager.spinnerLevel.ToString();
    }
}
