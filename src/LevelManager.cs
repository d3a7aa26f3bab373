/*
 * Relays game state changes through Inspector events, fired through the Fire methods, and handles
 * pausing by setting Time.timeScale. Init is fired from Start. UnPauseTimer shows a 3-2-1
 * countdown before it restores the time scale, and the pause button is disabled during the
 * countdown so the countdown cannot overlap a new pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

public class LevelManager : MonoBehaviour 
{
    public Button pauseButton;

    public UnityEvent initGameEvent;
    public UnityEvent startGameEvent;
    public UnityEvent pauseGameEvent;
    public UnityEvent resumeGameEvent;
    public UnityEvent showMainMenuEvent;

    public Text unPauseTimer;

    void Start()
    {
        FireInitGame();
    }

    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void UnPause()
    {
        Time.timeScale = 1;
    }

    public void UnPauseTimer(float n)
    {
        StartCoroutine(UnPauseTimerCoroutine(n));
    }

    IEnumerator UnPauseTimerCoroutine(float n)
    {
        pauseButton.interactable = false;

        unPauseTimer.text = "3";
        // Real-time waits are needed because timeScale is 0 while paused, and scaled waits would
        // not finish. With n=1 the countdown lasts three seconds.
        yield return new WaitForSecondsRealtime(n);
        unPauseTimer.text = "2";
        yield return new WaitForSecondsRealtime(n);
        unPauseTimer.text = "1";
        yield return new WaitForSecondsRealtime(n);
        unPauseTimer.text = string.Empty;

        UnPause();

        pauseButton.interactable = true;
    }

    public void FireInitGame()
    {
        initGameEvent.Invoke();
    }

    public void FireStartGame()
    {
        startGameEvent.Invoke();
    }

    public void FirePauseGame()
    {
       pauseGameEvent.Invoke();
    }

    public void FireResumeGame()
    {
       resumeGameEvent.Invoke();
    }

    public void FireShowMainMenu()
    {
        showMainMenuEvent.Invoke();
    }
}
