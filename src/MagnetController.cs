/*
 * Shows the remaining magnet time as a bar. DecreaseDuration, called once for each elapsed frame,
 * subtracts the frame time, shrinks the bar and removes the magnet from PlayerStats when the time
 * falls below zero. SetDuration restarts the timer, and Awake uses it to start at 10 seconds.
 */
using UnityEngine;

public class MagnetController : MonoBehaviour 
{
    public Transform slider;

    RectTransform sliderRectTransform;

    float minSliderValue;
    float maxSliderValue;
    float currentSliderValue;

    float initalDuration;
    float currentDuration;

    private void Awake()
    {
        sliderRectTransform = slider.GetComponent<RectTransform>();

        minSliderValue = 0;
        maxSliderValue = 100;
        currentSliderValue = maxSliderValue;

        SetDuration(10);
    }

    public void DecreaseDuration()
    {
        currentDuration-= Time.deltaTime;

        UpdateSliderValue();

        // This check runs on every call, so RemoveMagnet is requested again each time the timer is
        // already below zero.
        if (currentDuration < 0)
        {

            PlayerStats.instance.RemoveMagnet();
        }
    }

    void UpdateSliderValue()
    {
        // This equals 100 minus 100 times current divided by initial. With an initial time of 10
        // and a current time of 2.5 it gives 75, so the bar's right edge moves in by 75.
        currentSliderValue = maxSliderValue - maxSliderValue / (initalDuration / currentDuration);

        sliderRectTransform.offsetMax = new Vector2(-currentSliderValue, 0);
    }

    public void SetDuration(float initalDuration)
    {
        this.initalDuration = initalDuration;
        currentDuration = initalDuration;

        UpdateSliderValue();
    }
}
