/*
 * In Awake, collects child Pool components into a static dictionary keyed by poolName, then fills
 * each pool. GetPoolByName can be used only after this Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    static PoolManager _instance;

    public static PoolManager instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Static, so any later PoolManager's Awake replaces it, even though _instance keeps the first
    /// manager.
    /// </summary>
    static Dictionary<string, Pool> pools;

    public static Pool GetPoolByName(string poolName)
    {
        return pools[poolName];
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        pools = new Dictionary<string, Pool>();
        Pool[] tmpPools = GetComponentsInChildren<Pool>();

        foreach (var item in tmpPools)
        {
            // Dictionary.Add throws ArgumentException if two pools share a name.
            pools.Add(item.poolName, item);
        }

        InitPools();
    }
    

	void InitPools()
	{
        Pool[] tmpPools = GetComponentsInChildren<Pool>();

        foreach (var item in tmpPools)
        {
            item.InitPool();
        }
    }
}
