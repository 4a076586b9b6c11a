/*
 * Base class for quiz types. It holds the UI manager, the quiz manager and its own view, and Awake
 * fills in the managers through Initialize. StartQuiz passes control to NewQuestion, which
 * subclasses override along with Continue and the answer checks. Shared helpers return a random
 * question ID, the next ID in order, or the first recorded mistake. The last two return -1 when
 * nothing is left, and subclasses treat -1 as the end of the quiz. UpdateScores chooses what the
 * score and highscore labels show based on the learning mode.
 */
using UnityEngine;

[System.Serializable]
public class QuizType : MonoBehaviour
{
    public View view { get; set; }
    public UIManagerNew uiManager {get; set; }
    public QuizManager quizManager { get; set; }
    public bool isSkipped { get; set; }

    public bool hasLearningMode = true;

    /// <summary>
    /// Awake's Initialize later overwrites both references with the managers found in the scene.
    /// </summary>
    public QuizType(UIManagerNew uIManager, QuizManager quizManager)
    {
        this.uiManager = uIManager;
        this.quizManager = quizManager;
        hasLearningMode = true;
    }

    //Get all the objects to reference once before the game starts
    public virtual void Initialize()
    {
        // FindAnyObjectByType returns any one matching object, so a single UIManagerNew and a
        // single QuizManager are expected in the scene.
        uiManager = FindAnyObjectByType<UIManagerNew>();
        quizManager = FindAnyObjectByType<QuizManager>();
        hasLearningMode = true;
    }

    void Awake()
    {
        Initialize();
    }

    //Initializes going through the questions in the selected quizData
    public virtual void StartQuiz()
    {
        NewQuestion();
    }

    //Prepares the next question and updates visuals
    public virtual void NewQuestion()
    {
        Debug.Log("base class new question called");
    }

    #region Paging button functions
    //Continues or checks the answer depending on the state of the uiManagerNew
    //The "main" button's action
    public virtual void Continue()
    {

    }

    //Goes back to the previous question or quiz when the answer is shown
    public virtual void Previous()
    {

    }
    #endregion

    public virtual void CheckGivenAnswer(string answer)
    {
    }

    public virtual void CheckAnswer(bool isSkipped = false)
    {
    }

    public virtual bool IsAnswerCorrect(string answer, string correctAnswer)
    {
        if (answer == correctAnswer)
        {
            return true;
        }

        return false;
    }

    public virtual void UpdateScores()
    {
        if (quizManager.learningMode is TestLearningMode)
        {
            // Shows the one-based number of the question about to be displayed. Right after
            // StartQuiz, ID -1 gives 1; with ID 2, before advancing to 3, it gives 4.
            view.UpdateScore(quizManager.currentQuestionID + 2);
            // In test mode the highscore slot shows the total number of questions.
            view.UpdateHighscore(quizManager.currentQuizName, quizManager.currentQuiz.questions.Count);
            return;
        }

        if (quizManager.learningMode is FixMistakesLearningMode)
        {
            view.UpdateScore(quizManager.score);
            // In fix-mistakes mode the highscore slot shows how many mistakes remain.
            view.UpdateHighscore(quizManager.currentQuizName, quizManager.mistakeIDs.Count);
            return;
        }

        if (quizManager.learningMode is PracticeLearningMode)
        {
            view.UpdateHighscore(quizManager.currentQuizName, quizManager.score);
            view.UpdateScore(quizManager.score);
        }
    }

    public int GetRandomQuestionID()
    {
        // The integer overload excludes the upper bound, so the result is 0 to Count-1.
        return Random.Range(0, quizManager.currentQuiz.questions.Count);
    }

    public int GetNextQuestionID()
    {
        // For example, with Count 5 and a current ID of 4, the result is -1.
        if(quizManager.currentQuestionID + 1 < quizManager.currentQuiz.questions.Count)
		{
            return quizManager.currentQuestionID + 1;
		}
        else
		{
            return -1;
		}
        
    }

    public int GetNextMistakeID()
    {
        if (quizManager.mistakeIDs.Count > 0)
        {
            // Always the first recorded mistake; it changes only once a correct answer removes
            // that mistake from the list.
            return quizManager.mistakeIDs[0];
        }
        else
        {
            return -1;
        }
    }

    public void SkipQuestion(bool isSkipped)
    {
        // Passes the flag on to CheckAnswer, which does nothing in this base class.
        CheckAnswer(isSkipped);
    }
}
