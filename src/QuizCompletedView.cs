/*
 * Shows the end-of-quiz panel. Its title and description come from the current learning mode,
 * which formats the numbers it is given.
 */
using TMPro;
using UnityEngine;

public class QuizCompletedView : View
{
    [Header("End Quiz Screen")]
    [SerializeField]
    GameObject endQuizScreen;
    [SerializeField]
    TMP_Text endQuizScreen_titleText; 
    [SerializeField]
    TMP_Text endQuizScreen_descriptionText; 

    /// <summary>
    /// number2 defaults to 0 when only one figure is passed, such as the final score after fixing
    /// mistakes.
    /// </summary>
    public void ShowEndGameScreen(int number1, LearningMode learningMode, int number2 = 0)
    {
        endQuizScreen.SetActive(true);
        endQuizScreen_titleText.text = quizManager.learningMode.endScreenTitleText;
        endQuizScreen_descriptionText.text = quizManager.learningMode.GetEndScreenDescription(number1, number2);
    }

    public bool isEndGameScreenVisible()
    {
        return endQuizScreen.activeSelf;
    }
}
