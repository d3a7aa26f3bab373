using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A shuffled bag: hands out every item once, in random order, before any item repeats.
/// </summary>
public class FairRandomObject<T>
{
    T[] items;
    List<T> bag;

    public FairRandomObject(params T[] items)
    {
        this.items = items;
        bag = new List<T>();
    }

    /// <summary>
    /// The default value when there are no items.
    /// </summary>
    public T Next
    {
        get
        {
            if (items.Length == 0)
            {
                return default(T);
            }
            if (bag.Count == 0)
            {
                bag.AddRange(items);
            }
            int i = Random.Range(0, bag.Count);
            T item = bag[i];
            bag.RemoveAt(i);
            return item;
        }
    }
}
