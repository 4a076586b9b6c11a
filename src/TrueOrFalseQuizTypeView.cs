/*
 * Drives the true-or-false quiz screen: it shows the question text with an optional image, opens a
 * feedback panel after an answer, and shows the score and highscore. Showing an image shrinks and
 * moves the question text to the small layout set in the inspector, and hiding the image restores
 * the large layout. ShowAnswer hides the skip and check buttons and colours the panel by the
 * result. isAnswerVisible lets callers tell whether that panel is open.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TrueOrFalseQuizTypeView : View
{
    [SerializeField] private TMP_Text inputTextQuestion;
    [SerializeField] Vector2 textSmall;
    [SerializeField] Vector3 textSmallPosition;
    [SerializeField] Vector2 textLarge;
    [SerializeField] Vector3 textLargePosition;
    [SerializeField] GameObject type_Answer_Image;

    [SerializeField] GameObject answerObject;
    [SerializeField] TMP_Text correctnessText;
    [SerializeField] TMP_Text answerText;
    [SerializeField] TMP_Text correctAnswerText;
    [SerializeField] Image answerImage;

    [SerializeField] GameObject skipButton;
    [SerializeField] GameObject checkButton;

    [SerializeField] TMP_Text scoreText;
    [SerializeField] TMP_Text highscoreText;

    /// <summary>
    /// These prefixes go before the given and expected answers, so the answer "True" is shown as
    /// "Your answer: True".
    /// </summary>
    private string answerString = "Your answer: ";
    private string correctAnswerString = "Correct answer: ";

    public override void UpdateScore(int score)
    {
        scoreText.text = quizManager.learningMode.scoreText + score.ToString();
    }

    public override void UpdateHighscore(string quizName, int highscore = 0)
    {
        // The number shown is whatever learningMode.UpdateHighscore returns for this quiz name and
        // the current quiz type, not the highscore argument itself.
        highscoreText.text = quizManager.learningMode.highscoreText + quizManager.learningMode.UpdateHighscore(quizName, quizManager.quizType, highscore);
    }

    public void ShowAnswer(Correctness correctness, string answer, string correctAnswer, bool isImagePointer, Vector3 correctPosition)
    {
        skipButton.SetActive(false);
        checkButton.SetActive(false);

        switch (correctness)
        {
            case Correctness.correct: answerImage.color = Color.green; break;
            case Correctness.skipped: answerImage.color = Color.gray; break;
            case Correctness.wrong: answerImage.color = Color.red; break;

        }

        // The enum name is shown as it stands, so a wrong answer displays "wrong".
        correctnessText.text = correctness.ToString();
        answerText.text = answerString + answer;
        correctAnswerText.text = correctAnswerString + correctAnswer;
        answerObject.SetActive(true);     
    }

    public void HideAnswer()
    {
        answerObject.SetActive(false);
    }
    public void HideImage()
    {
        type_Answer_Image.SetActive(false);

        inputTextQuestion.rectTransform.sizeDelta = textLarge;
        inputTextQuestion.transform.localPosition = textLargePosition;
    }

    public void ShowImage(Sprite image)
    {
        type_Answer_Image.GetComponent<Image>().sprite = image;
        type_Answer_Image.SetActive(true);

        inputTextQuestion.rectTransform.sizeDelta = textSmall;
        inputTextQuestion.transform.localPosition = textSmallPosition;
    }

    public void UpdateInputQuestion(string text)
    {
        inputTextQuestion.text = text;
    }

    public bool isAnswerVisible()
    {
        return answerObject.activeSelf;
    }
}
