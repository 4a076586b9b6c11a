/*
 * View for typed-answer and image-pointer questions. It switches between two states. The input
 * state shows the text field or the pointer circle, together with the check and skip buttons. The
 * answer state shows a panel tinted by correctness, the given and correct answers, and a marker at
 * the correct position. The question text has a small and a large size and position, chosen by
 * whether an image is shown. isAnswerVisible reads the answer panel's active flag, so callers can
 * tell which state the view is in.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InputQuizTypeView : View
{
    [Header("InputQuizType text question")]
    [SerializeField]
    private TMP_Text inputTextQuestion;
    /// <summary>
    /// textSmall and textSmallPosition are applied when an image is shown, to make room for it;
    /// textLarge and textLargePosition are applied when there is none.
    /// </summary>
    [SerializeField]
    private Vector2 textSmall;
    [SerializeField]
    private Vector3 textSmallPosition;
    [SerializeField]
    private Vector2 textLarge;
    [SerializeField]
    private Vector3 textLargePosition;
    [SerializeField]
    private GameObject type_Answer_Image;
    [SerializeField]
    private GameObject answerObject;
    [SerializeField]
    private TMP_Text correctnessText;
    [SerializeField]
    private TMP_Text answerText;
    [SerializeField]
    private TMP_Text correctAnswerText;
    [SerializeField]
    private Image answerImage;
    [SerializeField]
    private GameObject skipButton;
    [SerializeField]
    private GameObject checkButton;
    [SerializeField]
    private TMP_Text scoreText;
    [SerializeField]
    private TMP_Text highscoreText;
    /// <summary>
    /// Public so that other code can read the typed text directly.
    /// </summary>
    public TMP_InputField inputTextInputField;

    //Image pointer UI objects
    [Header("Image pointer")]
    [SerializeField]
    public Image _imagePointerCircle;
    [SerializeField]
    private GameObject readjustAnswerButton;
    [SerializeField]
    private Image imagePointerCircleCorrectAnswer;

    //Display static text when the answer is shown
    private string answerString = "Your answer: ";
    private string correctAnswerString = "Correct answer: ";

    /// <summary>
    /// Passes straight through to _imagePointerCircle.
    /// </summary>
    public Image imagePointerCircle
    {
        get { return _imagePointerCircle; }
        set { _imagePointerCircle = value; }
    }

    public override void Awake()
    {
        base.Awake();
        // The pointer circle starts hidden until ShowImagePointerUI turns it on.
        imagePointerCircle.gameObject.SetActive(false);
    }

    public override void UpdateScore(int score)
    {
        scoreText.text = quizManager.learningMode.scoreText + score.ToString();
    }

    public override void UpdateHighscore(string quizName, int highscore = 0)
    {
        highscoreText.text = quizManager.learningMode.highscoreText + quizManager.learningMode.UpdateHighscore(quizName, quizManager.quizType, highscore).ToString();
    }

    #region Answer UI

    /// <summary>
    /// Hides the check, skip and readjust buttons so the answer cannot be submitted again while the
    /// result is shown. correctPosition is applied in the marker's local space, and the marker is
    /// shown only when isImagePointer is true.
    /// </summary>
    public void ShowAnswer(Correctness correctness, string answer, string correctAnswer, bool isImagePointer, Vector3 correctPosition)
    {
        //Hide input objects
        skipButton.SetActive(false);
        checkButton.SetActive(false);
        readjustAnswerButton.SetActive(false);

        //Show the correct answer on the correct coordinates inputImageAnswer
        imagePointerCircleCorrectAnswer.rectTransform.localPosition = correctPosition;
        imagePointerCircleCorrectAnswer.gameObject.SetActive(isImagePointer);

        //Update color
        switch (correctness)
        {
            case Correctness.correct:
                answerImage.color = Color.green;
                break;
            case Correctness.skipped:
                answerImage.color = Color.gray;
                break;
            case Correctness.wrong:
                answerImage.color = Color.red;
                break;
        }

        //Update text
        correctnessText.text = correctness.ToString();
        // For example, "Your answer: " followed by the typed text.
        answerText.text = answerString + answer;
        correctAnswerText.text = correctAnswerString + correctAnswer;

        //Show visuals
        answerObject.SetActive(true);
    }

    //Hide the visuals of the answer UI
    public void HideAnswer()
    {
        answerObject.SetActive(false);
        // Restores the check and skip buttons, but not the readjust button or the input field.
        // ShowImagePointerUI handles those.
        imagePointerCircleCorrectAnswer.gameObject.SetActive(false);

        checkButton.SetActive(true);
        skipButton.SetActive(true);
    }

    #endregion

    #region Input UI
    public void UpdateInputQuestion(string text)
    {
        inputTextQuestion.text = text;
    }

    public void UpdateInputFieldText(string text)
    {
        inputTextInputField.text = text;
        // Focuses the field so the player can type straight away.
        inputTextInputField.ActivateInputField();
        inputTextInputField.Select();
    }

    public void ShowImage(Sprite image)
    {
        type_Answer_Image.GetComponent<Image>().sprite = image;
        type_Answer_Image.SetActive(true);

        //Change question text size
        inputTextQuestion.rectTransform.sizeDelta = textSmall;
        inputTextQuestion.rectTransform.localPosition = textSmallPosition;
    }

    public void ShowImagePointerUI(bool isVisible)
    {
        //Update input UI
        inputTextInputField.gameObject.SetActive(!isVisible);
        // Exactly one of the text field and the pointer controls is visible at a time.
        imagePointerCircle.gameObject.SetActive(isVisible);
        readjustAnswerButton.gameObject.SetActive(isVisible);
    }

    public Vector3 GetAnswerPosition()
    {
        // This local position is compared with a question's answerLocation, so both must use the
        // same local space.
        return imagePointerCircle.rectTransform.localPosition;
    }

    public void HideImage()
    {
        type_Answer_Image.SetActive(false);
        inputTextQuestion.rectTransform.sizeDelta = textLarge;
        inputTextQuestion.rectTransform.localPosition = textLargePosition;
    }
    
    public bool isAnswerVisible()
    {
        // activeSelf reads only the panel's own flag, not whether its parents are active.
        return answerObject.activeSelf;
    }

    /// <summary>
    /// Unlike ShowImagePointerUI, this turns on the text field and the pointer controls together.
    /// </summary>
    public void ShowInputUI()
    {
        inputTextInputField.gameObject.SetActive(true);
        checkButton.gameObject.SetActive(true);
        skipButton.gameObject.SetActive(true);
        imagePointerCircle.gameObject.SetActive(true);
        readjustAnswerButton.gameObject.SetActive(true);
    }
    #endregion
}
