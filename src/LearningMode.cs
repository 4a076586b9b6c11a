/*
 * Base learning mode that holds the score, highscore and end-screen title labels. By default
 * UpdateHighscore returns the given highscore unchanged and the end-screen description is empty.
 */
using UnityEngine;

public class LearningMode : MonoBehaviour
{
    public string scoreText { get; set; }
    public string highscoreText { get; set; }
    public string endScreenTitleText { get; set; }

    public virtual int UpdateHighscore(string quizName, QuizType quizType, int highscore = 0)
    {
        return highscore;
    }

    public virtual string GetEndScreenDescription(int number1, int number2)
    {
        return string.Empty;
    }
}
