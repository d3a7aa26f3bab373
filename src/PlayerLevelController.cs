/*
 * Tracks the player's level and points toward the next level, with the threshold fixed at 100, and
 * stores both through GameData.LevelData. AddLevelPoint updates the UI and levels up at the
 * threshold. Each time the object is enabled, a coroutine shows a MissionElement for each
 * completed current mission, one after another, then hides the level panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelController : MonoBehaviour
{
    static PlayerLevelController _instance;

    public static PlayerLevelController instance
    {
        get
        {
            return _instance;
        }
    }

    public Slider slider;
    public Text pointToGoT;
    public Text currPointT;
    public Text levelT;

    Animator anim;

    int nextLevelPoint;
    int currPoint;
    int playerLevel;

    public int NextLevelPoint()
    {
        return nextLevelPoint;
    }

    public int CurrPoint()
    {
        return currPoint;
    }

    public int PlayerLevel()
    {
        return playerLevel;
    }

    public int GetLevel()
    {
        return GameData.LevelData.instance.GetLevel();
    }

    public int GetCurrentLevelPoints()
    {
        return GameData.LevelData.instance.GetCurrentLevelPoints();
    }


    public void SetLevel()
    {
        GameData.LevelData.instance.SetLevel(playerLevel);
        SetCurrentLevelPoints();
    }

    public void SetCurrentLevelPoints()
    {
        GameData.LevelData.instance.SetCurrentLevelPoints(currPoint);
    }

    public void AddLevelPoint()
    {
        currPoint++;
        if (slider != null)
        {
            // The float cast avoids integer division. For example, 37 / 100 gives 0.37 instead of
            // 0.
            slider.value = (float)currPoint / nextLevelPoint;
        }
        currPointT.text = currPoint.ToString() + " / " + nextLevelPoint.ToString();
        // For example, 37 points at level 4 shows "63 TO LEVEL 5".
        pointToGoT.text = (nextLevelPoint - currPoint).ToString() + " TO LEVEL " + (playerLevel + 1).ToString();

        if (currPoint == nextLevelPoint)
        {
            LevelUp();
        }
    }

    /// <summary>
    /// Stores the raised level and zeroed points first, so Init then reads those values back from
    /// GameData.
    /// </summary>
    public void LevelUp()
    {
        playerLevel++;
        currPoint = 0;
        SetLevel();
        Init();
    }

    public void Init()
    {
        playerLevel = GetLevel();
        currPoint = GetCurrentLevelPoints();
        // Every level needs the same 100 points.
        nextLevelPoint = 100;
    }

    void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// Indexed in step with MissionController.instance.currentMissions, so it must be at least that
    /// long.
    /// </summary>
    public MissionElement[] Detki;

    private void OnEnable()
    {
        StartGetReward();
    }

    public void StartGetReward()
    {
        StartCoroutine(GetReward());
    }


    void Start()
    {
        Init();
    }

    IEnumerator GetReward()
    {
        for (int i = 0; i < MissionController.instance.currentMissions.Length; i++)
        {
            if (GameData.MissionData.instance.MissionComplete(MissionController.instance.currentMissions[i].id))
            {
                
                Detki[i].gameObject.SetActive(true);
                // Holds the coroutine until the element shown reports that it has disappeared, so
                // only one reward shows at a time.
                yield return new WaitUntil(()=> Detki[i].dissapearead);
            }

            
        }
        Debug.Log("Velrivex");
        // Runs after every completed mission has been shown, or at once if none is complete.
        UIController.instance.HideLevelPanel();
        yield return null;
    }
}
