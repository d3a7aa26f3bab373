/*
 * Keeps inactive instances of prefabs under this object. InitPool fills the pool, tagging each
 * instance with a PoolHelper that points back here. GetFromPool hands out a random instance and
 * makes it active. ReturnToPool takes an instance back and deactivates it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pool : MonoBehaviour
{
	public string poolName;
	public int poolSize;
	public Transform[] prefabs;

    List<Transform> pool;

    public Transform GetFromPool()
    {
        // With an empty pool, Range(0, 0) returns 0 and the pool[0] read on the next line throws.
        int newItemIndex = Random.Range(0, pool.Count);
        Transform newItem = pool[newItemIndex];
        //я оставляю дырку с конца списка
        pool[newItemIndex] = pool[pool.Count - 1];
        pool.RemoveAt(pool.Count - 1);
        // The item stays a child of the pool, and the caller must place it.
        newItem.gameObject.SetActive(true);

        return newItem;
    }

    public void ReturnToPool(Transform obj)
    {
        obj.SetParent(transform);
        obj.gameObject.SetActive(false);
        pool.Add(obj);
    }

    public void InitPool()
    {
        int pointer = 0;
        pool = new List<Transform>(poolSize);
        for (int i = 0; i < poolSize; ++i)
        {
            var newObject = Instantiate(prefabs[pointer]);
            PoolHelper helper = newObject.gameObject.AddComponent<PoolHelper>();
            helper.SetPool(this);
            newObject.gameObject.SetActive(false);
            pool.Add(newObject);

            // Cycles through the prefabs: 3 prefabs with poolSize 7 give 0, 1, 2, 0, 1, 2, 0.
            pointer = (pointer + 1) % prefabs.Length;
            newObject.SetParent(transform);
        }
    }
}
