/*
 * Wraps PlayerPrefs, pairing each Load with a Save on the same key so game progress survives
 * restarts. Integer and float loads fall back to 0 for a missing key, so a new player starts with
 * zero coins, multiplier 0 and level 0 upgrades.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{

    //Coins
    public int LoadCoinsAmount()
    {
        return PlayerPrefs.GetInt("COINS");
    }
    public void SaveCoinsAmount(int coins)
    {
        PlayerPrefs.SetInt("COINS", coins);
    }
    public int LoadAddCoinsAmount()
    {
        return PlayerPrefs.GetInt("AddCOINS");
    }
    public void SaveAddCoinsAmount(int addCoins)
    {
        PlayerPrefs.SetInt("AddCOINS", addCoins);
    }


    //Multiplier
    public int LoadMultiplierValue()
    {
        return PlayerPrefs.GetInt("MULTIPLIER");
    }
    public void SaveMultiplierValue(int m)
    {
        PlayerPrefs.SetInt("MULTIPLIER", m);
    }

    //BestSpinAmount
    public int LoadBestSpinAmount()
    {
        return PlayerPrefs.GetInt("BESTSPINAMOUNT");
    }
    public void SaveBestSpinAmount(int b)
    {
        PlayerPrefs.SetInt("BESTSPINAMOUNT", b);
    }

    //SpinnerUnlocked
    public int LoadSpinnerUnlocked(int index)
    {
        // Each spinner has its own key built from the index, such as SPINNERUNLOCKED3; 1 means
        // unlocked and a missing key reads as 0, locked.
        return PlayerPrefs.GetInt("SPINNERUNLOCKED" + index);
    }
    public void SaveSpinnerUnlocked(int index)
    {
        // Always writes 1; nothing here writes 0 back.
        PlayerPrefs.SetInt("SPINNERUNLOCKED" + index, 1);
    }

    //Spinner Level
    public int LoadSpinnerLevel()
    {
        return PlayerPrefs.GetInt("SPINNERLEVEL");
    }
    public void SaveSpinnerLevel(int level)
    {
        PlayerPrefs.SetInt("SPINNERLEVEL", level);
    }
    public void SaveSpinnerLevelFillAmount(float fillAmount)
    {
        PlayerPrefs.SetFloat("SPINNERFILLAMOUNT", fillAmount);
    }
    public float LoadSpinnerLevelFillAmount()
    {
        return PlayerPrefs.GetFloat("SPINNERFILLAMOUNT");
    }

    //SpeedLevel
    public int LoadSpeedLevel()
    {
        return PlayerPrefs.GetInt("SPEEDLEVEL");
    }
    public void SaveSpeedLevel(int s)
    {
        PlayerPrefs.SetInt("SPEEDLEVEL", s);
    }

    //GreaseLevel
    public int LoadGreaseLevel()
    {
        return PlayerPrefs.GetInt("GREASELEVEL");
    }
    public void SaveGreaseLevel(int s)
    {
        PlayerPrefs.SetInt("GREASELEVEL", s);
    }

    //RestlessLevel
    public int LoadRestlessLevel()
    {
        return PlayerPrefs.GetInt("RESTLESSLEVEL");
    }
    public void SaveRestlessLevel(int s)
    {
        PlayerPrefs.SetInt("RESTLESSLEVEL", s);
    }
    
 
    //exittime
    public void SaveExitTime(string T)
    {
        // The exit time is stored in whatever text form the caller passes, and LoadExitTime
        // returns it unchanged.
        PlayerPrefs.SetString("EXITDATETIME", T);
    }

    public string LoadExitTime()
    {
        // Unlike the other loads, this one defaults to the string "0" when no exit time was saved.
        return PlayerPrefs.GetString("EXITDATETIME", "0");
    }
}
