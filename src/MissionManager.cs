/*
 * Turns the MissionSample components listed in MissionController.instance.currentMissions into
 * Mission objects and keeps the named int and bool counters that their criteria test. InitMissions
 * must run before any counter call or CheckMissions, because Initialize creates the dictionaries
 * and the mission list. CreateMissions builds each mission with a MissionBuilder and seeds its
 * counters from PlayerPrefs under keys of the form "Mission_<ID>_<variable>". CheckMissions writes
 * the int counters back and calls Succeed, which records the mission in GameData.MissionData once
 * all its criteria hold. The criteria read the counters through the static instance that Awake
 * sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// A mission passes when every one of its criteria holds against the manager's current
    /// counters.
    /// </summary>
    public class Mission
    {
        public string name;
        public string rewards;
        public string description;
        public string rewardsDescription;
        public int rewardsValue;
        public int ID;
        public bool inOneRound;
        /// <summary>
        /// Build fills this array. A Mission made with the constructor alone keeps it null, and
        /// Succeed would then throw from the foreach.
        /// </summary>
        public Criterion[] criteria;

        public Mission(int ID, string name)
        {
            this.name = name;
            this.ID = ID;
        }

        /// <summary>
        /// Stops at the first unmet criterion. An empty criteria array passes at once, and the
        /// mission is marked complete on every call that passes, not only the first.
        /// </summary>
        public bool Succeed()
        {
            foreach (Criterion criterion in criteria)
            {
                if (!criterion.IsMet()) return false;
            }
            // This is the only place in this code that reports completion; PlayerLevelController
            // later reads it through MissionComplete.
            GameData.MissionData.instance.SetMissionComplete(ID);
            return true;
        }
    }

    /// <summary>
    /// The criterion class comes from which AddCriterion overload is called, not from this value.
    /// ParseFromMissionLabel pairs Equal, Less and More with the int overload, Interval with the
    /// two-int overload, and True and False with the bool overload.
    /// </summary>
    public enum CriterionType
    {
        Equal, 
        Less, 
        More, 
        Interval,
        True,
        False
    }

    /// <summary>
    /// CreateMission must be called before AddCriterion or Build, because both fields stay null
    /// until then. Each method returns the builder, so calls can be chained.
    /// </summary>
    public class MissionBuilder
    {
        Mission mission;
        List<Criterion> criteria;

        public MissionBuilder()
        {}

        /// <summary>
        /// Starts a fresh list, so one builder can make several missions in turn.
        /// </summary>
        public MissionBuilder CreateMission(int ID, string name)
        {
            mission = new Mission(ID, name);
            criteria = new List<Criterion>();
            return this;
        }

        public MissionBuilder AddCriterion(CriterionType type, string variableName, int number)
        {
            Criterion criterion = new NumberCriterion(type, variableName, number);
            criteria.Add(criterion);
            return this;
        }

        public MissionBuilder AddCriterion(CriterionType type, string variableName, int begin, int end)
        {
            Criterion criterion = new IntervalCriterion(type, variableName, begin, end);
            criteria.Add(criterion);
            return this;
        }

        public MissionBuilder AddCriterion(CriterionType type, string variableName, bool condition)
        {
            Criterion criterion = new BooleanCriterion(type, variableName, condition);
            criteria.Add(criterion);
            return this;
        }

        /// <summary>
        /// Build keeps its reference to the same mission. Calling it again without CreateMission
        /// returns that same object with its criteria array replaced.
        /// </summary>
        public Mission Build()
        {
            mission.criteria = criteria.ToArray();
            return mission;
        }

        /// <summary>
        /// The mission name is the ID as text, for example ID 7 gives name "7". One criterion is
        /// added for each entry in paramType, and the result comes from Build.
        /// </summary>
        public Mission ParseFromMissionLabel(MissionSample selectedMissionSample)
        {
            int ID = selectedMissionSample.id;
            string description = selectedMissionSample.description;
            string name = ID.ToString();
            int rewardVal = selectedMissionSample.rewardsValue;
            // ToString on an enum gives the member's name, which is what the switch below
            // compares.
            string rewardType = selectedMissionSample.rewards.ToString();
            bool inOneRound = selectedMissionSample.inOneRound;

            CreateMission(ID, name);
            mission.inOneRound = inOneRound;
            mission.description = description;
            mission.rewardsValue = rewardVal;
            // Only "Coins", "Keys" and "Exp" set rewardsDescription. For any other reward name,
            // such as Star, it stays null.
            switch(rewardType)
            {
                case "Coins":
                    mission.rewardsDescription = rewardVal + " coins";
                    break;
                case "Keys":
                    mission.rewardsDescription = rewardVal + " keys";
                    break;
                case "Exp":
                    mission.rewardsDescription = rewardVal + " exp";
                    break;
            }

            // paramName and paramValue are read at the same index, so these three arrays are
            // parallel.
            for (int id = 0; id < selectedMissionSample.paramType.Length; id++)
            {
                string paramType = selectedMissionSample.paramType[id].ToString();
                string paramName = selectedMissionSample.paramName[id].ToString();

                //giving default value to each variable
                string paramVal = "0";
                // paramValue must be either empty, which makes every value "0", or at least as
                // long as paramType. A shorter non-empty array throws IndexOutOfRangeException.
                if (selectedMissionSample.paramValue.Length > 0) paramVal = selectedMissionSample.paramValue[id];
                switch (paramType)
                {
                    case "Equal":
                        // Int32.Parse throws FormatException when the text is not a whole number.
                        AddCriterion(CriterionType.Equal, paramName, Int32.Parse(paramVal));
                        break;
                    case "Less":
                        AddCriterion(CriterionType.Less, paramName, Int32.Parse(paramVal));
                        break;
                    case "More":
                        AddCriterion(CriterionType.More, paramName, Int32.Parse(paramVal));
                        break;
                    case "Interval":
                        int m_First, m_Second;
                        string[] buf;
                        // The text is read as "begin/end". For example, "3/10" gives begin 3 and
                        // end 10. Text without a '/', including the default "0", has no buf[1],
                        // and the next line but one throws.
                        buf = paramVal.Split('/');
                        m_First = Int32.Parse(buf[0]);
                        m_Second = Int32.Parse(buf[1]);
                        AddCriterion(CriterionType.Interval, paramName, m_First, m_Second);
                        break;
                    case "True":
                        // True and False ignore paramVal. BooleanCriterion decides from its type,
                        // so the bool passed here is stored but never read.
                        AddCriterion(CriterionType.True, paramName, true);
                        break;
                    case "False":
                        AddCriterion(CriterionType.False, paramName, false);
                        break;
                }
            }
            return Build();
        }
    }

    static MissionManager _instance;

    public static MissionManager instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Both dictionaries are keyed by criterion variable names, such as ParamName member names, and
    /// are null until Initialize runs.
    /// </summary>
    Dictionary<string, int> integers;
    Dictionary<string, bool> booleans;
    /// <summary>
    /// CreateMissions fills this list in the same order as
    /// MissionController.instance.currentMissions, and ChangeMission relies on that match of
    /// indexes.
    /// </summary>
    public List<Mission> missions;

    public Action<string> Callback;

    /// <summary>
    /// Replaces all three collections, so every counter and mission held before is dropped.
    /// </summary>
    public void Initialize()
    {
        integers = new Dictionary<string, int>();
        booleans = new Dictionary<string, bool>();
        missions = new List<Mission>();
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// A name not seen before starts at 0. For example, IncreaseInt("CoinsCollected", 5) on an
    /// empty dictionary leaves 5.
    /// </summary>
    public void IncreaseInt(string name, int amount)
    {
        if (!integers.ContainsKey(name))
        {
            integers[name] = 0;
        }
        integers[name] += amount;
    }

    public void DecreaseInt(string name, int amount)
    {
        if (!integers.ContainsKey(name))
        {
            integers[name] = 0;
        }
        integers[name] -= amount;
    }

    /// <summary>
    /// SetInt creates or overwrites the entry. SetMissionProgress uses it to seed counters.
    /// </summary>
    public void SetInt(string name, int amount)
    {
        integers[name] = amount;
    }

    public void SetToTrue(string name)
    {
        booleans[name] = true;
    }

    public void SetToFalse(string name)
    {
        booleans[name] = false;
    }

    /// <summary>
    /// Unlike IncreaseInt, this throws KeyNotFoundException if the name was never set. The same
    /// holds for GetInt and GetBool.
    /// </summary>
    public void ToggleBool(string name)
    {
        booleans[name] = !booleans[name];
    }

    /// <summary>
    /// Criteria call this from IsMet, so each variable they test must already have been seeded by
    /// SetMissionProgress.
    /// </summary>
    public int GetInt(string name)
    {
        return integers[name];
    }

    public bool GetBool(string name)
    {
        return booleans[name];
    }

    /// <summary>
    /// Order matters here: Initialize empties the dictionaries before CreateMissions seeds them
    /// again.
    /// </summary>
    public void InitMissions()
    {
        Initialize();
        CreateMissions();
    }
    //сетем в плейер префс
    void SaveIntInPlayerPrefs(Mission mission, Criterion criteria, int value)
    {
        // For example, mission ID 4 with variable CoinsCollected uses the key
        // "Mission_4_CoinsCollected". Two missions that track the same variable keep separate
        // stored values but share one counter in memory.
        PlayerPrefs.SetInt("Mission_" + mission.ID + "_" + criteria.variableName, value);
    }
    /// <summary>
    /// A missing key is first written as 0, so this and later reads, including MissionSample.Awake,
    /// find it.
    /// </summary>
    int LoadIntFromPlayerPrefs(Mission mission, Criterion criteria)
    {
        if (!PlayerPrefs.HasKey("Mission_" + mission.ID + "_" + criteria.variableName))
        {
            SaveIntInPlayerPrefs(mission, criteria, 0);
        }
        return PlayerPrefs.GetInt("Mission_" + mission.ID + "_" + criteria.variableName);
    }

    /// <summary>
    /// Int criteria load their stored progress. Boolean criteria start at the opposite of what they
    /// need, so a True criterion starts unmet. If two missions share a variable, the mission seeded
    /// last sets the shared counter.
    /// </summary>
    void SetMissionProgress(Mission mission)
    {
        for (int id = 0; id < mission.criteria.Length; id++)
        {
            Criterion criteria = mission.criteria[id];
            switch (criteria.type)
            {
                case CriterionType.Equal:
                    SetInt(criteria.variableName, LoadIntFromPlayerPrefs(mission, criteria));
                    break;
                case CriterionType.Less:
                    SetInt(criteria.variableName, LoadIntFromPlayerPrefs(mission, criteria));
                    break;
                case CriterionType.More:
                    SetInt(criteria.variableName, LoadIntFromPlayerPrefs(mission, criteria));
                    break;
                case CriterionType.Interval:
                    SetInt(criteria.variableName, LoadIntFromPlayerPrefs(mission, criteria));
                    break;
                // A True criterion needs true, so its counter starts at false. A False criterion
                // starts at true for the same reason.
                case CriterionType.True:
                    SetToFalse(criteria.variableName);
                    break;
                case CriterionType.False:
                    SetToTrue(criteria.variableName);
                    break;
            }
        }
    }
    
    //сейвим прогресс + сохраняем в плеер префс
    void SaveMissionProgress(Mission mission)
    {
        // Only int criteria are written. Bool counters are never persisted.
        for (int id = 0; id < mission.criteria.Length; id++)
        {
            Criterion criteria = mission.criteria[id];
            string variableName = criteria.variableName;
            // Missions with inOneRound skip saving, so their progress lives only in memory. When
            // the mission is rebuilt, it reloads the last stored value, which is 0 if the mission
            // never saved.
            if (!(mission.inOneRound))
            {
                switch (criteria.type)
                {
                    case CriterionType.Equal:
                        SaveIntInPlayerPrefs(mission, mission.criteria[id], GetInt(variableName));
                        break;
                    case CriterionType.Less:
                        SaveIntInPlayerPrefs(mission, mission.criteria[id], GetInt(variableName));
                        break;
                    case CriterionType.More:
                        SaveIntInPlayerPrefs(mission, mission.criteria[id], GetInt(variableName));
                        break;
                    case CriterionType.Interval:
                        SaveIntInPlayerPrefs(mission, mission.criteria[id], GetInt(variableName));
                        break;
                    default:
                        break;
                }
            }      
        }
    }

    /// <summary>
    /// PlayerStats.Update calls this every frame, so PlayerPrefs is written once per int criterion
    /// per frame. It needs missions to exist, which means InitMissions must have run.
    /// </summary>
    public void CheckMissions()
    {
        for (int id = 0; id < missions.Count; id++)
        {
            SaveMissionProgress(missions[id]);
            if (missions[id].Succeed())
            {
            }
        }
    }

    /// <summary>
    /// Clear runs first so that index i of missions is the mission just added when
    /// SetMissionProgress reads it.
    /// </summary>
    public void CreateMissions()
    {
       missions.Clear();
       for(int i = 0; i < MissionController.instance.currentMissions.Length; i++)
       {
           MissionManager.MissionBuilder m_build = new MissionManager.MissionBuilder();
           missions.Add(m_build.ParseFromMissionLabel(MissionController.instance.currentMissions[i]));
           // Seeds the shared counters from the mission just built.
           SetMissionProgress(missions[i]);
       }
    }

    /// <summary>
    /// pos must be a valid index in both missions and currentMissions. Only the counters used by
    /// the new mission are seeded again.
    /// </summary>
    public void ChangeMission(int pos)
    {
        MissionManager.MissionBuilder m_build = new MissionManager.MissionBuilder();
        missions[pos] = m_build.ParseFromMissionLabel(MissionController.instance.currentMissions[pos]);
        SetMissionProgress(missions[pos]);
    }

    /// <summary>
    /// Subclasses read counters through MissionManager.instance, so the manager's Awake must have
    /// run before IsMet is called.
    /// </summary>
    public abstract class Criterion
    {
        public MissionManager.CriterionType type;
        public string variableName;

        public abstract bool IsMet();

        public Criterion(MissionManager.CriterionType type, string variableName)
        {
            this.type = type;
            this.variableName = variableName;
        }
    }

    public class NumberCriterion : Criterion
    {
        public int number;

        public NumberCriterion(MissionManager.CriterionType type, string variableName, int number) : base(type, variableName)
        {
            this.number = number;
        }

        /// <summary>
        /// All three comparisons include the bound. With number 10, a counter of 10 meets Equal,
        /// Less and More.
        /// </summary>
        public override bool IsMet()
        {
            int val = MissionManager.instance.GetInt(variableName);

            switch(type)
            {
                case MissionManager.CriterionType.Equal:
                    return val == number;
                case MissionManager.CriterionType.Less:
                    // Less means "no more than": with number 5, values 5 and below pass and 6
                    // fails.
                    return val <= number;
                case MissionManager.CriterionType.More:
                    return val >= number;
            }
            // Any other type, for example Interval passed to the int overload, always counts as
            // met.
            return true;
        }
    }

    public class IntervalCriterion : Criterion
    {
        public int begin;
        public int end;

        public IntervalCriterion(MissionManager.CriterionType type, string variableName, int begin, int end) : base(type, variableName)
        {
            this.begin = begin;
            this.end = end;
        }

        /// <summary>
        /// Both ends are included: with begin 3 and end 10, values 3 and 10 pass and 11 fails. If
        /// begin is greater than end, no value passes.
        /// </summary>
        public override bool IsMet()
        {
            int val = MissionManager.instance.GetInt(variableName);

            if (val >= begin && val <= end) return true;
            return false;
        }
    }

    public class BooleanCriterion : Criterion
    {
        public bool condition;

        public BooleanCriterion(MissionManager.CriterionType type, string variableName, bool condition) : base(type, variableName)
        {
            this.condition = condition;
        }

        /// <summary>
        /// True returns the counter as it is. Every other type returns its negation.
        /// </summary>
        public override bool IsMet()
        {
            bool val = MissionManager.instance.GetBool(variableName);

            if (type == MissionManager.CriterionType.True)
            {
                return val;
            }

            return !val;
        }
    }
}
