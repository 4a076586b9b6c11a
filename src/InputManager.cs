/*
 * Reads input each frame and routes it to the active quiz type. In the catch-the-answer game, held
 * MoveRight and MoveLeft actions move the player. In the input quiz view, the pointer circle
 * follows the mouse until the primary action places it. Button methods forward continue, next and
 * previous to the quiz type, and ReadjustAnswerPosition lets the circle follow the mouse again.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class InputManager : MonoBehaviour
{
    QuizManager quizManager;
    UIManagerNew uiManager;

    [SerializeField]
    InputActionAsset asset;

    [SerializeField]
    PlayerInput inputAsset;

    void Awake()
    {
        // QuizManager and UIManagerNew are taken from this same GameObject.
        quizManager = GetComponent<QuizManager>();
        uiManager = GetComponent<UIManagerNew>();
    }

    // Update is called once per frame
    void Update()
    {
        if (quizManager.quizType is CatchTheAnswerQuizType)
        {
            // The two directions are checked separately, so holding both moves right and then left
            // in the same frame.
            if(inputAsset.actions["MoveRight"].IsPressed())
            {
                (quizManager.quizType as CatchTheAnswerQuizType).MoveRight();
            }
            if (inputAsset.actions["MoveLeft"].IsPressed())
            {
                (quizManager.quizType as CatchTheAnswerQuizType).MoveLeft();
            }
        }

        if(uiManager.currentView != null)
        {
            if (uiManager.currentView is InputQuizTypeView)
            {
                if(((InputQuizTypeView)uiManager.currentView).imagePointerCircle.gameObject.activeSelf)
                {
                    // Holding the primary action marks the answer as placed;
                    // ReadjustAnswerPosition clears the mark.
                    if (inputAsset.actions["Primary Action"].IsPressed())
                    {
                        (quizManager.quizType as InputQuizType).isAnswerPlaced = true;
                    }

                    // The circle follows Input.mousePosition only while unplaced; once placed it
                    // stays where it was.
                    if ((quizManager.quizType as InputQuizType).isAnswerPlaced == false)
                    {
                        ((InputQuizTypeView)uiManager.currentView).imagePointerCircle.GetComponent<RectTransform>().position = Input.mousePosition;
                    }
                }
            }
        }
    }

    #region button functions
    /// <summary>
    /// This function continues the quiz with the continue button.
    /// </summary>
    public void OnContinue()
    {
        quizManager.quizType.Continue();
    }
    /// <summary>
    /// This function goes to the next question with the next button.
    /// </summary>
    public void OnNext()
    {
        quizManager.quizType.NewQuestion();
    }

    public void OnPrevious()
    {
        quizManager.quizType.Previous();
    }

    public void ReadjustAnswerPosition()
    {
        (quizManager.quizType as InputQuizType).isAnswerPlaced = false;
    }
    #endregion
}
