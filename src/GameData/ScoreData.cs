using UnityEngine;

namespace GameData
{
    /// <summary>
    /// The best distance score, under the "HighScores" key that FacebookHandler syncs as well.
    /// </summary>
    public class ScoreData
    {
        static ScoreData _instance;

        public static ScoreData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScoreData();
                }
                return _instance;
            }
        }

        public int GetHighScore()
        {
            return PlayerPrefs.GetInt("HighScores", 0);
        }

        /// <summary>
        /// Keeps the better of the saved best and this score.
        /// </summary>
        public void CheckHighScore(int score)
        {
            if (score > GetHighScore())
            {
                PlayerPrefs.SetInt("HighScores", score);
            }
        }
    }
}
