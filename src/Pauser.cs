/*
 * Pauses and resumes by setting Time.timeScale to 0 or 1. A value of 0 also stops FixedUpdate from
 * running.
 */
using UnityEngine;

public class Pauser : MonoBehaviour
{
	public void Pause()
    {
        Time.timeScale = 0.0f;
    }

    public void UnPause()
    {
        Time.timeScale = 1.0f;
    }
}
