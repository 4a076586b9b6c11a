/*
 * Adds one row per answered question to a scrolling list by cloning a row template under the
 * scroll panel and writing the question and answer into the row's first two text components.
 */
using TMPro;
using UnityEngine;

public class AnswerListQuizTypeView : View
{
    [SerializeField]
    GameObject answerListObject;
    [SerializeField]
    GameObject answerListScrollPanel;

    public void InstantiateAnswerListItem(string question, string answer)
    {
        GameObject answerListItem = Instantiate(answerListObject, new Vector3(0, 0, 0), Quaternion.identity);
        answerListItem.transform.SetParent(answerListScrollPanel.transform);

        //0 = question 1 = answer
        TMP_Text[] texts = answerListItem.GetComponentsInChildren<TMP_Text>();
        texts[0].text = question;
        texts[1].text = answer;
    }
}
