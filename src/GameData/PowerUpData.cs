/*
 * Counts each power-up's upgrade level in PlayerPrefs under "PowerUp_" plus its name, starting at
 * 0 when the key is absent. Each upgrade adds one, and maxUpgradeLevel is a public field that this
 * class does not enforce.
 */
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Upgrade levels of the power-ups, kept in PlayerPrefs by power-up name.
    /// </summary>
    public class PowerUpData
    {
        static PowerUpData _instance;

        public static PowerUpData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PowerUpData();
                }
                return _instance;
            }
        }

        public int maxUpgradeLevel = 5;

        public int GetCurrentLevel(string name)
        {
            return PlayerPrefs.GetInt("PowerUp_" + name, 0);
        }

        public void UpgradePowerUpLevel(string name)
        {
            PlayerPrefs.SetInt("PowerUp_" + name, GetCurrentLevel(name) + 1);
        }
    }
}
