/*
 * Shows a flashcard's text and a "current / max" counter. The card's text component is looked up
 * once in Awake, so UpdateFlashcardText needs Awake to have run first.
 */
using TMPro;
using UnityEngine;

public class FlashcardQuizTypeView : View
{
    [Header("Flashcard")]
    [SerializeField]
    TMP_Text flashcardCountText;
    [SerializeField]
    GameObject flashcard;

    public TMP_Text FlashcardText { get; private set; }

    public override void Awake()
    {
        base.Awake();

        FlashcardText = flashcard.GetComponentInChildren<TMP_Text>();
    }

    public void UpdateFlashcardText(string text)
    {
        FlashcardText.text = text;
    }

    public void UpdateFlashcardCountText(string currentCount, string maxCount)
    {
        // For example, "3" and "10" give "3 / 10".
        flashcardCountText.text = currentCount + " / " + maxCount;
    }
}
