/*
 * Records each item's ownership as a PlayerPrefs int under "Item_" plus the item name. 1 means
 * owned, and an absent key reads as not owned. BuyItem only sets the flag, and this class offers
 * no way to clear it.
 */
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Which shop items are owned, kept in PlayerPrefs by item name.
    /// </summary>
    public class ItemData
    {
        static ItemData _instance;

        public static ItemData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ItemData();
                }
                return _instance;
            }
        }

        public bool CheckPurchase(string name)
        {
            return PlayerPrefs.GetInt("Item_" + name, 0) == 1;
        }

        public void BuyItem(string name)
        {
            PlayerPrefs.SetInt("Item_" + name, 1);
        }
    }
}
