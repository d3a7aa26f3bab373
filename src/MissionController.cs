/*
 * Keeps three active mission slots. Awake fills them from saved slot indices. ChangeMission swaps
 * a slot for a random uncompleted sample and saves the choice. CheckCompleteMission decides, after
 * a run, whether the level panel or the end-game screen appears. Completion state is read from and
 * written to GameData.MissionData, and the MissionManager singleton is told when slots are set or
 * changed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class MissionController : MonoBehaviour
{
    static MissionController _instance;
    public static MissionController instance { get { return _instance; } }

    private enum FirstIteration { True, False}

    public MissionSample[] allMission;
    public MissionSample[] currentMissions;
    List<MissionSample> unCompletedMission;
    /// <summary>
    /// Ids of the missions that are already in slots. GetUnCompletedMissionNum uses them to avoid
    /// repeats.
    /// </summary>
    List<int> selectedMissionsNumber;

    public List<GameObject> popUps;

    /// <summary>
    /// One flag for each slot. WaitAnim waits on these flags, and GetRewards clears them.
    /// </summary>
    public bool[] endRewardAnim;

    void Awake()
    {
        _instance = this;

        endRewardAnim = new bool[3];

        allMission = Resources.LoadAll<MissionSample>("MissionSamples");
        unCompletedMission = new List<MissionSample>();
        selectedMissionsNumber = new List<int>();
        currentMissions = new MissionSample[3];

        SetMissions();
        MissionManager.instance.InitMissions();
    }

    void SetMissions()
    {
        currentMissions[0] = GetMission(0);
        currentMissions[1] = GetMission(1);
        currentMissions[2] = GetMission(2);

        MissionManager.instance.InitMissions();
    }

    /// <summary>
    /// The saved slot value is used as an index into allMission, while the sample's id is what gets
    /// recorded as selected.
    /// </summary>
    MissionSample GetMission(int pos)
    {
        int number = GameData.MissionData.instance.GetMissionSlot(pos);
        MissionSample result = allMission[number];
        selectedMissionsNumber.Add(result.id);
        return result;
    }

    public void ChangeMission(int pos)
    {
        int number = GetUnCompletedMissionNum(FirstIteration.False);


        // The picked id is used both as the selected entry and as the allMission index for the
        // slot.
        selectedMissionsNumber[pos] = number;
        currentMissions[pos] = allMission[number];
        GameData.MissionData.instance.OverwriteMissionSlots(number, pos);

        MissionManager.instance.ChangeMission(pos);
    }

    public void CompleteMission (int pos)
    {
        GameData.MissionData.instance.SetMissionComplete(currentMissions[pos].id);
        // The save is written at once, so a completion survives if the game quits before the next
        // save.
        PlayerPrefs.Save();
    }

    public void CheckCompleteMission()
    {
        if (!Advertisement.isShowing)
        {
            // The first completed slot shows the level panel and ends the loop. The end-game
            // screen appears only when the loop reaches slot 2 without finding a completed
            // mission.
            for (int i = 0; i < currentMissions.Length; i++)
            {
                if (GameData.MissionData.instance.MissionComplete(currentMissions[i].id))
                {
                    UIController.instance.ShowLevelPanel();
                    break;
                }
                if (i == 2)
                {
                    UIController.instance.EndGame();
                }
            }
        }
    }

    void GetRewards()
    {
        for (int i = 0; i < endRewardAnim.Length; i++)
        {
            endRewardAnim[i] = false;
        }

        for (int i = 0; i < currentMissions.Length; i++)
        {
            if (GameData.MissionData.instance.MissionComplete(currentMissions[i].id))
            {
                StartCoroutine(WaitAnim(i));
            }
        }
    }

    int GetUnCompletedMissionNum(FirstIteration firsIter)
    { 
        CutCompletedMissions();
        // Ids of uncompleted samples, so the slot gets one of them; with none left, sample 0 as before.
        int number = unCompletedMission.Count > 0 ? unCompletedMission[Random.Range(0, unCompletedMission.Count)].id : 0;

        // Rerolls while more than five missions remain uncompleted, until the id is not already in
        // a slot. With five or fewer, the first pick is returned even if it repeats a slot.
        while (unCompletedMission.Count > 5)
        {
            if (!selectedMissionsNumber.Contains(number))
            {
                if (firsIter == FirstIteration.True)
                {
                    selectedMissionsNumber.Add(number);
                }
                break;
            }
            number = unCompletedMission[Random.Range(0, unCompletedMission.Count)].id;
        }
        return number;
    }


    void CutCompletedMissions()
    {
        unCompletedMission.Clear();

        for(int i = 0; i < allMission.Length; i++)
        {
            // Each sample's completion is looked up by its array index, not by its id field.
            if(!GameData.MissionData.instance.MissionComplete(i))
            {
                unCompletedMission.Add(allMission[i]);
            }
        }
    }

    IEnumerator WaitAnim(int pos)
    {
        yield return new WaitUntil(() => endRewardAnim[pos]);
    }
}
