/*
 * Plays the game through GameHost with typed commands ("click", "drag", "wait", "escape") and
 * checks the text screen each command returns. Drag mode, quiz mode, the question bank, sound,
 * banners and the ad, pay and analytics helpers are covered. StartDragMode opens and closes the
 * play hint, and PlayToEnd then drops each first item on its own bin until none remain. Capture
 * swaps Console.Out to read lines the scripts print, and Dispose resets the static TJApp, TJAds
 * and TJCfg state that tests change.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The scripts keep static Instances, so one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's host, as the typed commands do.</summary>
public class GameTests : System.IDisposable
{
    /// <summary>
    /// xUnit builds a new GameTests per test, so each test starts with its own host.
    /// </summary>
    readonly GameHost host = new GameHost();

    public void Dispose()
    {
        // Restores the channel, ad tags and ad switch after each test, so the next test starts
        // with no channel, no tags and ads closed.
        TJApp.channel = "";
        TJAds.tags.Clear();
        TJCfg.adOpen = false;
    }

    /// <summary>
    /// Counts only lines equal to the given text, not lines that merely contain it.
    /// </summary>
    static int Count(string screen, string line) => screen.Split('\n').Count(l => l == line);

    /// <summary>
    /// Runs the action with Console.Out redirected and returns all it wrote; the finally block
    /// restores the console even if the action throws.
    /// </summary>
    static string Capture(System.Action action)
    {
        var writer = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return writer.ToString();
    }

    /// <summary>
    /// Bins are numbered by the first item's laJiType, 0 to 3; tests pick a wrong bin with (right +
    /// 1) % 4, so type 3 maps to bin 0.
    /// </summary>
    int RightBin() => (int)host.FirstItem().laJiData.laJiType;

    string StartDragMode()
    {
        Assert.Contains("PlayHint: [PlayHint]", host.Execute("click start1"));
        return host.Execute("click hintClose");
    }

    /// <summary>
    /// Keeps dragging while an item remains and returns the last screen; the passed-in screen comes
    /// back unchanged if there was no item.
    /// </summary>
    string PlayToEnd(string screen)
    {
        while (host.FirstItem() != null)
        {
            screen = host.Execute("drag " + RightBin());
        }
        return screen;
    }

    [Fact]
    public void DragModeOfRightDropsEndsOnTheResultScreenWith1000()
    {
        // Ten right stages give 1000, so each right stage is worth 100.
        Assert.Contains("progress: 1/10", StartDragMode());
        string screen = PlayToEnd("");
        Assert.Contains("score: 1000", screen);
        Assert.Equal(10, Count(screen, "right: [right]"));
        Assert.Equal(0, Count(screen, "wrong: [wrong]"));
        Assert.Contains("buttons: restart home", screen);
    }

    [Fact]
    public void AWrongLastDropShowsTheHintAndMovesOnOnlyWhenClosed()
    {
        StartDragMode();
        // Drops correctly until the current group holds one item, so the wrong drop below is the
        // stage's last.
        while (host.FirstItem().laJiGroup != null && host.FirstItem().laJiGroup.laJiList.Count > 1)
        {
            host.Execute("drag " + RightBin());
        }
        string screen = host.Execute("drag " + (RightBin() + 1) % 4);
        Assert.Contains("wrongClose", screen);
        Assert.Contains("progress: 1/10", screen);
        // While the wrong hint is open there is no item to drag, so progress waits for wrongClose.
        Assert.Equal("no item to drag", host.Execute("drag 0"));
        screen = host.Execute("click wrongClose");
        Assert.Contains("progress: 2/10", screen);
        Assert.Contains("score: 0", screen);
    }

    [Fact]
    public void AWrongEarlierDropInAGroupMarksTheWholeStageWrong()
    {
        StartDragMode();
        // Moves to the first item that belongs to a group, restarting if a round ends without one.
        while (host.FirstItem().laJiGroup == null)
        {
            host.Execute("drag " + RightBin());
            if (host.FirstItem() == null)
            {
                host.Execute("click restart");
            }
        }
        // Keeps the progress line from the wrong drop; seeing it again after closing shows the
        // stage continues with its group.
        string progress = host.Execute("drag " + (RightBin() + 1) % 4).Split('\n').First(l => l.StartsWith("progress"));
        Assert.Contains(progress, host.Execute("click wrongClose"));
        string screen = PlayToEnd("");
        // One wrong stage out of ten: 9 × 100 = 900.
        Assert.Contains("score: 900", screen);
        Assert.Equal(1, Count(screen, "wrong: [wrong]"));
    }

    [Fact]
    public void RestartResetsScoreAndProgress()
    {
        StartDragMode();
        Assert.Contains("score: 1000", PlayToEnd(""));
        string screen = host.Execute("click restart");
        Assert.Contains("score: 0", screen);
        Assert.Contains("progress: 1/10", screen);
        Assert.NotNull(host.FirstItem());
    }

    [Fact]
    public void QuizModeEndsOnItsResultScreenWithTheWrongAnswerMarked()
    {
        host.Execute("click start2");
        for (int i = 0; i < 10; i++)
        {
            string question = ViewManager.Instance.gameView2.GetComponent<GameView2>().questionText.text;
            Assert.StartsWith(i + 1 + ". ", question);
            // Questions read "N. name", so the name is the text after the first space.
            string name = question.Substring(question.IndexOf(' ') + 1);
            int right = Enumerable.Range(0, 4).First(t => GameController.Instance.GetObjListByLaJiType((LaJiType)t).Contains(name));
            // Every answer is right except the tenth, which takes the next bin.
            host.Execute("click answer" + (i == 9 ? (right + 1) % 4 : right));
        }
        Assert.Contains("wrong2Close", host.Screen());
        string screen = host.Execute("click wrong2Close");
        Assert.Equal(9, Count(screen, "right: [right]"));
        Assert.Equal("wrong: [wrong]", screen.Split('\n').Last(l => l.StartsWith("right") || l.StartsWith("wrong")));
        Assert.Contains("buttons: restart2 home2", screen);
    }

    [Fact]
    public void TheQuestionBankOfABinListsThatTypesNamesAndCloses()
    {
        var data2 = JsonDocument.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "data2.json")));
        // The expected bank is the names under key "4" of data2.json, compared in order with the
        // bankItem lines.
        var hazardous = data2.RootElement.GetProperty("4").EnumerateArray().Select(e => "bankItem: " + e.GetProperty("name").GetString());
        string screen = host.Execute("click tong3");
        Assert.Equal(hazardous, screen.Split('\n').Where(l => l.StartsWith("bankItem")));
        Assert.DoesNotContain("bankItem", host.Execute("click bankClose"));
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        host.Execute("click sound");
        // The fallback is the opposite of the expected value, so a missing key fails the check.
        Assert.Equal(0, PlayerPrefs.GetFloat("SoundVolume", 1));
        Assert.Equal(0, SoundManger.Instance.bgAudioSource.volume + SoundManger.Instance.soundAudioSource.volume);
        host.Execute("click sound");
        Assert.Equal(1, PlayerPrefs.GetFloat("SoundVolume", 0));
        Assert.Equal(2, SoundManger.Instance.bgAudioSource.volume + SoundManger.Instance.soundAudioSource.volume);
    }

    [Fact]
    public void TheBottomBannerComesEvery150SecondsAndEscapeQuits()
    {
        // Waiting 150 seconds prints exactly one bottom banner line.
        Assert.Equal(1, Capture(() => host.Execute("wait 150")).Split('\n').Count(l => l == "[ad] banner gameBottomBanner"));
        Assert.False(TJApp.quit);
        host.Execute("escape");
        Assert.True(TJApp.quit);
    }

    [Fact]
    public void ADropOutsideEveryBinChangesNothing()
    {
        StartDragMode();
        LaJi item = host.FirstItem();
        string screen = host.Execute("drag none");
        Assert.Same(item, host.FirstItem());
        Assert.Contains("progress: 1/10", screen);
        Assert.DoesNotContain("wrongClose", screen);
    }

    [Fact]
    public void ARewardVideoWithNoAdCallsBackFalseWithTheToastAndSetsVivoTimeGoing()
    {
        TJApp.channel = "vivo";
        Time.timeScale = 0.5f;
        bool? rewarded = null;
        // On vivo with no ad the toast shows, the callback gets false and timeScale is set back to
        // 1.
        Assert.Contains("[toast] 暂无广告，请稍后再试", Capture(() => TJADHelp.ShowIncent(r => rewarded = r)));
        Assert.False(rewarded);
        Assert.Equal(1, Time.timeScale);

        TJApp.channel = "oppo";
        Time.timeScale = 0.5f;
        // On oppo there is no toast and timeScale stays as it was.
        Assert.DoesNotContain("[toast]", Capture(() => TJADHelp.ShowIncentWithoutShowNormal()));
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void TJCfgHelpShowsAdsByTagAndPayOnlyOnHuawei()
    {
        // The other tag alone doesn't allow ads; it needs adOpen, while the channel tag allows
        // them even with adOpen false.
        Assert.False(TJCfgHelp.TJCfgCanShowAD());
        TJAds.tags.Add(TJAds.Tag.other);
        Assert.False(TJCfgHelp.TJCfgCanShowAD());
        TJCfg.adOpen = true;
        Assert.True(TJCfgHelp.TJCfgCanShowAD());
        TJCfg.adOpen = false;
        TJAds.tags.Add(TJAds.Tag.channel);
        Assert.True(TJCfgHelp.TJCfgCanShowAD());

        // Pay is allowed only once the channel is huawei.
        Assert.False(TJCfgHelp.TJCfgCanShowPay());
        TJApp.channel = "huawei";
        Assert.True(TJCfgHelp.TJCfgCanShowPay());
    }

    [Fact]
    public void TGAnalyzeEventHelpHandsTheNameAndValuesOn()
    {
        // The helper prints the event name followed by each key=value pair.
        string output = Capture(() => TGAnalyzeEventHelp.AnalyzeEvent("dswada4", new Dictionary<string, string> { { "level", "3" } }));
        Assert.Equal("[analytics] event dswada4 level=3", output.Trim());
    }
}
