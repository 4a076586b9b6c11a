/*
 * Quiz type with no learning mode that fills its answer-list view with one row per question of the
 * current quiz. Each row pairs the question's first question string with its first answer.
 */
using UnityEngine;

public class AnswerListQuizType : QuizType
{
    public AnswerListQuizType(UIManagerNew uIManager, QuizManager quizManager) : base(uIManager, quizManager)
    {
        hasLearningMode = false;
        view = uiManager.GetView<AnswerListQuizTypeView>();
    }

    private void Awake()
    {
        Initialize();
    }

    public override void Initialize()
    {
        base.Initialize();
        // Sets the same view and learning-mode flag as the constructor, after the base setup has
        // run.
        view = uiManager.GetView<AnswerListQuizTypeView>();
        hasLearningMode = false;
    }

    public override void StartQuiz()
    {
        Debug.Log(quizManager.currentQuiz.questions.Count);
        foreach (Question question in quizManager.currentQuiz.questions)
        {
            ((AnswerListQuizTypeView)view).InstantiateAnswerListItem(question.questionStrings[0], question.answers[0]);
        }
    }
}
