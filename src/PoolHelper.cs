/*
 * Links a pooled object to its Pool. SetPool keeps only the first pool it is given, and Utilize
 * returns the object to that pool.
 */
using UnityEngine;

public class PoolHelper : MonoBehaviour
{
    Pool pool;

    public void SetPool(Pool parentPool)
    {
        if (pool == null)
        {
            pool = parentPool;
        }
    }

    public void Utilize()
    {
        pool.ReturnToPool(transform);
    }
}
