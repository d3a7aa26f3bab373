using UnityEngine;

/// <summary>
/// Shows the reward of the completed mission in its slot; collecting it pays the reward, puts a new mission in
/// the slot and hides the element.
/// </summary>
public class MissionElement : MonoBehaviour
{
    public int slotPosition;
    public bool dissapearead;

    void OnEnable()
    {
        dissapearead = false;
    }

    public void Collect()
    {
        MissionSample mission = MissionController.instance.currentMissions[slotPosition];

        if (mission.rewards == MissionSample.RewardsType.Coins)
        {
            GameData.CoinsData.instance.AddCoins(mission.rewardsValue);
        }
        else
        {
            for (int i = 0; i < mission.rewardsValue; i++)
            {
                PlayerLevelController.instance.AddLevelPoint();
            }
            PlayerLevelController.instance.SetCurrentLevelPoints();
        }

        MissionController.instance.ChangeMission(slotPosition);
        dissapearead = true;
        gameObject.SetActive(false);
    }
}
