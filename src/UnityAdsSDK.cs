using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsSDK : Singleton<UnityAdsSDK> {
    //广告游戏ID (set on the scene object)
    public string gameId = "GAME_ID";
    private const string REWARDED_PLACEMENT = "rewardedVideo";

    /// <summary>
    /// The last ad's result, written by BattleResultUI.AdsHandleShowResult.
    /// </summary>
    public ShowResult ShowResult { get; set; }

    void Awake() {
        Advertisement.Initialize(gameId, false);
        DontDestroyOnLoad(this);
    }

    public bool AdsIsReady() {
        return Advertisement.IsReady(REWARDED_PLACEMENT);
    }

    //播放激励视频 (callBack gets the result once the ad has played)
    public void ShowUnityAds(Action<ShowResult> callBack) {
        Advertisement.Show(REWARDED_PLACEMENT, new ShowOptions { resultCallback = callBack });
    }
}
