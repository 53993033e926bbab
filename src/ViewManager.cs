/*
 * Keeps one UI view active at a time: Awake publishes this instance, Start registers each
 * Inspector-assigned view under its type and opens the start view, and SwitchView exits the
 * current view before entering the requested one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewManager : MonoBehaviour
{
    public ViewBase startView;
    public ViewBase gameView;
    public ViewBase endView;
    public ViewBase gameView2;
    public ViewBase endView2;
    ViewBase curView;
    ViewBase preView;

    public static ViewManager Instance;
    /// <summary>
    /// 存储UI视图的字典
    /// </summary>
    private Dictionary<ViewType, ViewBase> viewDic = new Dictionary<ViewType, ViewBase>();

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Dictionary Add throws on a duplicate key, so this registration must run only once.
        viewDic.Add(ViewType.Start, startView);
        viewDic.Add(ViewType.Game, gameView);
        viewDic.Add(ViewType.End, endView);
        viewDic.Add(ViewType.Game2, gameView2);
        viewDic.Add(ViewType.End2, endView2);
        SwitchView(ViewType.Start);
    }

    /// <summary>
    /// 切换界面
    /// </summary>
    /// <param name="viewType">目标界面类型</param>
    public void SwitchView(ViewType viewType)
    {
        preView = curView;
        if (preView != null)
        {
            preView.Exit();
            preView = null;
        }

        // An unregistered type throws KeyNotFoundException here, after the previous view has
        // already exited.
        curView = viewDic[viewType];
        curView.Enter();
    }
}
