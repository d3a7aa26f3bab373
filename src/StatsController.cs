/*
 * Keeps lifetime player counters, one per StatName, loaded from PlayerPrefs in Awake under each
 * value's name. Gameplay code adds to or sets the counters in memory. SavePlayerStats writes them
 * back, and UpdateStats turns them into text rows under StatsListTransform.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class StatsController : MonoBehaviour {

	private static StatsController _instance;

	public static StatsController instance {
		get{ return _instance; }
	}

    public Transform StatsListTransform;
    public GameObject Stat;

    public enum StatName
    {
        TotalDistance,
        HighScore,
        TotalWalkedDistance,
        TotalFlewDistance,
        DeathsCount,
        TotalCoinsCollected,
        TotalGoodiesCollected,
        TotalLaserDeaths,
        TotalSawDeaths,
        TotalMissileDeaths,
    }

    Dictionary<StatName, int> dictionary = new Dictionary<StatName, int>();

    void Awake()
    {
        _instance = this;

        foreach(StatName i in Enum.GetValues(typeof(StatName)))
        {
            dictionary[i] = PlayerPrefs.GetInt(i.ToString() , 0);
        }
            
    }


    public void AddStat(StatName statName, int value = 1)
    {
        // Awake fills every enum value, so the key always exists. The amount defaults to 1.
        dictionary[statName] += value;
    }

    public void SetStat(StatName statName, int value)
    {
        dictionary[statName] = value;
    }

    public void SavePlayerStats()
    {
        foreach(StatName i in Enum.GetValues(typeof(StatName)))
        {
            PlayerPrefs.SetInt(i.ToString() , dictionary[i]);
        }
        PlayerPrefs.Save();
        // Reloads what was just written, leaving each counter equal to its saved value.
        foreach (StatName i in Enum.GetValues(typeof(StatName)))
        {
            dictionary[i] = PlayerPrefs.GetInt(i.ToString(), 0);
        }
    }


    public List<string> Stats
    {
        get
        {
            List<string> list = new List<string>();
            // Splits the PascalCase enum name into words: TotalWalkedDistance with a value of 5
            // becomes "Total Walked Distance : 5".
            Regex regex = new Regex(@"[A-z][a-z]+");
            foreach (StatName i in Enum.GetValues(typeof(StatName)))
            {
                string statNameInString = string.Empty;
                foreach (var m in regex.Matches(i.ToString()))
                {
                    statNameInString += m.ToString() + " ";
                }
                statNameInString += ": ";
                statNameInString += dictionary[i];

                list.Add(statNameInString);


            }
            return list;
        }
    }

    public void UpdateStats()
    {
        DestroyChild();
        foreach(string stat in Stats)
        {
            GameObject go = Instantiate(Stat);
            go.transform.SetParent(StatsListTransform);
            // SetParent keeps world scale by default, so the row's scale is reset to one under its
            // new parent.
            go.GetComponent<RectTransform>().transform.localScale = Vector3.one;
            Text text = go.GetComponentInChildren<Text>();
            text.text = stat;
        }
    }

    public void DestroyChild()
    {
        // Destroy takes effect at the end of the frame, so the old rows still exist while
        // UpdateStats adds new ones.
        foreach (Transform child in StatsListTransform.transform)
        {
            Destroy(child.gameObject);
        }
    }

}
