/*
 * Flashcard quiz with no learning mode. The current question ID steps forward or back through the
 * quiz, each card first shows its first question string, and Continue flips it to the first answer
 * and back. A counter shows the position as a 1-based index over the question count.
 */
using UnityEngine;

public class FlashcardQuizType : QuizType
{
    public FlashcardQuizType(UIManagerNew uIManager, QuizManager quizManager) : base(uIManager, quizManager) 
    { 
        view = uiManager.GetView<FlashcardQuizTypeView>();
        hasLearningMode = false;
    }

    private void Awake()
    {
        Initialize();
    }

    public override void Initialize()
    {
        base.Initialize();
        view = uiManager.GetView<FlashcardQuizTypeView>();
        hasLearningMode = false;
    }

    public override void StartQuiz()
    {
        // Starting at -1 means the next NewQuestion moves to question 0.
        quizManager.currentQuestionID = -1;

        base.StartQuiz();
    }

    public override void NewQuestion()
    {
        // On the last card the ID stays at Count - 1 and only the counter is refreshed.
        if (quizManager.currentQuestionID < quizManager.currentQuiz.questions.Count - 1)
        {
            quizManager.currentQuestionID += 1;
            ((FlashcardQuizTypeView)view).UpdateFlashcardText(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]);
        }
        UpdateFlashcardCount();
    }

    public override void Continue()
    {
        // Which side is showing is read from the displayed text: if it equals the question string
        // the answer is shown, otherwise the question.
        if (((FlashcardQuizTypeView)view).FlashcardText.text == quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0])
        {
            ((FlashcardQuizTypeView)view).UpdateFlashcardText(quizManager.currentQuiz.questions[quizManager.currentQuestionID].answers[0]);
        }
        else
        {
            ((FlashcardQuizTypeView)view).UpdateFlashcardText(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]);
        }
    }

    public override void Previous()
    {
        if (quizManager.currentQuestionID > 0)
        {
            quizManager.currentQuestionID -= 1;
            ((FlashcardQuizTypeView)view).UpdateFlashcardText(quizManager.currentQuiz.questions[quizManager.currentQuestionID].questionStrings[0]);
        }
        UpdateFlashcardCount();
    }

    /// <summary>
    /// For example, ID 0 in a 12-question quiz shows "1" and "12".
    /// </summary>
    public void UpdateFlashcardCount()
    {
        ((FlashcardQuizTypeView)view).UpdateFlashcardCountText((quizManager.currentQuestionID + 1).ToString(), quizManager.currentQuiz.questions.Count.ToString());
    }
}
