/*
 * Learning mode for replaying stored mistakes. It sets its score, highscore and end-screen title
 * labels in both the constructor and Awake, and its end-screen description reports how many
 * mistakes were fixed.
 */
using UnityEngine;

public class FixMistakesLearningMode : LearningMode
{
    public FixMistakesLearningMode()
    {
        scoreText = "Mistakes fixed: ";
        highscoreText = "Mistakes left: ";
        endScreenTitleText = "You fixed all your mistakes!";
    }
    private void Awake()
    {
        scoreText = "Mistakes fixed: ";
        highscoreText = "Mistakes left: ";
        endScreenTitleText = "You fixed all your mistakes!";
    }
    public override string GetEndScreenDescription(int number1, int number2)
    {
        return "You fixed " + number1 + " mistakes.";
    }
}
