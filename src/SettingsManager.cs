/*
 * Stores a scroll speed in PlayerPrefs and applies it to the slider, its label and every listed
 * scroll rect.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    [Header("Scroll")]
    [SerializeField]
    private ScrollRect[] scrollRects;
    [SerializeField]
    private Slider scrollSpeedSlider;
    [SerializeField]
    private TMP_Text scrollSpeedText;

    private void Awake()
    {
        // GetFloat returns 0 for a missing key, so the first run stores 25. A saved 0 is also
        // replaced with 25.
        if(PlayerPrefs.GetFloat("scrollSpeed") == 0) 
        {
            PlayerPrefs.SetFloat("scrollSpeed", 25);
        } 

        UpdateScrollSpeed(PlayerPrefs.GetFloat("scrollSpeed"));
    }

    public void UpdateScrollSpeed(float scrollSpeed)
    {
        scrollSpeedText.text = scrollSpeed.ToString();
        scrollSpeedSlider.value = scrollSpeed;

        // Saved on every change, so the value is kept across sessions.
        PlayerPrefs.SetFloat("scrollSpeed", scrollSpeed);

        foreach (var scrollRect in scrollRects) 
        { 
            scrollRect.scrollSensitivity = scrollSpeed;
        }
    }
}
