/*
 * Turns the player's horizontal progress into a distance score and shows it beside the high score.
 * GetScores resets the score and the starting column before a run. Update counts progress and
 * feeds missions and stats. CheckScore passes the final score to ScoreData and the end-game panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GameData;

public class ScoreController : MonoBehaviour
{

    private static ScoreController _instance;

    public static ScoreController instance
    {
        get { return _instance; }
    }

    public Text scoreText;
    public Text highText;
    public Text ScoretInEndGamePanelText;



    int score;
    int highScore;
    int firstX;
    int seccondX;

    void Awake()
    {
        _instance = this;
        score = highScore = 0;
    }

    void Update()
    {
        if (highText.text != highScore.ToString())
        {
            highText.text = highScore.ToString();
        }
        seccondX = Mathf.FloorToInt(PlayerController.instance.transform.position.x);
        // firstX only rises, so moving back earns nothing, and a frame that crosses several whole
        // units still adds one point: x going from 4.9 to 6.2 gives floor 6, which is above 4, so
        // score goes up by 1 and firstX becomes 6.
        if (seccondX > firstX)
        {
            score++;
            firstX = seccondX;
            MissionManager.instance.SetInt("ReachDistance", score);
            MissionManager.instance.CheckMissions();
            StatsController.instance.AddStat(StatsController.StatName.TotalDistance);
            if (PlayerController.instance.grounded)
                StatsController.instance.AddStat(StatsController.StatName.TotalWalkedDistance);
            else
                StatsController.instance.AddStat(StatsController.StatName.TotalFlewDistance);
        }
                
        scoreText.text = score.ToString();
    }

    public void GetScores()
    {
        score = 0;
        highScore = ScoreData.instance.GetHighScore();
        firstX = Mathf.FloorToInt(PlayerController.instance.initPlayerPosition.x);
    }

    public void CheckScore()
    {
        ScoreData.instance.CheckHighScore(score);
        ScoretInEndGamePanelText.text = score.ToString();
    }
}
