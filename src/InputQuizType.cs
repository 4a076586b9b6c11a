using UnityEngine;

/// <summary>
/// Quiz type where the learner either types an answer or places a pointer on the question image,
/// chosen per question by whether it has an image.
/// </summary>
public class InputQuizType : QuizType
{
    public bool isAnswerPlaced { get; set; }

    private bool isImagePointer;

    /// <summary>
    /// Unity creates MonoBehaviours itself and never calls this constructor, so Initialize repeats
    /// the view lookup.
    /// </summary>
    public InputQuizType(UIManagerNew uIManager, QuizManager quizManager) : base(uIManager, quizManager)
    {
        view = uiManager.GetView<InputQuizTypeView>();
    }

    void Awake()
    {
        Initialize();
    }

    //Get all the objects to reference once before the game starts
    public override void Initialize()
    {
        base.Initialize();
        view = uiManager.GetView<InputQuizTypeView>();
    }

    //Initializes going through the questions in the selected quizData
    public override void StartQuiz()
    {
        quizManager.score = 0;
        // Starts at -1 so the first GetNextQuestionID in test mode returns 0.
        quizManager.currentQuestionID = -1;

        quizManager.GetMistakes();
        UpdateScores();

        base.StartQuiz();
    }

    //Prepares the next question and updates visuals
    public override void NewQuestion()
    {
        //Reset the question UI back to type_answer state
        isAnswerPlaced = false;
        isImagePointer = false;

        ((InputQuizTypeView)view).HideAnswer();

        //Reset the inputTextInputField
        ((InputQuizTypeView)view).UpdateInputFieldText("");

        //Gets a question ID to show
        if (quizManager.learningMode is PracticeLearningMode)
        {
            // Practice draws with replacement, so a question can repeat and the quiz never ends on
            // its own.
            quizManager.currentQuestionID = GetRandomQuestionID();
        }
        else if (quizManager.learningMode is FixMistakesLearningMode)
        {
            quizManager.currentQuestionID = GetNextMistakeID();

            // -1 means no mistakes are left; the end screen shows and the UI block below is
            // skipped.
            if (quizManager.currentQuestionID == -1)
            {
                uiManager.Show<QuizCompletedView>(remember: false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(quizManager.score
                    , quizManager.learningMode);
            }
        }
        else if (quizManager.learningMode is TestLearningMode)
        {
            // Runs before the ID advances, so the shown number is the old ID plus 2, the question
            // about to appear, e.g. ID -1 shows 1.
            UpdateScores();
            quizManager.currentQuestionID = GetNextQuestionID();

            if (quizManager.currentQuestionID == -1)
            {
                uiManager.Show<QuizCompletedView>(remember: false);
                ((QuizCompletedView)uiManager.currentView).ShowEndGameScreen(
                        quizManager.currentQuiz.questions.Count - quizManager.mistakesCount
                        , quizManager.learningMode, quizManager.currentQuiz.questions.Count);
            }
        }

        //Update the input UI
        if (quizManager.currentQuestionID >= 0)
        {
            // A question with an image is always answered by pointing, never by typing.
            if (quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionImage != null)
            {
                isImagePointer = true;
            }
            else
            {
                isImagePointer = false;
            }

            ((InputQuizTypeView)view).ShowImagePointerUI(isImagePointer);
            ((InputQuizTypeView)view).UpdateInputQuestion(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]);

            //Change and update visuals depending if there is an image 
            if (quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionImage != null)
            {
                ((InputQuizTypeView)view).ShowImage(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionImage);
            }
            else
            {
                ((InputQuizTypeView)view).HideImage();
            }
        }
    }


    #region PagingButtons
    //When the main button (check or continue) is pressed
    public override void Continue()
    {
        // The same button checks first and advances on the second press, once the answer panel is
        // visible.
        if(((InputQuizTypeView)view).isAnswerVisible())
        {
            NewQuestion();
        }
        else
        {
            CheckAnswer(isSkipped);
        }
    }
    #region Checking and answering
    //Check if the givenAnswer is correct for type answer
    public override void CheckAnswer(bool isSkipped = false)
    {
        // A skip shows the first answer as correct and counts neither a mistake nor a point.
        if(isSkipped)
        {
            ((InputQuizTypeView)view).ShowAnswer(Correctness.skipped, ((InputQuizTypeView)view).inputTextInputField.text,
                    quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0], isImagePointer,
                    quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation);

            return;
        }
        bool isCorrect = false;

        //If the question has an image answerImage
        if (isImagePointer)
        {
            //If you clicked close enough to the x, y position
            if (Vector3.Distance(((InputQuizTypeView)view).GetAnswerPosition()
                        , quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation)
                        <= quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocationMargin)
            {
                // Equal empty strings always match, so this reuses IsAnswerCorrect only for its
                // side effects: showing the correct result and adding a point.
                isCorrect = IsAnswerCorrect("","");
            }
            else
            {
                isCorrect = false;
            }
        }
        //Check if it is a text answer
        else
        {
            //When the quiz is/is not case sensitive
            //Iterate through all the answers to see if it the givenanswer is within
            foreach (var answer in quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers)
            {
                // Stops at the first matching answer, so the score is raised at most once per
                // check.
                if (!isCorrect)
                {
                    if (quizManager.currentQuiz.isCaseSensitive)
                    {
                        isCorrect = IsAnswerCorrect(answer, ((InputQuizTypeView)view).inputTextInputField.text);
                    }
                    else
                    {
                        isCorrect = IsAnswerCorrect(answer.ToLower(), ((InputQuizTypeView)view).inputTextInputField.text.ToLower());
                    }
                }
            }
        }

        //Add to the mistakes
        if(!isCorrect)
        { 
            quizManager.mistakesCount++;
            quizManager.AddMistakeToList();

            // Outside mistake review a wrong answer resets the running score to zero, so practice
            // score is a streak.
            if(!(quizManager.learningMode is FixMistakesLearningMode))
            {
                quizManager.score = 0;
            }

            ((InputQuizTypeView)view).ShowAnswer(Correctness.wrong, ((InputQuizTypeView)view).inputTextInputField.text,
                    quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0], isImagePointer,
                    quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation);
        }

        //Change the score
        if(!(quizManager.learningMode is TestLearningMode))
        {
            UpdateScores();
        }
    }

    //IsAnswerCorrect for text answerss
    public override bool IsAnswerCorrect(string answer, string correctAnswer)
    {
        if (answer == correctAnswer)
        {
            ((InputQuizTypeView)view).ShowAnswer(Correctness.correct, ((InputQuizTypeView)view).inputTextInputField.text,
                    answer, isImagePointer, quizManager.currentQuiz.questions[quizManager.currentQuestionID].answerLocation);

            //Update ui
            quizManager.score++;

            if (quizManager.learningMode is FixMistakesLearningMode)
            {
                quizManager.RemoveMistakeFromList();
            }

            return true;
        }

        return false;
    }
    #endregion
    #endregion
}
