/*
 * Button handler that passes its inspector-assigned LearningMode to
 * QuizManager.SelectLearningMode, which starts the quiz.
 */
using UnityEngine;

public class LearningModeSelection : MonoBehaviour
{
    QuizManager quizManager;

    [SerializeField]
    LearningMode learningMode;

    void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
    }

    public void SelectLearningMode()
    {
        quizManager.SelectLearningMode(learningMode);
    }
}
