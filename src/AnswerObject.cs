/*
 * Falling answer label in the catch-the-answer game. Each physics step it moves down by speed
 * until it passes minYposition, then leaves the view's fallingAnswerObjects list and is destroyed.
 * If the player touches it first, its answer goes to the quiz type for checking. If it is still
 * flagged when it falls out and belongs to the question on screen, it queues a fresh batch of
 * answers.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class AnswerObject : MonoBehaviour
{
    QuizManager quizManager;
    UIManagerNew uiManager;
    [SerializeField]
    private float speed;
    private float minYposition = -700f;
    public string answer { get; set; }

    public bool spawnNewAnswersOnDestroy { get; set; }

    public int questionID { get; set; }

    void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
        uiManager = FindAnyObjectByType<UIManagerNew>();
    }

    void FixedUpdate()
    {
        if (transform.position.y > minYposition)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - speed, transform.position.z);
        }
        else
        {
            // CatchTheAnswerQuizType.NewQuestion clears the flag on every object already falling,
            // and the ID check skips objects from earlier questions, so old answers don't refill
            // the queue.
            if (spawnNewAnswersOnDestroy == true && questionID == quizManager.currentQuestionID)
            {
                (quizManager.quizType as CatchTheAnswerQuizType).SpawnNewAnswers(true);
            }
            Debug.Log("spawn new answers due to position");
            ((CatchTheAnswersQuizTypeView)uiManager.currentView).fallingAnswerObjects.Remove(this.gameObject);
            Destroy(this.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any object carrying a Player component counts as a catch, right or wrong; the quiz type
        // decides which.
        if(collision.gameObject.GetComponent<Player>())
        {
            quizManager.quizType.CheckGivenAnswer(answer);
            ((CatchTheAnswersQuizTypeView)uiManager.currentView).fallingAnswerObjects.Remove(this.gameObject);
            Destroy(this.gameObject);
        }
    }

    public void SetText()
    {
        this.GetComponentInChildren<TMP_Text>().text = answer;
    }
}
