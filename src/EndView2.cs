using System.Collections.Generic;
using UnityEngine;

public class EndView2 : ViewBase
{
    public Transform itemParent;
    public ResultItem2 resultItemPre;
    List<ResultItem2> resultItems = new List<ResultItem2>();

    public void ShowGameResult(List<LaJiData2> laJiDatas, List<bool> isWrongResults)
    {
        foreach (var item in resultItems)
        {
            Destroy(item.gameObject);
        }
        resultItems.Clear();
        for (int i = 0; i < laJiDatas.Count; i++)
        {
            ResultItem2 item = Instantiate(resultItemPre, itemParent);
            item.SetResult(!isWrongResults[i], laJiDatas[i]);
            resultItems.Add(item);
        }
    }

    public void OnRestartClick()
    {
        SoundManger.Instance.PlaySound("button");
        ViewManager.Instance.SwitchView(ViewType.Game2);
        GameController.Instance.StartGame2();
    }

    public void OnHomeClick()
    {
        SoundManger.Instance.PlaySound("button");
        ViewManager.Instance.SwitchView(ViewType.Start);
    }
}
