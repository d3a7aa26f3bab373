/*
 * Holds the object's world y at 0 on every Update while locked is set. ExecuteInEditMode makes
 * this also apply while the object is edited in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeightLocker : MonoBehaviour
{
    public bool locked;
    Transform t;

    private void OnEnable ()
    {
        // The transform is cached on enable so that each Update reuses it.
        t = transform;
    }

    private void Update ()
    {
        if (locked)
        {
            Vector3 pos = t.position;
            pos.y = 0;
            t.position = pos;
        }
    }
}
