using UnityEngine;

/// <summary>
/// Makes channel-based feature decisions from TJAds tags, TJCfg and TJApp.channel. Ads are allowed
/// when the channel tag is present. When other tags are present, the adOpen config decides. With no
/// tags at all, ads are off. Payment is enabled for one channel value only.
/// </summary>
public class TJCfgHelp : MonoBehaviour
{
    /// <summary>
    /// 判断是否展示广告
    /// </summary>
    public static bool TJCfgCanShowAD()
    {
        Debug.Log("TJCfg" + TJCfg.adOpen.ToString());
        Debug.Log("TJAds.tags count" + TJAds.tags.Count);

        // The channel tag alone is enough, and adOpen is ignored.
        if (TJAds.tags.Contains(TJAds.Tag.channel))
        {
            Debug.Log("-----------------Tag.channel----------------------");
            return true;//vivo oppo 直接过审
        }

        // Reached only when at least one tag is present and the channel tag is not, so the remote
        // adOpen flag decides.
        if (TJAds.tags.Count >= 1 && !TJAds.tags.Contains(TJAds.Tag.channel))
        {
            Debug.Log("------Tag.no.channel-tags.Count >= 1---------------");

            if (TJCfg.adOpen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // An empty tag list means no ads. Together with the checks above this covers every tag
        // count, so the method's final return also gives false.
        if (TJAds.tags.Count <= 0)
        {
            Debug.Log("------------------tags.Count<=0-------------------");
            return false;//默认游戏中不展示广告
        }

        return false;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// 判断哪些地方展示支付宝充值的功能
    /// </summary>
    public static bool TJCfgCanShowPay()
    {
        // Only an exact match on this single channel string returns true. Any other channel gets
        // false.
        if (TJApp.channel.Equals("huawei"))
        {
            return true;
        }


        return false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
