/*
 * Learning mode for a test run. It sets question-progress labels in both the constructor and
 * Awake, and its end screen reads, for example, "You got 7 out of 10 correct."
 */
using UnityEngine;

public class TestLearningMode : LearningMode
{
    public TestLearningMode()
    {
        scoreText = "Question: ";
        highscoreText = "Total questions: ";
        endScreenTitleText = "Test Finished";
    }

    private void Awake()
    {
        scoreText = "Question: ";
        highscoreText = "Total questions: ";
        endScreenTitleText = "Test Finished";
    }

    public override string GetEndScreenDescription(int number1, int number2)
    {
        return "You got " + number1 + " out of " + number2 + " correct.";
    }
}
