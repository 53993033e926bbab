/*
 * Static wrappers around TJAds for top and bottom banners, banner removal, interstitials and
 * rewarded videos. The two rewarded-video methods register three callbacks, for reward granted, no
 * ad available and closed, before calling ShowReward. For one channel value they pause the game
 * with Time.timeScale 0 and restore it to 1 in each callback. The caller's action gets true only
 * on reward and false only when no ad is available. The two methods differ only in how they set
 * extraAd.
 */
using UnityEngine;

public class TJADHelp : MonoBehaviour
{
    /// <summary>
    /// 显示上方自动刷新的Banner广告
    /// </summary>
    public static void ShowUpBanner()
    {
        var param = new TJAds.Param
        {
            place = TJAds.Place.gameTopBanner
        };
        TJAds.ShowBanner(param);
    }
    /// <summary>
    /// 移除Banner广告
    /// </summary>
   public static void RemoveBanner()
    {
        TJAds.RemoveBanner();
    }
    /// <summary>
    /// 显示下方自动刷新的Banner广告
    /// </summary>
    public static void ShowDownBanner()
    {
        var param = new TJAds.Param()
        {
            place = TJAds.Place.gameBottomBanner
        };
        TJAds.ShowBanner(param);
    }
    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public static void ShowNormal()
    {
            var param = new TJAds.Param();
            TJAds.ShowNormal(param);
    }
    /// <summary>
    /// 显示激励视频
    /// </summary>
    /// <param name="act">Act.</param>
    public static void ShowIncentWithoutShowNormal(System.Action<bool> act = null)
    {
        // TJApp.channel must be non-null here, because Equals is called on it.
        if (TJApp.channel.Equals("vivo"))
        {
            Time.timeScale = 0;
        }

        var param = new TJAds.Param();
		// This variant always turns off the extra ad, whatever the channel.
		param.extraAd = false;

        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
            // The act callback receives true only in the reward callback.
            act?.Invoke(true);
        });

        param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
            // The failure toast is shown only when the caller passed an action, so a call with no
            // action fails silently.
            if (act != null)
            {
                act(false);
                TJSDKBase.Instance.ShowToast("暂无广告，请稍后再试");
            }
        });
        // Closing the ad only restores the time scale. The caller's action is not called, so
        // closing early without a reward reports nothing.
        param.cbi.Add(TJ.DevKit.EventType.关闭, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
        });

        TJAds.ShowReward(param);
    }

    public static void ShowIncent(System.Action<bool> act = null)
    {
        if (TJApp.channel.Equals("vivo"))
        {
            Time.timeScale = 0;
        }

        var param = new TJAds.Param();
        // Two channel values turn off the extra ad. Every other channel turns it on.
        if(TJApp.channel.Equals("oppo") || TJApp.channel.Equals("haoyou"))
        {
            param.extraAd = false;
        }
        else
        {
            param.extraAd = true;
        }

        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
            act?.Invoke(true);
        });

        param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
            if (act != null)
            {
                act(false);
                TJSDKBase.Instance.ShowToast("暂无广告，请稍后再试");
            }
        });
        param.cbi.Add(TJ.DevKit.EventType.关闭, () =>
        {
            if (TJApp.channel.Equals("vivo"))
            {
                Time.timeScale = 1;
            }
        });

        TJAds.ShowReward(param);
    }
}
