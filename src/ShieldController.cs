/*
 * Drives the shield's countdown bar. SetDuration starts the timer, each DecreaseDuration call
 * subtracts one frame's time and redraws the bar, and the shield is removed from PlayerStats once
 * the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;



public class ShieldController : MonoBehaviour
{

    public Transform slider;

    private RectTransform sliderRectTransform;

    private float minSliderValue;
    private float maxSliderValue;
    private float currentSliderValue;


    private float initalDuration;
    private float currentDuration;


    void Awake()
    {
        sliderRectTransform = slider.GetComponent<RectTransform>();
        minSliderValue = 0f;
        maxSliderValue = 100f;
        currentSliderValue = maxSliderValue;

        SetDuration(10f);

    }



    public void DecreaseDuration()
    {
        currentDuration -= Time.deltaTime;
        UpdateSliderValue();

        if (currentDuration < 0f)
        {
            PlayerStats.instance.RemoveShield();
        }
    }

    private void UpdateSliderValue()
    {
        // The value is the emptied share of 100: with 10 s set and 5 s left, 100 - 100 / (10 / 5)
        // = 50, so the bar's right edge moves in by 50.
        currentSliderValue = maxSliderValue - ((maxSliderValue) / (initalDuration / currentDuration));
        sliderRectTransform.offsetMax = new Vector2(-currentSliderValue, 0f);
    }


    public void SetDuration(float initalDuration)
    {
        this.initalDuration = initalDuration;
        this.currentDuration = initalDuration;
        UpdateSliderValue();
    }

}
