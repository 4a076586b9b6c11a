/*
 * Central state for a quiz session. Quiz, folder, quiz type and learning mode are selected in
 * turn, then the type's quiz starts in its view. It holds the current question ID, score and
 * mistake count that quiz types read and write. Each quiz's mistaken question IDs are kept in
 * PlayerPrefs: GetMistakes loads them, AddMistakeToList appends one and RemoveMistakeFromList
 * rewrites the list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;

public class QuizManager : MonoBehaviour
{
    UIManagerNew uiManager;
    DataManager dataManager;
    public Quiz currentQuiz { get; private set; }
    public Folder currentFolder { get; private set; }
    public string currentQuizName { get; private set; }

    public QuizType quizType { get; private set; }

    public LearningMode learningMode { get; private set; }

    public int currentQuestionID { get; set; }
    public List<int> mistakeIDs { get; private set; } 
    public int mistakesCount { get; set; }

    public int score { get; set; }

    /// <summary>
    /// The PlayerPrefs keys start with the quiz name, so each quiz keeps its own mistakes.
    /// </summary>
    private string mistakeIDCountText = "mistakeIDs_count";
    private string mistakeIDText = "mistakeIDs_";

    void Awake()
    {
        uiManager = GetComponent<UIManagerNew>();
        dataManager = GetComponent<DataManager>();
        mistakeIDs = new List<int>();
        mistakesCount = 0;
        //hide back button
        uiManager.GetView<QuizSelectionView>().ShowBackButton(false);
    }

    public void SkipQuestion(bool isSkipped)
    {
        quizType.SkipQuestion(isSkipped);
    }

    #region selecting
    /// <summary>
    /// The name must be a key loaded by DataManager, or the dictionary lookup throws.
    /// </summary>
    public void SelectQuiz(string quizName)
    {
        currentQuizName = quizName;
        currentQuiz = dataManager.quizzes[quizName];
        uiManager.Show<QuizTypeSelectionView>(true);
    }

    /// <summary>
    /// A null folder stands for the top level. The back button is only switched on here;
    /// ReturnToParentFolder hides it.
    /// </summary>
    public void SelectFolder(Folder folder)
    {
        currentFolder = folder;
        if (currentFolder != null)
        {
            uiManager.GetView<QuizSelectionView>().ShowBackButton(true);
        }
        uiManager.GetView<QuizSelectionView>().UpdateVisibleButtons();
    }

    /// <summary>
    /// Types with no learning mode start at once; the others wait for SelectLearningMode to start
    /// the quiz.
    /// </summary>
    public void SelectTypeOfQuiz(QuizType selectedQuizType)
    {
        quizType = selectedQuizType;
        //start the quiz
        if (quizType.hasLearningMode)
        {
            uiManager.Show<LearningModeSelectionView>(false);
        }
        else
        {
            StartQuiz();
        }
    }

    public void SelectLearningMode(LearningMode selectedLearningMode)
    {
        learningMode = selectedLearningMode;
        StartQuiz();
    }
    #endregion

    /// <summary>
    /// Only the session's mistake count is reset here; stored mistake IDs carry over between runs.
    /// </summary>
    private void StartQuiz()
    {
        //set the mistake count to 0.
        mistakesCount = 0;
        //show the view linked to the selected type.
        uiManager.Show(quizType.view, true);
        //start the selected quiz type
        quizType.StartQuiz();
    }

    public void AddMistakeToList()
    {
        // The stored count and the new entry's key follow mistakeIDs.Count: with 2 loaded
        // mistakes, the count becomes 3 and the ID is saved under the quiz name plus
        // "mistakeIDs_2".
        PlayerPrefs.SetInt(currentQuizName + mistakeIDCountText, PlayerPrefs.GetInt(currentQuizName + mistakeIDCountText) + 1);
        PlayerPrefs.SetInt(currentQuizName + mistakeIDText + mistakeIDs.Count, currentQuestionID);
        mistakeIDs.Add(currentQuestionID);
    }

    public void RemoveMistakeFromList()
    {
        // Only the first match is removed from memory, and what is left of the list is stored.
        mistakeIDs.Remove(currentQuestionID);
        // Entries past the new count stay in PlayerPrefs, but GetMistakes reads only indices below
        // the count.
        PlayerPrefs.SetInt(currentQuizName + mistakeIDCountText, mistakeIDs.Count);
        for (int i = 0; i < mistakeIDs.Count; i++)
        {
            PlayerPrefs.SetInt(currentQuizName + mistakeIDText + i, mistakeIDs[i]);
        }
    }

    public void GetMistakes()
    {
        mistakeIDs.Clear();
        // A quiz with no saved count reads 0 and loads an empty list.
        for (int i = 0; i < PlayerPrefs.GetInt(currentQuizName + mistakeIDCountText); i++)
        {
            mistakeIDs.Add(PlayerPrefs.GetInt(currentQuizName + mistakeIDText + i));
        }
    }  

    public void ReturnToParentFolder()
    {
        // Needs a selected folder. Moving up from a top-level folder sets currentFolder to null,
        // so the back button is hidden first.
        if (currentFolder.parentFolder == null)
        {
            ((QuizSelectionView)uiManager.currentView).ShowBackButton(false);
        }
        currentFolder = currentFolder.parentFolder;
        ((QuizSelectionView)uiManager.currentView).UpdateVisibleButtons();
    }
}
