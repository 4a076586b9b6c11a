/*
 * True-or-false quiz. Each question shows the statement "The answer to: question is answer". The
 * answer is either the question's own first answer or the first answer of a randomly chosen
 * question. StartQuiz resets the score and question ID, loads mistakes, refreshes the labels and
 * then calls NewQuestion. NewQuestion chooses an ID according to the learning mode and shows the
 * completed view when the helper returns -1. CheckGivenAnswer scores the player's string against
 * the statement's truth. Continue moves on only after a result has been shown.
 */
using UnityEngine;

public class TrueOrFalseQuizType : QuizType
{
    /// <summary>
    /// Whether the statement shown is true. bool.ToString gives "True" or "False", and that string
    /// is the correct answer checked against the player's input.
    /// </summary>
    private bool questionIsCorrect = false;

    public TrueOrFalseQuizType(UIManagerNew uIManager, QuizManager quizManager) : base(uIManager, quizManager)
    {
        view = uiManager.GetView<TrueOrFalseQuizTypeView>();
        questionIsCorrect = false;
    }

    void Awake()
    {
        Initialize();
    }

    //Get all the objects to reference once before the game starts
    public override void Initialize()
    {
        base.Initialize();
        questionIsCorrect = false;
        view = uiManager.GetView<TrueOrFalseQuizTypeView>();
    }

    //Initializes going through the questions in the selected quizData
    public override void StartQuiz()
    {
        quizManager.score = 0;
        // Starting at -1 makes GetNextQuestionID return 0 first in test mode.
        quizManager.currentQuestionID = -1;

        quizManager.GetMistakes();
        UpdateScores();
        
        base.StartQuiz();
    }

    //Prepares the next question and updates visuals
    public override void NewQuestion()
    {
        //Reset the question UI back to type_answer state
        ((TrueOrFalseQuizTypeView)view).HideAnswer();

        //Gets a question ID to show
        if (quizManager.learningMode is PracticeLearningMode)
        {
            // Practice mode can repeat questions and never reaches an end screen.
            quizManager.currentQuestionID = GetRandomQuestionID();
        }
        else if (quizManager.learningMode is FixMistakesLearningMode)
        {
            quizManager.currentQuestionID = GetNextMistakeID();

            // No mistakes are left. The ID stays -1, so the check further down stops the method
            // after the end screen is shown.
            if (quizManager.currentQuestionID == -1)
            {
                uiManager.Show<QuizCompletedView>(remember: false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(quizManager.score
                    , quizManager.learningMode);
            }
        }
        else if (quizManager.learningMode is TestLearningMode)
        {
            // Runs before advancing, so the label shows the number of the question about to
            // appear.
            UpdateScores();
            quizManager.currentQuestionID = GetNextQuestionID();

            if (quizManager.currentQuestionID == -1)
            {
                // The score passed in is the total minus mistakes. For example, 10 questions and 3
                // mistakes give 7 out of 10.
                uiManager.Show<QuizCompletedView>(remember: false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(
                        quizManager.currentQuiz.questions.Count - quizManager.mistakesCount
                        , quizManager.learningMode, quizManager.currentQuiz.questions.Count);
            }
        }

        // -1 means an end screen has been shown and there is no question to display.
        if (quizManager.currentQuestionID < 0)
        {
            return;
        }

        //randomly pick if a potentianl answer is correct, or received from another question
        questionIsCorrect = Random.value < 0.5f;

        string potentialAnswer;

        if(questionIsCorrect)
        {
            potentialAnswer = quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0];
        }
        else
        {
            // May pick the current question itself or another with the same answer, so the
            // statement is judged by the answer it shows.
            potentialAnswer =  quizManager.currentQuiz.questions[Random.Range(0, quizManager.currentQuiz.questions.Count)].answers[0];
            // IndexOf returns -1 when the answer is absent. A random answer that is among the
            // current question's answers therefore makes the statement true.
            questionIsCorrect = System.Array.IndexOf(quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers, potentialAnswer) >= 0;
        }

        ((TrueOrFalseQuizTypeView)view).UpdateInputQuestion("The answer to: " 
                + quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]
                + " is " 
                + potentialAnswer);

        // Showing or hiding the image also switches the question text between its small and large
        // layout in the view.
        if (quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionImage != null)
        {
            ((TrueOrFalseQuizTypeView)view).ShowImage(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionImage);
        }
        else
        {
            ((TrueOrFalseQuizTypeView)view).HideImage();
        }
    }

    #region PagingButtons

    //When the main button (check or continue) is pressed
    public override void Continue()
    {
        // Pressing the main button before answering does nothing.
        if(((TrueOrFalseQuizTypeView)view).isAnswerVisible())
        {
            NewQuestion();
        }
    }

    #region Checking and answering
    //Check if the givenAnswer is correct
    public override void CheckGivenAnswer(string answer)  
    {
        ((TrueOrFalseQuizTypeView)view).HideAnswer();

        // For example, the input "true" when questionIsCorrect is true matches "True" once both
        // are lowercased.
        if (!IsAnswerCorrect(answer, questionIsCorrect.ToString()))
        {
            quizManager.mistakesCount++;
            // Any wrong answer counts as a mistake, whatever the learning mode.
            quizManager.AddMistakeToList();

            // In fix-mistakes mode a wrong answer keeps the score; in the other modes it resets
            // the score to 0.
            if(!(quizManager.learningMode is FixMistakesLearningMode))
            {
                quizManager.score = 0;
            }

            ((TrueOrFalseQuizTypeView)view).ShowAnswer(Correctness.wrong, answer,
                quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0],
                false,
                quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation);
        }

         // Runs for right and wrong answers alike.
         UpdateScores();
    }

    public override bool IsAnswerCorrect(string answer, string correctAnswer)
    {
        Debug.Log(answer.ToLower() + " ?= " + correctAnswer.ToLower());
        // The comparison ignores case on both sides.
        if (answer.ToLower() == correctAnswer.ToLower())
        {
            ((TrueOrFalseQuizTypeView)view).ShowAnswer(Correctness.correct,
                answer,
                correctAnswer,
                false,
                quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation);

            // The score goes up before the mistake is removed; on a wrong answer the caller
            // handles the score instead.
            quizManager.score++;

            if (quizManager.learningMode is FixMistakesLearningMode)
            {
                // Removing the mistake lets GetNextMistakeID move on to the next recorded mistake.
                quizManager.RemoveMistakeFromList();
            }
            return true;
        }

        return false;
    }
    #endregion
    #endregion
}
