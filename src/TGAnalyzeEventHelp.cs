/*
 * Static wrappers that turn a name, plus an optional string dictionary, into a TJGsa.Param and
 * pass it to the matching TJGsa call. The event methods accept extra parameters, while the level
 * start, finish and fail methods send only the id. None of the methods keeps any state, so each
 * call is independent.
 */
using System.Collections.Generic;
using UnityEngine;

public class TGAnalyzeEventHelp : MonoBehaviour
{
    /// <summary>
    /// 自定义事件统计
    /// </summary>
    /// <param name="name">自定义事件，如界面oqwqwe1，点击按钮dswada4，</param>
    /// <param name="dict">额外参数尽量多填，以便获得更多统计数据用来喂astats智能广告系统，</param>
    public static void AnalyzeEvent(string name, Dictionary<string, string> dict = null)
    {
        TJGsa.Param param = new TJGsa.Param();

        param.id = name;
        if (dict != null)
        {
            // With no dictionary, param.dic keeps whatever default Param gives it.
            param.dic = dict;
        }
        TJGsa.Event(param);
    }

    /// <summary>
    /// Same as AnalyzeEvent, but sends the param to TJGsa.EventBegin.
    /// </summary>
    public static void AnalyzeEventBegin(string name, Dictionary<string, string> dict = null)
    {
        TJGsa.Param param = new TJGsa.Param();
        param.id = name;

        if (dict != null)
        {
            param.dic = dict;
        }
        TJGsa.EventBegin(param);
    }

    /// <summary>
    /// Same as AnalyzeEvent, but sends the param to TJGsa.EventEnd.
    /// </summary>
    public static void AnalyzeEventEnd(string name, Dictionary<string, string> dict = null)
    {
        TJGsa.Param param = new TJGsa.Param();
        param.id = name;

        if (dict != null)
        {
            param.dic = dict;
        }
        TJGsa.EventEnd(param);
    }
    /// <summary>
    /// 关卡统计开始
    /// </summary>
    /// <param name="name">关卡名字</param>
    public static void AnalyzeLevelStart(string name)
    {
        TJGsa.Param param = new TJGsa.Param();
        param.id = name;
        TJGsa.LevelStart(param);
    }
    /// <summary>
    /// 关卡通关统计
    /// </summary>
    public static void AnalyzeLevelFinish(string name)
    {
        TJGsa.Param param = new TJGsa.Param();
        param.id = name;
        TJGsa.LevelFinish(param);
    }
    /// <summary>
    ///  关卡失败统计
    /// </summary>
    public static void AnalyzeLevelFail(string name)
    {
        TJGsa.Param param = new TJGsa.Param();
        param.id = name;
        TJGsa.LevelFail(param);
    }
}
