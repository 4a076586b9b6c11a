/*
 * Base class for the screens, plus the shared quiz types. It finds the QuizManager and
 * UIManagerNew in Awake and wires an optional return button to uiManager.ShowLast in Initialize.
 * Show and Hide toggle the view's GameObject, and the score hooks do nothing unless a subclass
 * overrides them.
 */
using UnityEngine;
using UnityEngine.UI;

public enum Correctness
{
    correct,
    skipped,
    wrong,
}

[System.Serializable]
public struct Question
{
    public string[] questionStrings;
    public Sprite questionImage;
    public string[] answers;
    public string[] wrongAnswers;
    public Vector2 answerLocation; // location of answer in image
    public float answerLocationMargin;
}

public enum Tag
{
    french, 
    english,
    dutch,
    norwegian,
    fr_bloc3,
}

public class View : MonoBehaviour
{
    [SerializeField] Button returnButton;

    public UIManagerNew uiManager { get; private set; }
    public QuizManager quizManager { get; private set; }

    public virtual void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
        uiManager = FindAnyObjectByType<UIManagerNew>();
    }

    public virtual void Initialize()
    {
        // Each call adds another listener, so Initialize is meant to run once per view. A view
        // with no return button assigned is skipped.
        if(returnButton != null) returnButton.onClick.AddListener(() => { uiManager.ShowLast(); });  
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void UpdateScore(int score)
    {
        
    }

    public virtual void UpdateHighscore(string quizName, int highscore = 0)
    {
        
    }
}
