/*
 * Button hook that hands its serialized quiz type to the scene's quiz manager, which is found in
 * Awake.
 */
using UnityEngine;

public class QuizTypeSelection : MonoBehaviour
{
    QuizManager quizManager;

    [SerializeField]
    QuizType quizType;

    private void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
    }

    public void SelectQuizType()
    {
        quizManager.SelectTypeOfQuiz(quizType);
    }
}
