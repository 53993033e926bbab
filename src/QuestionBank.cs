/*
 * Builds, and then shows or hides, the four scrollable lists of item names, one per type.
 * CreateBank fills them once from GameController's type lists. ShowBank activates this object and
 * the panel for one type, scrolled to the top, and HideBank reverses that. The arrays are indexed
 * by the numeric LaJiType value.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionBank : MonoBehaviour
{
    GameObject curShowBank;
    public GameObject[] banks;//0是干垃圾 1是湿垃圾 2是可回收 3是有害垃圾
    public ScrollRect[] scrollRects;
    public Transform[] contents;
    public Transform[] itemParents;
    public QuestionBankItem questionBankItem;

    public void CreateBank()
    {
        for (int i = 0; i < 4; i++)
        {
            // Casts 0 to 3 to LaJiType. A type missing from data2 makes this lookup throw.
            var objList = GameController.Instance.GetObjListByLaJiType((LaJiType)i);
            for (int j = 0; j < objList.Count; j++)
            {
                QuestionBankItem questionBankItem = Instantiate(this.questionBankItem, itemParents[i]);
                questionBankItem.SetName(objList[j]);
                questionBankItem.SetType((LaJiType)i);
            }
            // Each row is allotted 101 units of height, so 12 names make a content height of 1212.
            // The width is kept.
            contents[i].GetComponent<RectTransform>().sizeDelta = new Vector2(contents[i].GetComponent<RectTransform>().sizeDelta.x, 101*objList.Count);
        }
    }

    public void ShowBank(LaJiType laJiType)
    {
        gameObject.SetActive(true);
        curShowBank = banks[(int)laJiType];
        curShowBank.SetActive(true);
        // Setting both normalized axes to 1 puts the vertical scroll at the top of the list.
        scrollRects[(int)laJiType].normalizedPosition = Vector2.one;
    }

    public void HideBank()
    {
        if(curShowBank != null)
        {
            curShowBank.SetActive(false);
        }

        // Only the last panel shown is hidden before the whole bank is deactivated.
        gameObject.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
