/*
 * Stores the player's level and the points toward the next level as two PlayerPrefs ints, each
 * read as 0 when absent. The methods pass values straight through with no Save call, and no
 * rollover from points into levels or any limit is applied here.
 */
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// The player's level and the points toward the next one, kept in PlayerPrefs.
    /// </summary>
    public class LevelData
    {
        static LevelData _instance;

        public static LevelData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LevelData();
                }
                return _instance;
            }
        }

        public int GetLevel()
        {
            return PlayerPrefs.GetInt("PlayerLevel", 0);
        }

        public void SetLevel(int level)
        {
            PlayerPrefs.SetInt("PlayerLevel", level);
        }

        public int GetCurrentLevelPoints()
        {
            return PlayerPrefs.GetInt("CurrentLevelPoints", 0);
        }

        public void SetCurrentLevelPoints(int points)
        {
            PlayerPrefs.SetInt("CurrentLevelPoints", points);
        }
    }
}
