/*
 * Button handler that passes an answer to the current quiz type for checking, falling back to the
 * stored answer field when the argument is null.
 */
using UnityEngine;

public class AnswerQuestion : MonoBehaviour
{
    private string answer;

    private QuizManager quizManager;
    private void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
    }

    public void Answer(string answer)
    {
        if(answer == null)
        {
            answer = this.answer;
        }
        
        quizManager.quizType.CheckGivenAnswer(answer);
    }
}
