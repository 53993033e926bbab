/*
 * One row in the question bank, showing an item name and storing its type.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionBankItem : MonoBehaviour
{
    public Text nameText;
    public LaJiType laJiType;
    

    public void SetName(string nameStr)
    {
        nameText.text = nameStr;
    }

    public void SetType(LaJiType type)
    {
        laJiType = type;
    }
}
