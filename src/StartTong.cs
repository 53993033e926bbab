/*
 * Start-screen bin buttons. Press and release swap each image between its down and up sprites, and
 * a click opens that type's question bank and then asks for an interstitial ad. The images,
 * downSprites and upSprites arrays must line up by the same button index.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTong : MonoBehaviour
{
    public Image[] images;
    public Sprite[] downSprites;
    public Sprite[] upSprites;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void TongClick(int index)
    {
        // The button index is cast to LaJiType, so it has to match the enum's numeric values.
        IntroHintMgr.Instance.ShowTypeBank((LaJiType)index);
        TJADHelp.ShowNormal();
    }

    public void TongClickDown(int index)
    {
        images[index].sprite = downSprites[index];
        images[index].SetNativeSize();
    }

    public void TongClickUp(int index)
    {
        images[index].sprite = upSprites[index];
        images[index].SetNativeSize();
    }
}
