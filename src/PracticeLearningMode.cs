using UnityEngine;

/// <summary>
/// Mode that stores a best score for each quiz and quiz type in PlayerPrefs.
/// </summary>
public class PracticeLearningMode : LearningMode
{
    public PracticeLearningMode()
    {
        scoreText = "Score: ";
        highscoreText = "Highscore: ";
    }
    private void Awake()
    {
        scoreText = "Score: ";
        highscoreText = "Highscore: ";
    }

    /// <summary>
    /// The key joins the quiz name, the quiz type's ToString text and "highscore"; a missing key
    /// reads as 0, so only a positive score is ever saved.
    /// </summary>
    public override int UpdateHighscore(string quizName, QuizType quiztype, int highscore = 0)
    {
        //if highscore is higher then the current playerprefs highscore data
        if (highscore > PlayerPrefs.GetInt(quizName + quiztype + "highscore"))
        {
            //set the highscore.
            PlayerPrefs.SetInt(quizName + quiztype + "highscore", highscore);
            Debug.Log("new highscore set.");
        }
        //then return the highscore that has been stored
        return PlayerPrefs.GetInt(quizName + quiztype + "highscore");
    }
}
