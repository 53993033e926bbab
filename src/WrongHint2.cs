using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a wrongly answered quiz item with its right bin; closing it runs the callback once.
/// </summary>
public class WrongHint2 : MonoBehaviour
{
    public Text nameText;
    System.Action callBack;

    public void Show(LaJiData2 laJiData, System.Action callBack)
    {
        this.callBack = callBack;
        nameText.text = laJiData.name + "属于" + GameController.Instance.GetTypeStringByType(laJiData.laJiType);
        gameObject.SetActive(true);
    }

    public void OnCloseClick()
    {
        SoundManger.Instance.PlaySound("button");
        gameObject.SetActive(false);
        System.Action tmp = callBack;
        callBack = null;
        tmp?.Invoke();
    }
}
