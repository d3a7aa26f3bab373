using UnityEngine;

namespace GameData
{
    /// <summary>
    /// The mission sample chosen for each of the three slots and the missions completed, kept in PlayerPrefs.
    /// </summary>
    public class MissionData
    {
        static MissionData _instance;

        public static MissionData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MissionData();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The index into the mission samples saved for a slot; slot n starts with sample n.
        /// </summary>
        public int GetMissionSlot(int pos)
        {
            return PlayerPrefs.GetInt("MissionSlot_" + pos, pos);
        }

        public void OverwriteMissionSlots(int number, int pos)
        {
            PlayerPrefs.SetInt("MissionSlot_" + pos, number);
        }

        public void SetMissionComplete(int id)
        {
            PlayerPrefs.SetInt("MissionComplete_" + id, 1);
        }

        public bool MissionComplete(int id)
        {
            return PlayerPrefs.GetInt("MissionComplete_" + id, 0) == 1;
        }
    }
}
