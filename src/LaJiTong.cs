/*
 * A bin that holds a type and shows two states. It switches to its second sprite and tweens up to
 * local Y 173 over 0.4 seconds while an item is over it, then back to Y 51. A click opens the
 * question bank list for the given index.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LaJiTong : MonoBehaviour
{
    public LaJiType laJiType;
    public Image image;
    public Sprite[] sprites;
    private void Start()
    {
        image.sprite = sprites[0];
        image.SetNativeSize();
    }

    public void TongClick(int index)
    {
        // The button's integer argument is cast straight to LaJiType, so it has to match the
        // enum's numeric values.
        IntroHintMgr.Instance.ShowTypeBank((LaJiType)index);
    }

    public void LaJiEnter()
    {
        image.sprite = sprites[1];
        image.SetNativeSize();
        image.transform.DOLocalMoveY(173f, 0.4f);
    }

    public void LaJiExit()
    {
        image.sprite = sprites[0];
        image.SetNativeSize();
        image.transform.DOLocalMoveY(51f, 0.4f);
    }
}
