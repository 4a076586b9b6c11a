/*
 * Runs the catch-the-answer game. Each new question queues its correct answer on the
 * AnswerObjectSpawner, with random wrong answers from the quiz's questions before and after it,
 * while the player moves left and right to catch them. Caught answers arrive through
 * CheckGivenAnswer: a correct one adds a point and moves on at once, and a wrong one counts and
 * stores a mistake and, outside fix-mistakes mode, resets the score. The learning mode picks the
 * next question, and a result of -1 ends the quiz on the completed view.
 */
using UnityEngine;

public class CatchTheAnswerQuizType : QuizType
{
    GameObject playerObject;

    //Player Settings
    private float speed;
    private float xMargin;
    private int amountOfWrongAnswers;

    AnswerObjectSpawner answerObjectSpawner;

    public CatchTheAnswerQuizType(UIManagerNew uIManager, QuizManager quizManager) : base(uIManager, quizManager)
    {
        view = uiManager.GetView<CatchTheAnswersQuizTypeView>();
        speed = 6f;
        xMargin = 150f;
        playerObject = ((CatchTheAnswersQuizTypeView)view).GetPlayerObject();
        answerObjectSpawner = ((CatchTheAnswersQuizTypeView)view).GetAnswerObjectSpawner();
    }

    void Awake()
    {
        Initialize();
    }

    public override void Initialize()
    {
        base.Initialize();
        // Sets the same view, speed, margin, player and spawner references as the constructor,
        // after the base setup has run.
        view = uiManager.GetView<CatchTheAnswersQuizTypeView>();
        speed = 6f;
        xMargin = 150f;
        playerObject = ((CatchTheAnswersQuizTypeView)view).GetPlayerObject();
        answerObjectSpawner = ((CatchTheAnswersQuizTypeView)view).GetAnswerObjectSpawner();
    }

    public override void StartQuiz()
    {
        // Score and question ID are reset before the shared start. Stored mistake IDs for this
        // quiz are reloaded from PlayerPrefs so fix-mistakes mode has its list.
        quizManager.score = 0;
        quizManager.currentQuestionID = -1;
        quizManager.GetMistakes();
        UpdateScores();

        ((CatchTheAnswersQuizTypeView)view).ResetCatchTheAnswersUI();

        base.StartQuiz();
    }

    public override void NewQuestion()
    {
        if (quizManager.learningMode is PracticeLearningMode)
        {
            quizManager.currentQuestionID = GetRandomQuestionID();
        }
        else if (quizManager.learningMode is FixMistakesLearningMode)
        {
            quizManager.currentQuestionID = GetNextMistakeID();
            if(quizManager.currentQuestionID == -1)
            {
                // In fix-mistakes mode the end screen gets the current score and 0 as its second
                // number.
                uiManager.Show<QuizCompletedView>(false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(quizManager.score, quizManager.learningMode, 0);
            }
        }
        else if (quizManager.learningMode is TestLearningMode)
        {
            UpdateScores();
            quizManager.currentQuestionID = GetNextQuestionID();
            if (quizManager.currentQuestionID == -1)
            {
                // The correct count is question count minus mistakes: 10 questions with 3 wrong
                // catches gives 7 out of 10.
                uiManager.Show<QuizCompletedView>(false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(quizManager.currentQuiz.questions.Count - quizManager.mistakesCount, quizManager.learningMode, quizManager.currentQuiz.questions.Count);
            }
        }

        // Every answer already falling loses its refill flag, so only answers queued for the new
        // question can call SpawnNewAnswers when they drop out.
        foreach (GameObject fallingAnswerObject in ((CatchTheAnswersQuizTypeView)view).fallingAnswerObjects)
        {
            fallingAnswerObject.GetComponent<AnswerObject>().spawnNewAnswersOnDestroy = false;
        }
        // -1 means the quiz has just ended above, so nothing is spawned and no question is indexed
        // with -1.
        if (quizManager.currentQuestionID == -1)
        {
            return;
        }
        SpawnNewAnswers();
        ((CatchTheAnswersQuizTypeView)view).UpdateCatchTheAnswerText(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]);
    }

    public void SpawnNewAnswers(bool resetSpawnPosition = false)
    {
        // Integer Random.Range excludes the upper bound, so 0 to 4 wrong answers are queued before
        // the correct one.
        amountOfWrongAnswers = Random.Range(0, 5);
        for (int i = 0; i < amountOfWrongAnswers; i++)
        { 
            int randomWrongAnswer = Random.Range(0, quizManager.currentQuiz.questions.Count);
            Debug.Log(answerObjectSpawner);
            Debug.Log(quizManager);
            answerObjectSpawner.AddAnswerToSpawnList(quizManager.currentQuiz.questions[randomWrongAnswer].answers[0], false);
        }
        answerObjectSpawner.AddAnswerToSpawnList(quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0], true);

        // If no wrong answers came first, at least one follows, so the correct answer is never
        // alone. Each batch holds 2 to 9 answers.
        int minimumWrong = 0;
        if(amountOfWrongAnswers == 0)
        {
            minimumWrong = 1;
        }
        amountOfWrongAnswers = Random.Range(minimumWrong, 5);
        for (int i = 0; i < amountOfWrongAnswers; i++)
        {
            int randomWrongAnswer = Random.Range(0, quizManager.currentQuiz.questions.Count);
            answerObjectSpawner.AddAnswerToSpawnList(quizManager.currentQuiz.questions[randomWrongAnswer].answers[0], false);
        }
    }

    public override void CheckGivenAnswer(string answer)
    {
        // IsAnswerCorrect handles the correct case itself, including the move to the next
        // question, so only the wrong case is handled here.
        if (IsAnswerCorrect(answer, quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0]) == false)
        {
            quizManager.mistakesCount += 1;
            quizManager.AddMistakeToList();

            if (quizManager.learningMode is not FixMistakesLearningMode)
                quizManager.score = 0;

            ((CatchTheAnswersQuizTypeView)view).ShowAnswer(Correctness.wrong);
        }
        UpdateScores();
    }

    public override bool IsAnswerCorrect(string answer, string correctAnswer)
    {
        // An answer counts only if it exactly matches the question's first answer string.
        if (answer == correctAnswer)
        {
            ((CatchTheAnswersQuizTypeView)view).ShowAnswer(Correctness.correct);

            quizManager.score += 1;

            if (quizManager.learningMode is FixMistakesLearningMode)
            {
                // In fix-mistakes mode a correct answer removes the current question from the
                // stored mistakes.
                quizManager.RemoveMistakeFromList();
            }

            // The next question is set before this returns, so UpdateScores in CheckGivenAnswer
            // already sees the new point.
            NewQuestion();

            return true;
        }
        return false;
    }

    public void MoveRight()
    {
        
        // Each call moves 6 units while the player is left of half the screen width minus 150,
        // which is 810 on a 1920-wide screen.
        if(playerObject.transform.localPosition.x < (Screen.width / 2) - xMargin)
        {
            playerObject.transform.localPosition += Vector3.right * speed;
        }
    }

    public void MoveLeft()
    {
        
        if (playerObject.transform.localPosition.x > -(Screen.width / 2) + xMargin)
        {
            playerObject.transform.localPosition += Vector3.left * speed;
        }
    }
}
