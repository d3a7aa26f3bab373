/*
 * Fires the Animator's StarAnimation trigger and keeps a flag that turns true when OnAnimationEnd
 * is called.
 */
using UnityEngine;

public class StarAnimationer : MonoBehaviour
{
    public bool animationEnded;

    public void OnAnimationEnd()
    {
        animationEnded = true;
    }

    public void StartAnimation()
    {
        GetComponent<Animator>().SetTrigger("StarAnimation");
    }

    public bool IsAnimationEnded()
    {
        return animationEnded;
    }
}
