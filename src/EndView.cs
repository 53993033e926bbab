using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndView : ViewBase
{
    public Text scoreText;
    public Transform itemParent;
    public ResultItem resultItemPre;
    List<ResultItem> resultItems = new List<ResultItem>();

    /// <summary>
    /// One row a stage; the rows of the last game are destroyed first.
    /// </summary>
    public void ShowGameResult(int score, List<LaJiData> laJiDatas, List<bool> isWrongResults)
    {
        scoreText.text = score.ToString();
        foreach (var item in resultItems)
        {
            Destroy(item.gameObject);
        }
        resultItems.Clear();
        for (int i = 0; i < laJiDatas.Count; i++)
        {
            ResultItem item = Instantiate(resultItemPre, itemParent);
            item.SetResult(!isWrongResults[i], laJiDatas[i]);
            resultItems.Add(item);
        }
    }

    public void OnRestartClick()
    {
        SoundManger.Instance.PlaySound("button");
        ViewManager.Instance.SwitchView(ViewType.Game);
        GameController.Instance.RestartGame();
    }

    public void OnHomeClick()
    {
        SoundManger.Instance.PlaySound("button");
        ViewManager.Instance.SwitchView(ViewType.Start);
    }
}
