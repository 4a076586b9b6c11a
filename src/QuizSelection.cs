/*
 * Button handler that holds a quiz name and passes it to QuizManager.SelectQuiz, which looks the
 * quiz up and shows the quiz-type selection view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuizSelection : MonoBehaviour
{
    QuizManager quizManager;
    public string quizName { get; set; }   

    void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
    }

    public void SelectQuiz()
    {
        quizManager.SelectQuiz(quizName);
    }
}
