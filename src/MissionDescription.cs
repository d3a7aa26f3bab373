/*
 * Shows the description of the mission in slotPosition on this Text. It is filled in Start, and
 * after that on every re-enable, so it follows slot changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionDescription : MonoBehaviour
{
    public int slotPosition;

    bool activated;

    Text t;

    void Init()
    {
        t = GetComponent<Text>();
    }

    void Awake()
    {
        Init();
    }


    void OnEnable()
    {
        // OnEnable runs before Start, so the first fill is left to Start, and later enables
        // refresh the text once activated is set.
        if(activated)
        {
            GetDescription();
        }
    }

    void Start()
    {
        GetDescription();
        activated = true;
    }

    public void GetDescription()
    {
        t.text = MissionController.instance.currentMissions[slotPosition].description;
    }
}
