/*
 * Reads and writes the coin balance under one PlayerPrefs key, with a missing key read as 0.
 * Adding and spending each read the balance and write back the new total, with no Save call here.
 * The doubling check asks ItemData whether DoubleCoins is owned.
 */
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// The coin wallet, kept in PlayerPrefs.
    /// </summary>
    public class CoinsData
    {
        static CoinsData _instance;

        public static CoinsData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CoinsData();
                }
                return _instance;
            }
        }

        public int GetCoins()
        {
            return PlayerPrefs.GetInt("Coins", 0);
        }

        public void AddCoins(int value)
        {
            PlayerPrefs.SetInt("Coins", GetCoins() + value);
        }

        public void SpendCoins(int value)
        {
            PlayerPrefs.SetInt("Coins", GetCoins() - value);
        }

        public bool CoinsAvaliable(int price)
        {
            // A price equal to the balance counts as affordable: 100 coins can buy a 100-coin
            // item.
            return GetCoins() >= price;
        }

        /// <summary>
        /// Run coins count double once the DoubleCoins item is owned.
        /// </summary>
        public bool Myltiply()
        {
            return ItemData.instance.CheckPurchase("DoubleCoins");
        }
    }
}
