/*
 * Copies a target's world position and rotation every frame, and can show exactly one of its
 * children by index.
 */
using UnityEngine;

public class TransformCloner : MonoBehaviour {

    public Transform target;

    void Update()
    {
        transform.position = target.position;
        transform.rotation = target.rotation;
    }

    public void SetActiveChild(int childNumber)
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(false);
        transform.GetChild(childNumber).gameObject.SetActive(true);
    }

}
