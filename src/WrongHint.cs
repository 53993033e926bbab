using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a wrongly dropped item with its right bin; closing it runs the callback once.
/// </summary>
public class WrongHint : MonoBehaviour
{
    public Image image;
    public Text nameText;
    public Text descText;
    System.Action callBack;

    public void Show(LaJiDataItem laJiDataItem, System.Action callBack)
    {
        this.callBack = callBack;
        image.sprite = GameController.Instance.GetSpriteByName(laJiDataItem.imageName);
        image.SetNativeSize();
        nameText.text = laJiDataItem.name + "属于" + GameController.Instance.GetTypeStringByType(laJiDataItem.laJiType);
        descText.text = laJiDataItem.desc;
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
