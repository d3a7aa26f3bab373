/*
 * Holds the run state, whether started and dead, the distance reached, and stacks of up to three
 * shields and three magnets. Each stack entry is an icon made from a prefab, with a controller
 * that counts down its duration. Update calls MissionManager.CheckMissions every frame and ticks
 * the top shield and the top magnet. Init clears the last run's stacks, then rebuilds the icons
 * with durations from the PowerUpData levels. Awake needs magnetColliderTransform to carry a
 * CircleCollider2D.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
    static PlayerStats _instance;

    public static PlayerStats instance
    {
        get
        {
            return _instance;
        }
    }

    bool start;
    bool dead;
    /// <summary>
    /// The player's x rounded down, for example 12.7 gives 12.
    /// </summary>
    int distance;

    public Animator shieldAnimator;
    public Transform shieldPrefab;
    public Transform shieldsPanel;
    List<GameObject> shieldGameObjectsList;
    List<ShieldController> shieldControllersList;
    int maxShieldsCount;
    int currentShieldsCount;
    float shieldDuration;

    public Transform magnetColliderTransform;
    public Animator magnetAnimator;
    public Transform magnetPrefab;
    public Transform magnetsPanel;
    List<GameObject> magnetGameObjectsList;
    List<MagnetController> magnetControllersList;
    int maxMagnetsCount;
    int currentMagnetsCount;
    float magnetDuration;
    CircleCollider2D magnetCollider;
    float magnetBaseRadius;
    void Awake()
    {
        _instance = this;

        dead = false;
        start = false;

        shieldGameObjectsList = new List<GameObject>();
        shieldControllersList = new List<ShieldController>();
        magnetGameObjectsList = new List<GameObject>();
        magnetControllersList = new List<MagnetController>();
        magnetCollider = magnetColliderTransform.GetComponent<CircleCollider2D>();
        magnetBaseRadius = magnetCollider.radius;
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        distance = Mathf.FloorToInt(transform.position.x);
        // Runs mission checks every frame.
        MissionManager.instance.CheckMissions();

        UpdateShields();

        UpdateMagnets();
       
    }
    public void Init()
    {
        dead = false;
        start = false;
        // A new run starts without the last run's shields and magnets.
        while (Immortal()) RemoveShield();
        while (Magnetic()) RemoveMagnet();
        LoadShields();
        LoadMagnets();
    }
    /// <summary>
    /// Clearing start as well stops PlayerController from applying the jetpack and horizontal
    /// speed.
    /// </summary>
    public void KillPlayer()
    {
        dead = true;
        start = false;
    }

    /// <summary>
    /// Sets start to true directly, so the revived player moves without anything else being needed.
    /// </summary>
    public void RevivePlayer()
    {
        dead = false;
        start = true;
        PlayerController.instance.RevivePlayer();
    }

    public bool Dead()
    {
        return dead;
    }

    public bool Started()
    {
        return start;
    }

    #region SHIELD

    public bool Immortal()
    {
        return currentShieldsCount > 0;
    }

    public void RemoveShield()
    {
        // Stays at 0 rather than going negative. Removing at 0 also triggers ShieldOff again.
        currentShieldsCount = (currentShieldsCount - 1 > 0) ? currentShieldsCount - 1 : 0;
        RecalcShields();

        if (!Immortal())
        {
            // Both triggers are reset before one is set, so a pending opposite trigger can't fire
            // afterwards.
            shieldAnimator.ResetTrigger("ShieldOn");
            shieldAnimator.ResetTrigger("ShieldOff");
            shieldAnimator.SetTrigger("ShieldOff");
        }
    }

    public void AddShield()
    {
        // Checked before the count rises, so the ShieldOn animation plays only on the step from 0
        // to 1.
        if (!Immortal())
        {
            shieldAnimator.ResetTrigger("ShieldOn");
            shieldAnimator.ResetTrigger("ShieldOff");
            shieldAnimator.SetTrigger("ShieldOn");
        }

        // Capped at maxShieldsCount. Adding at 3 keeps the count at 3, but RecalcShields still
        // resets every active icon to full duration.
        currentShieldsCount = (currentShieldsCount + 1 < maxShieldsCount) ? currentShieldsCount + 1 : maxShieldsCount;
        RecalcShields();
    }

    public void RecalcShields()
    {
        int i;

        // The first currentShieldsCount icons are shown with full duration and the rest are
        // hidden. Both lists must hold maxShieldsCount items, as LoadShields makes them.
        for (i = 0; i < currentShieldsCount; ++i)
        {
            shieldGameObjectsList[i].SetActive(true);
            shieldControllersList[i].SetDuration(shieldDuration);
        }
        for (; i < maxShieldsCount; ++i)
        {
            shieldGameObjectsList[i].SetActive(false);
        }
    }

    public void UpdateShields()
    {
        if (Immortal())
        {
            // Only the newest active shield counts down. What happens when it runs out is up to
            // ShieldController.
            shieldControllersList[currentShieldsCount - 1].DecreaseDuration();
        }
    }

    public void LoadShields()
    {
        foreach (var item in shieldGameObjectsList)
        {
            // Icons from an earlier load are destroyed before new ones are made, so repeated loads
            // don't pile up.
            Destroy(item);
        }
        shieldGameObjectsList.Clear();
        shieldControllersList.Clear();

        maxShieldsCount = 3;
        // For example, shield level 2 gives 6 + 4 × 2 = 14.
        shieldDuration = 6 + 4 * GameData.PowerUpData.instance.GetCurrentLevel("Shield");
            
        for (int i = 0; i < maxShieldsCount; ++i)
        {
           var shieldTransform = Instantiate(shieldPrefab);
            shieldTransform.SetParent(shieldsPanel);
            shieldTransform.localScale = Vector3.one;
            shieldTransform.SetAsLastSibling();
            shieldTransform.gameObject.SetActive(false);

            shieldGameObjectsList.Add(shieldTransform.gameObject);
            shieldControllersList.Add(shieldTransform.GetComponent<ShieldController>());
        }
            
        UpdateShields();
    }
    #endregion

    #region MAGNET
    public bool Magnetic()
    {
        return currentMagnetsCount > 0;
    }

    public void RemoveMagnet()
    {
        currentMagnetsCount = (currentMagnetsCount - 1 > 0) ? currentMagnetsCount - 1 : 0;
        RecalcMagnets();


        if (!Magnetic())
        {
            // Disabling the collider object turns the magnet's reach off together with its
            // animation.
            magnetAnimator.SetTrigger("MagnetOff");
            magnetColliderTransform.gameObject.SetActive(false);
        }
    }

    public void AddMagnet()
    {
        if (!Magnetic())
        {
            magnetAnimator.SetTrigger("MagnetOn");
            magnetColliderTransform.gameObject.SetActive(true);
        }

        // Capped in the same way as shields, and also resets every active magnet's duration.
        currentMagnetsCount = (currentMagnetsCount + 1 < maxMagnetsCount) ? currentMagnetsCount + 1 : maxMagnetsCount;
        RecalcMagnets();
    }

    public void RecalcMagnets()
    {
        int i;
        for (i = 0; i < currentMagnetsCount; ++i)
        {
            magnetGameObjectsList[i].SetActive(true);
            magnetControllersList[i].SetDuration(magnetDuration);
        }
        for (; i < maxMagnetsCount; ++i)
        {
            magnetGameObjectsList[i].SetActive(false);
        }
    }

    public void UpdateMagnets()
    {
        if (Magnetic())
        {
            // Only the newest active magnet counts down.
            magnetControllersList[currentMagnetsCount - 1].DecreaseDuration();
        }
    }

    public void LoadMagnets()
    {
        foreach (var item in magnetGameObjectsList)
        {
            Destroy(item);
        }
        magnetGameObjectsList.Clear();
        magnetControllersList.Clear();

        maxMagnetsCount = 3;
        // For example, magnet level 1 gives 15 + 8 × 1 = 23.
        magnetDuration = 15 + 8 * GameData.PowerUpData.instance.GetCurrentLevel("Magnet");
        // The collider's own radius plus 10 per magnet level, however often it loads.
        magnetCollider.radius = magnetBaseRadius + 10 * GameData.PowerUpData.instance.GetCurrentLevel("Magnet");

        for (int i = 0; i < maxMagnetsCount; ++i)
        {
            var magnetTransform = Instantiate(magnetPrefab);
            magnetTransform.SetParent(magnetsPanel);
            magnetTransform.localScale = Vector3.one;
            magnetTransform.SetAsLastSibling();
            magnetTransform.gameObject.SetActive(false);

            magnetGameObjectsList.Add(magnetTransform.gameObject);
            magnetControllersList.Add(magnetTransform.GetComponent<MagnetController>());
        }

        UpdateMagnets();
    }

    #endregion

}
