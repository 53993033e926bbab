/*
 * Fills one row of the drag-mode results. It shows the right or wrong marker and either an item's
 * name followed by its type label, or a group's name alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultItem : MonoBehaviour
{
    public Transform[] resultTrans;
    public Text nameText;

    public void SetResult(bool isRight, LaJiData data)
    {
        // Child 0 is shown for a right answer and child 1 for a wrong one, never both.
        resultTrans[0].gameObject.SetActive(isRight);
        resultTrans[1].gameObject.SetActive(!isRight);
        if (data is LaJiDataItem)
        {
            nameText.text = data.name + "属于" + GameController.Instance.GetTypeStringByType((data as LaJiDataItem).laJiType);
        }
        else
        {
            nameText.text = data.name ?? "";
        }

    }
}
