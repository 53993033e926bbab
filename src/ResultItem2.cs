/*
 * Fills one row of the question-mode results with the right or wrong marker, the item name and its
 * type label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultItem2 : MonoBehaviour
{
    public Transform[] resultTrans;
    public Text nameText;

    public void SetResult(bool isRight, LaJiData2 stage)
    {
        resultTrans[0].gameObject.SetActive(isRight);
        resultTrans[1].gameObject.SetActive(!isRight);
        nameText.text = stage.name + "属于" + GameController.Instance.GetTypeStringByType(stage.laJiType);
    }
}
