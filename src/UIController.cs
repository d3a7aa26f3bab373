using UnityEngine;

/// <summary>
/// Opens and closes the end-of-run panels and does the end-of-run bookkeeping.
/// </summary>
public class UIController : MonoBehaviour
{
    static UIController _instance;

    public static UIController instance
    {
        get
        {
            return _instance;
        }
    }

    public GameObject levelPanel;
    public GameObject endGamePanel;

    void Awake()
    {
        _instance = this;
    }

    public void ShowLevelPanel()
    {
        levelPanel.SetActive(true);
    }

    public void HideLevelPanel()
    {
        levelPanel.SetActive(false);
        EndGame();
    }

    /// <summary>
    /// Saves the score, banks the run's coins, sets the HighScore stat to the saved best and saves the stats, then opens the end panel.
    /// </summary>
    public void EndGame()
    {
        ScoreController.instance.CheckScore();
        CoinsController.instance.AddCurrCoins();
        StatsController.instance.SetStat(StatsController.StatName.HighScore, GameData.ScoreData.instance.GetHighScore());
        StatsController.instance.SavePlayerStats();
        endGamePanel.SetActive(true);
    }
}
