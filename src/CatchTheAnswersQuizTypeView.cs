/*
 * View for the catch-the-answers quiz. It hands the player object and the answer spawner to other
 * code. It spawns falling answer objects under one parent and keeps them in a list so that a reset
 * can destroy them all. It shows a correctness result by tinting the border. Score and highscore
 * labels are prefixed with text from the current learning mode. Awake must run before any answer
 * is spawned, because the list is created there.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CatchTheAnswersQuizTypeView : View
{
    [Header("Catch The Answer")]
    [SerializeField]
    GameObject playerObject;
    [SerializeField]
    GameObject fallingAnswerObject;
    [SerializeField]
    GameObject fallingAnswerObjectsParent;
    [SerializeField]
    TMP_Text questionText;

    //Only use for updating the border color
    [SerializeField]
    Image borderImage;
    [SerializeField]
    TMP_Text scoreText;
    [SerializeField]
    TMP_Text highscoreText;
    [SerializeField]
    AnswerObjectSpawner answerObjectSpawner;

    /// <summary>
    /// Every falling answer spawned since the last reset; it stays null until Awake runs.
    /// </summary>
    public List<GameObject> fallingAnswerObjects { get; private set; }

    public override void Awake()
    {
        base.Awake();
        //Start with no objects
        fallingAnswerObjects = new List<GameObject>();
    }

    public GameObject GetPlayerObject()
    {
        return playerObject;
    }

    public AnswerObjectSpawner GetAnswerObjectSpawner()
    {
        return answerObjectSpawner;
    }

    public override void UpdateScore(int score)
    {
        // The label is the learning mode's prefix followed by the number, for example the prefix
        // and then 7.
        scoreText.text = quizManager.learningMode.scoreText + score.ToString();
    }

    public override void UpdateHighscore(string quizName, int highscore = 0)
    {
        // The number shown is whatever the learning mode's UpdateHighscore returns for this quiz
        // name and quiz type, not necessarily the value passed in.
        highscoreText.text = quizManager.learningMode.highscoreText + quizManager.learningMode.UpdateHighscore(quizName, quizManager.quizType, highscore).ToString();
    }

    /// <summary>
    /// Any other Correctness value keeps the previous colour, but the border is still shown.
    /// </summary>
    public void ShowAnswer(Correctness correctness)
    {
        switch (correctness)
        {
            case Correctness.correct:
                borderImage.color = Color.green;
                break;
            case Correctness.skipped:
                borderImage.color = Color.gray;
                break;
            case Correctness.wrong:
                borderImage.color = Color.red;
                break;
        }
        borderImage.gameObject.SetActive(true);
    }

    public void InstantiateFallingAnswerObject(string answer, Vector3 position, bool spawnNewAnswersOnDestroy, int questionID)
    {
        GameObject instantiatedFallingAnswerObject = Instantiate(fallingAnswerObject, Vector3.zero, Quaternion.identity);
        instantiatedFallingAnswerObject.GetComponent<AnswerObject>().answer = answer;
        // The parent is set before localPosition, so the position is measured relative to the
        // parent.
        instantiatedFallingAnswerObject.transform.parent = fallingAnswerObjectsParent.transform;
        instantiatedFallingAnswerObject.transform.localPosition = position;
        // Tracked so that ResetCatchTheAnswersUI can destroy it later.
        fallingAnswerObjects.Add(instantiatedFallingAnswerObject);
        instantiatedFallingAnswerObject.GetComponent<AnswerObject>().SetText();
        instantiatedFallingAnswerObject.GetComponent<AnswerObject>().spawnNewAnswersOnDestroy = spawnNewAnswersOnDestroy;
        // Stamps the question the answer was queued for, which may have been answered since.
        instantiatedFallingAnswerObject.GetComponent<AnswerObject>().questionID = questionID;
    }

    public void ResetCatchTheAnswersUI()
    {
        foreach (GameObject fallingAnswerObject in fallingAnswerObjects)
        {
            Destroy(fallingAnswerObject);
        }

        fallingAnswerObjects.Clear();
        // new Color() has every channel at 0, so the border becomes fully transparent while
        // staying active.
        borderImage.color = new Color();
    }

    public void UpdateCatchTheAnswerText(string text)
    {
        questionText.text = text;
    }
}
