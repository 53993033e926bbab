using UnityEngine;

public class StartView : ViewBase
{
    void Start()
    {
        // Nothing else creates the sound manager, which starts the background music.
        SoundManger.Instance.SetUp();
    }

    /// <summary>
    /// 拖拽玩法：先显示玩法提示，关闭后开始游戏
    /// </summary>
    public void OnStartGameClick()
    {
        SoundManger.Instance.PlaySound("button");
        IntroHintMgr.Instance.ShowHint("PlayHint", () =>
        {
            ViewManager.Instance.SwitchView(ViewType.Game);
            GameController.Instance.StartGame();
        });
    }

    /// <summary>
    /// 答题玩法
    /// </summary>
    public void OnStartGame2Click()
    {
        SoundManger.Instance.PlaySound("button");
        ViewManager.Instance.SwitchView(ViewType.Game2);
        GameController.Instance.StartGame2();
    }

    public void OnSoundClick()
    {
        SoundManger.Instance.PlaySound("button");
        if (SoundManger.Instance.IsSoundOpen())
        {
            SoundManger.Instance.closeSound();
        }
        else
        {
            SoundManger.Instance.openSound();
        }
    }
}
