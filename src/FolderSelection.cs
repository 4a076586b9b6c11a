/*
 * Button handler that holds a Folder and passes it to QuizManager.SelectFolder when clicked.
 */
using UnityEngine;

public class FolderSelection : MonoBehaviour
{
    QuizManager quizManager;
    public Folder folder { get; set; }

    void Awake()
    {
        quizManager = FindAnyObjectByType<QuizManager>();
    }

    public void SelectFolder()
    {
        quizManager.SelectFolder(folder);
    }
}
