/*
 * Holds one mission's settings, entered in the Inspector, which MissionManager.MissionBuilder
 * turns into criteria. Awake loads each parameter's saved progress from PlayerPrefs into
 * currentParamValue. isCompleted is only an in-memory flag, changed through CompleteMission.
 */
using UnityEngine;

public class MissionSample 

    : MonoBehaviour 
{
    public int id;
    public bool inOneRound;
    /// <summary>
    /// paramType, paramName and paramValue are parallel arrays read at the same index.
    /// </summary>
    public ParamType[] paramType;
    public ParamName[] paramName;
    public string[] paramValue;
    public int[] currentParamValue;
    public RewardsType rewards;
    public int rewardsValue;
    public string description;
    public Sprite icon;
    private bool isCompleted;

    public void Awake()
    {
        // Sized by paramValue, so an empty paramValue gives no progress entries. paramName must be
        // at least as long, and entries with no saved key stay 0.
        currentParamValue = new int[paramValue.Length];
        for (int i = 0; i < currentParamValue.Length; i++)
        {
            // The key MissionManager writes, "Mission_<ID>_<variable>".
            if (PlayerPrefs.HasKey("Mission_" + id + "_" + paramName[i].ToString()))
            {
                currentParamValue[i] = PlayerPrefs.GetInt("Mission_" + id + "_" + paramName[i].ToString());
            }
        }
    }

    public bool IsCompleted()
    {
        return this.isCompleted;
    }

    public void CompleteMission()
    {
        this.isCompleted = true;
    }

    /// <summary>
    /// MissionBuilder compares the member names as text, so renaming a member stops its criterion
    /// from being built.
    /// </summary>
    public enum ParamType
    {
        Equal, //равно
        Less,  //не больше
        More,  //не меньше
        Interval, //промежуток
        True, //ДА-НЕТ
        False
    }

    /// <summary>
    /// Member names become counter names and the end of the PlayerPrefs key, so renaming one loses
    /// the progress saved under it.
    /// </summary>
    public enum ParamName
    {
        LevelCompleted,
        CoinsCollected,
        GoodiesCollected,
        BuySkin,
        BuyJetpack,
        FlyNearObstacles,
        ReachDistance
    }

    public enum RewardsType
    {
        Coins,
        Star    
    }
}
