/*
 * Builds an entry for each quiz and each folder under one panel, then shows only those that belong
 * to the current folder or match the search text. Start creates the folder objects and then the
 * quiz objects from the DataManager dictionaries. It caches the FolderSelection and QuizSelection
 * components found under the panel and filters them once; UpdateVisibleButtons can be called again
 * to refilter. Filtering reads quizManager.currentFolder, which the base View finds in Awake.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class QuizSelectionView : View
{
    [Header("Content Selection")]
    [SerializeField] GameObject contentSelectorPanel;
    [SerializeField] GameObject contentButtonPrefab;
    [SerializeField] GameObject folderPrefab;
    [SerializeField] TMP_InputField searchBar;
    [SerializeField] GameObject returnToParentFolderButton;

    private QuizSelection[] quizSelections;
    private FolderSelection[] folderSelections;
    private DataManager dataManager;

    public override void Awake()
    {
        // The base Awake runs first, so quizManager is set before UpdateVisibleButtons compares
        // entries against its current folder.
        base.Awake();
        dataManager = FindAnyObjectByType<DataManager>();
    }

    void Start()
    {
        MakeFolders();
        // These arrays are collected only here, so objects created later are not filtered unless
        // the arrays are gathered again.
        folderSelections = contentSelectorPanel.GetComponentsInChildren<FolderSelection>();

        MakeContentButtons();
        quizSelections = contentSelectorPanel.GetComponentsInChildren<QuizSelection>();

        UpdateVisibleButtons();
    }

    public void ShowBackButton(bool isVisible)
    {
        returnToParentFolderButton.SetActive(isVisible);
    }

    public void MakeContentButtons()
    {
        foreach (KeyValuePair<string, Quiz> entry in dataManager.quizzes)
        {
            MakeButton(entry.Key);
        }
    }

    private void MakeButton(string name)
    {
        GameObject button = Instantiate(contentButtonPrefab, new Vector2(0, 0), Quaternion.identity);
        // Passing false keeps the prefab's local position and scale, so the new object is laid out
        // inside the panel.
        button.transform.SetParent(contentSelectorPanel.transform, false);

        button.GetComponentInChildren<QuizSelection>().quizName = name;
        button.GetComponentInChildren<TMP_Text>().text = name;
    }

    public void MakeFolders()
    {
        foreach (KeyValuePair<string, Folder> entry in dataManager.folders)
        {
            MakeFolder(entry.Key);
        }
    }

    private void MakeFolder(string name)
    {
        GameObject folder = Instantiate(folderPrefab, new Vector2(0, 0), Quaternion.identity);
        folder.transform.SetParent(contentSelectorPanel.transform, false);

        folder.GetComponentInChildren<FolderSelection>().folder = dataManager.folders[name];
        folder.GetComponentInChildren<TMP_Text>().text = name;
    }

    public void UpdateVisibleButtons()
    {
        // With an empty search, a quiz or folder is shown only when its parent folder is the
        // current folder.
        if(searchBar.text.Length == 0)
        {
            for(int i = 0; i < quizSelections.Length; i++)
            {
                if(dataManager.quizzes[quizSelections[i].quizName].parentFolder == quizManager.currentFolder) quizSelections[i].gameObject.SetActive(true);
                else quizSelections[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < folderSelections.Length; i++)
            {
                if (dataManager.folders[folderSelections[i].folder.name].parentFolder != quizManager.currentFolder) folderSelections[i].gameObject.SetActive(false);
                else folderSelections[i].gameObject.SetActive(true);
            }
        }

        // With search text, every folder is hidden. A quiz stays shown only if its name starts
        // with the text, ignoring case: for the search "fr", "French" stays and "Dutch" is hidden
        // at the first character.
        if(searchBar.text.Length > 0)
        {
            for (int i = 0; i < quizSelections.Length; i++)
            {
                quizSelections[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < folderSelections.Length; i++)
            {
                folderSelections[i].gameObject.SetActive(false);
            }
            // A name shorter than the search is hidden. For example, "Fr" against the search "Fre"
            // fails at index 2.
            for (int i = 0; i < searchBar.text.Length; i++)
            {
                for (int j = 0; j < quizSelections.Length; j++)
                {
                    if (i >= quizSelections[j].quizName.Length || searchBar.text[i].ToString().ToLower() != quizSelections[j].quizName[i].ToString().ToLower()) quizSelections[j].gameObject.SetActive(false);
                }
            }
        }
    }
}
