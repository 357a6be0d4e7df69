using System.Collections;
using UnityEngine;

/// <summary>
/// Rewarded video ads. There is no ad SDK here: the ad network behind this class is a plain
/// stand-in inside it. RequestRewardedVideo loads an ad when the internet is available, and
/// ShowAds shows the loaded ad, which is used up and completes on the next frame, as a watched ad
/// closes after the call. Without internet ShowAds reports that, and with no ad loaded it reports
/// an error, also on the next frame. Every outcome reaches the screens through VideoAdCallBack.
/// </summary>
public class RewardedVideo : MonoBehaviour
{
    public enum VideoAdStatus
    {
        INTERNET_NOT_AVAILABEL,
        ERROR,
        LOADED,
        COMPLETED
    }

    public static RewardedVideo instance;

    private bool adLoaded;

    // The reward of the ad being shown names the screen that asked for it. Outside its answer it is
    // the store's, because the store's coin shop (UIShop) calls VideoAdCallBack directly.
    private RewardType rewardType = RewardType.ExtraCoins;

    void Awake()
    {
        instance = this;
    }

    public bool isAdLoaded()
    {
        return adLoaded;
    }

    public void RequestRewardedVideo()
    {
        if (meGameManager.instance.checkInternetAvailability())
        {
            adLoaded = true;
            VideoAdCallBack(VideoAdStatus.LOADED);
        }
    }

    public void ShowAds(RewardType _rewardType)
    {
        StartCoroutine(PlayAd(_rewardType));
    }

    private IEnumerator PlayAd(RewardType _rewardType)
    {
        yield return null;
        rewardType = _rewardType;
        if (!meGameManager.instance.checkInternetAvailability())
        {
            VideoAdCallBack(VideoAdStatus.INTERNET_NOT_AVAILABEL);
        }
        else if (!adLoaded)
        {
            VideoAdCallBack(VideoAdStatus.ERROR);
        }
        else
        {
            adLoaded = false;
            VideoAdCallBack(VideoAdStatus.COMPLETED);
        }
        rewardType = RewardType.ExtraCoins;
    }

    /// <summary>
    /// A loaded ad is told to the open ad screen, since requests come from the screen being shown
    /// (UIRoot.checkForAdsAvliable) or from the one whose ad just completed. Every other outcome
    /// goes to the screen named by rewardType: the result screen for Reward2XPoint, the revive
    /// screen for Revive, else the store, where a completed ad also credits the extra coins.
    /// </summary>
    public void VideoAdCallBack(VideoAdStatus status)
    {
        if (status == VideoAdStatus.LOADED)
        {
            if (UIRoot.root.result.root.activeSelf)
                UIRoot.root.result.watchAdsAvliable();
            else if (UIRoot.root.revive.root.activeSelf)
                UIRoot.root.revive.watchAdsAvliable();
            else if (UIRoot.root.store.root.activeSelf)
                UIRoot.root.store.watchAdsAvliable();
            return;
        }

        if (status == VideoAdStatus.COMPLETED)
        {
            meGameManager.instance.totalVideoAdsWatched++;
        }
        else if (status == VideoAdStatus.INTERNET_NOT_AVAILABEL)
        {
            meGameManager.instance.InternetCheckCallBack(meGameManager.InternetCheck.INERNET_NOT_AVALIABLE);
        }

        if (rewardType == RewardType.Reward2XPoint)
        {
            if (status == VideoAdStatus.COMPLETED)
                UIRoot.root.result.adsCompleted();
            else if (status == VideoAdStatus.ERROR)
                UIRoot.root.result.adsFailed();
            else
                UIRoot.root.result.internetUnable();
        }
        else if (rewardType == RewardType.Revive)
        {
            if (status == VideoAdStatus.COMPLETED)
                UIRoot.root.revive.adsCompleted();
            else if (status == VideoAdStatus.ERROR)
                UIRoot.root.revive.adsFailed();
            else
                UIRoot.root.revive.internetUnable();
        }
        else
        {
            if (status == VideoAdStatus.COMPLETED)
            {
                meGameManager.instance.UpdateCoins(meGameManager.instance.coinShop.extraCoinValue, meGameManager.CoinCollectState.InUI);
                UIRoot.root.store.coinParticle.SetActive(true);
                UIRoot.root.store.StartCoroutine("LerpObject");
                UIRoot.root.store.adsCompleted();
            }
            else if (status == VideoAdStatus.ERROR)
                UIRoot.root.store.adsFailed();
            else
                UIRoot.root.store.internetUnable();
        }
    }
}
