/*
 * A shop entry that is paid for with coins or is free. OnEnable reads the saved ownership state
 * and fires the purchased, unpurchased or other event. Buy checks affordability, and Purchase
 * records the item and deducts coins once before firing the success event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    public enum PriceType { Coins, Adv, Free };

    public PriceType type;
    public int price;

    public Text priceLabee;

    public string name;
    /// <summary>
    /// When set, the item has no saved ownership record. Enabling it only fires OtherEvent, and
    /// buying it never records or charges anything.
    /// </summary>
    public bool emptyName; 
    bool isPurchased;
    public bool consumable;

    public UnityEvent PurchaseItemEvent;
    public UnityEvent UnPurchaseItEvent;
    public UnityEvent OtherEvent;

    public UnityEvent OnSuccessEvent;
    public UnityEvent OnFailEvent;

    void OnEnable()
    {
        // Ownership is read from saved data each time the object is enabled, so the shown state
        // follows purchases made elsewhere.
        if(!emptyName)
        {
            isPurchased = GameData.ItemData.instance.CheckPurchase(name);

            if(isPurchased)
            {
                PurchaseItemEvent.Invoke();
            }
            else
            {
                UnPurchaseItEvent.Invoke();
            }
        }
        else
        {
            OtherEvent.Invoke();
        }
    }

    bool IsAvaliable()
    {
        // Free always passes. Coins, and any other type such as Adv, are checked against the coin
        // balance for price.
        switch(type)
        {
            case PriceType.Coins:
                return GameData.CoinsData.instance.CoinsAvaliable(price);
            case PriceType.Free:
                return true;
            default:
                return GameData.CoinsData.instance.CoinsAvaliable(price);
        }
    }

    public void SetPrice()
    {
        priceLabee.text = price.ToString();
    }

    public void Buy()
    {
        if(IsAvaliable())
        {
            Purchase();
        }
        else
        {
            OnFailEvent.Invoke();
        }
    }

    void Purchase()
    {
        if (!emptyName)
        {
            // An item that is already owned is neither recorded again nor charged, but
            // OnSuccessEvent still fires.
            if (!GameData.ItemData.instance.CheckPurchase(name))
            {
                GameData.ItemData.instance.BuyItem(name);
                GameData.CoinsData.instance.SpendCoins(price);
            }
        }

        OnSuccessEvent.Invoke(); 
    }
}
