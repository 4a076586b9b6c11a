/*
 * Queue of answers waiting to drop. AddAnswerToSpawnList appends an answer, its correctness and
 * the question ID current at that moment. FixedUpdate takes the front entry each time a random
 * interval passes and asks the catch-the-answers view to create its falling object.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnswerObjectSpawner : MonoBehaviour
{
    List<string> answers = new List<string>();
    /// <summary>
    /// These lists run parallel to answers, and all must always grow and shrink together.
    /// </summary>
    List<bool> correctness = new List<bool>();
    List<int> questionIDs = new List<int>();

    private float timer;
    private float interval;

    private float xMargin = 150f;

    UIManagerNew uiManager;
    QuizManager quizManager;

    private Vector3 spawnPosition;

    void Awake()
    {
        uiManager = FindAnyObjectByType<UIManagerNew>();
        quizManager = FindAnyObjectByType<QuizManager>();
        // The first drop waits a random 0 to 1 second; later gaps are drawn between 0.5 and 2
        // seconds.
        interval = Random.value;
    }

    void FixedUpdate()
    {
        // With an empty queue the timer is frozen rather than reset, so the next answer added can
        // drop almost at once.
        if (answers.Count > 0)
        {
            if (timer < interval)
            {
                timer += Time.fixedDeltaTime;
            }
            else
            {
                SpawnAnswer();
                timer = 0;
                interval = Random.Range(0.5f, 2f);
            }
        }
    }

    private void SpawnAnswer()
    {
        // X is chosen within the screen width minus 150 on each side: a 1920-wide screen gives 960
        // halves and a range of -810 to 810.
        spawnPosition = new Vector3(Random.Range((-Screen.width / 2 + xMargin), ((Screen.width / 2) - xMargin)), 700, 0);
        uiManager.GetView<CatchTheAnswersQuizTypeView>().InstantiateFallingAnswerObject(answers[0], spawnPosition, correctness[0], questionIDs[0]);
        // The front entry is removed from all three lists together to keep them aligned.
        answers.RemoveAt(0);
        correctness.RemoveAt(0);
        questionIDs.RemoveAt(0);
    }

    public void AddAnswerToSpawnList(string answer, bool isCorrect)
    {
        answers.Add(answer);
        correctness.Add(isCorrect);
        questionIDs.Add(quizManager.currentQuestionID);
    }
}
