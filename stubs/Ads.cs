// Stand-ins for the ad services (AdMob, Unity Ads, Chartboost): no ad network here, so no ad shows;
// a rewarded video counts as watched at once and gives its reward.
using UnityEngine;

public class adMobManager : MonoBehaviour
{
    public static adMobManager instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterAdLevelCompletion() { }
    public void HideBanner() { }
    public void BannerGamePlay() { }
    public void BannerGamePause() { }
    public void ShowInterAdPlay() { }
    public void BannerOnTransitions() { }
}

public class ChartBoostOnE : MonoBehaviour
{
    public static ChartBoostOnE instance;

    void Awake()
    {
        instance = this;
    }

    public void CheckChartBoost() { }
}

public class UnityAdsExample : MonoBehaviour
{
    public static UnityAdsExample instance;

    void Awake()
    {
        instance = this;
    }

    public void SkipableVideo() { }

    // The reward of case 7 is the challenging mode: UIAnimation.instance.FreeModeSelected(). UIAnimation is in
    // the game's assembly, which builds on this one, so it is reached by name.
    public void BShowRewarded(int rewardCase)
    {
        if (rewardCase == 7)
        {
            var uiAnimation = System.Type.GetType("UIAnimation, Assembly-CSharp");
            uiAnimation.GetMethod("FreeModeSelected").Invoke(uiAnimation.GetField("instance").GetValue(null), null);
        }
    }
}
