/*
 * Shop entry for one upgradeable power-up, looked up in PowerUpData by name. The current level
 * indexes the price array. Buy spends coins and reports through the success or failure event.
 * Enabling the object raises either the refresh event or the max-level event.
 */
using GameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PowerUpItem : MonoBehaviour
{
    public int[] price;

    public string name;
    private int level;

    public UnityEvent RefreshEvent;
    public UnityEvent MaxLevelEvent;
    public UnityEvent OnSuccessEvent;
    public UnityEvent OnFailureEvent;


    void OnEnable()
    {
        CheckMaxlLevel();
    }

    public void RefreshPrice(Text t)
    {
        t.text = price[PowerUpData.instance.GetCurrentLevel(name)].ToString();
    }

    public void RefreshPowerUpLevel(Text t)
    {
        t.text = PowerUpData.instance.GetCurrentLevel(name).ToString();
    }

    public void Buy()
    {
        // Level n costs price[n]. Buy leaves the level unchanged; only UpgradePowerUp raises it.
        int price = this.price[PowerUpData.instance.GetCurrentLevel(name)];
        if (CoinsData.instance.CoinsAvaliable(price))
        {
            CoinsData.instance.SpendCoins(price);
            OnSuccessEvent.Invoke();
        }
        else
        {
            OnFailureEvent.Invoke();
        }
    
    }

    public void UpgradePowerUp()
    {
        PowerUpData.instance.UpgradePowerUpLevel(name);
        
    }


    private bool maxLevel()
    {
        // The power-up counts as maxed once its level reaches maxUpgradeLevel: with a max of 5,
        // level 5 raises MaxLevelEvent.
        if (PowerUpData.instance.GetCurrentLevel(name) < PowerUpData.instance.maxUpgradeLevel) return false;
        return true;
    }

    public void CheckMaxlLevel()
    {
        if (maxLevel())
        {
            MaxLevelEvent.Invoke();
        }
        else
        {
            RefreshEvent.Invoke();
        }
    }
}
