/*
 * Fills the stats list when its object is enabled and clears the rows when it is disabled.
 */
using UnityEngine;

public class StatsDestroyer : MonoBehaviour
{
    public void OnEnable()
    {
        StatsController.instance.UpdateStats();
    }

    void OnDisable()
    {
        StatsController.instance.UpdateStats();
        StatsController.instance.DestroyChild();
    }

}
