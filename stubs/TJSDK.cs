// Stand-in for the TJ SDK (ad, analytics and remote config services), which cannot be had here.
// There is no ad network or server: each call prints one line, and a reward video answers 没有广告.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TJ.DevKit
{
    public enum EventType { 发放奖励, 没有广告, 关闭 }
}

public static class TJAds
{
    public enum Place { gameTopBanner, gameBottomBanner }
    public enum Tag { channel, other }

    public class Param
    {
        public Place place;
        public bool extraAd;
        public Dictionary<TJ.DevKit.EventType, Action> cbi = new Dictionary<TJ.DevKit.EventType, Action>();
    }

    public static List<Tag> tags = new List<Tag>();
    /// <summary>Only a test's own call sets this; otherwise every reward video answers 没有广告.</summary>
    public static bool grantRewardForTests;

    public static void ShowBanner(Param param)
    {
        Console.WriteLine("[ad] banner " + param.place);
    }

    public static void RemoveBanner()
    {
        Console.WriteLine("[ad] banner removed");
    }

    public static void ShowNormal(Param param)
    {
        Console.WriteLine("[ad] interstitial");
    }

    public static void ShowReward(Param param)
    {
        var answer = grantRewardForTests ? TJ.DevKit.EventType.发放奖励 : TJ.DevKit.EventType.没有广告;
        Console.WriteLine("[ad] reward video: " + answer);
        if (param.cbi.TryGetValue(answer, out var callBack))
        {
            callBack();
        }
    }
}

public static class TJApp
{
    public static string channel = "";
    /// <summary>Set by Quit; the host's command loop ends on it.</summary>
    public static bool quit;

    public static void Quit()
    {
        Console.WriteLine("[app] quit");
        quit = true;
    }
}

public class TJSDKBase
{
    public static TJSDKBase Instance = new TJSDKBase();

    public void ShowToast(string text)
    {
        Console.WriteLine("[toast] " + text);
    }
}

public static class TJCfg
{
    public static bool adOpen;
}

public static class TJGsa
{
    public class Param
    {
        public string id;
        public Dictionary<string, string> dic = new Dictionary<string, string>();
    }

    public static void Event(Param param) => Print("event", param);
    public static void EventBegin(Param param) => Print("event begin", param);
    public static void EventEnd(Param param) => Print("event end", param);
    public static void LevelStart(Param param) => Print("level start", param);
    public static void LevelFinish(Param param) => Print("level finish", param);
    public static void LevelFail(Param param) => Print("level fail", param);

    static void Print(string kind, Param param)
    {
        Console.WriteLine("[analytics] " + kind + " " + param.id + " " + string.Join(",", param.dic.Select(p => p.Key + "=" + p.Value)));
    }
}
