using UnityEngine;
using UnityEngine.UI;

public class GameView2 : ViewBase
{
    public Text progressText;
    public Text questionText;

    public void ShowProgress(int cur, int total)
    {
        progressText.text = cur + "/" + total;
    }

    public void SetQuestionName(int index, string questionName)
    {
        questionText.text = (index + 1) + ". " + questionName;
    }

    /// <summary>
    /// The four answer buttons pass their index in the LaJiType order.
    /// </summary>
    public void OnAnswerClick(int index)
    {
        SoundManger.Instance.PlaySound("button");
        GameController.Instance.SelectLajiType2((LaJiType)index);
    }
}
