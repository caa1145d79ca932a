/*
 * Drives the end-of-battle panel: Show saves the level id to resume from, shows a green win or red
 * loss line, and shows the ad button only when the ad SDK reports ready. Tapping the ad button
 * opens a tip. The tip's button starts the ad on its first tap; a later tap reads the result the
 * ad callback left on the SDK instance, then pays 3000 coins or closes the tip. The OK button goes
 * back to the Main scene through the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public partial class BattleResultUI : MonoBehaviour {
    private Text resultText;
    private Button okBtn;
    private Button adBtn;
    private Button rewardTipBtn;
    private Text rewardTipText;
    /// <summary>
    /// Tells the tip button whether its next tap starts an ad (false) or settles the last result
    /// (true). Tapping the ad button sets it back to false, and so does a skipped or failed ad.
    /// </summary>
    private bool showAds = false;

    void Start() {
        Init();
    }

    void Init() {
        resultText = transform.Find("bg/result").GetComponent<Text>();
        okBtn = transform.Find("grid/ok btn").GetComponent<Button>();
        adBtn = transform.Find("grid/ads btn").GetComponent<Button>();
        rewardTipBtn = transform.Find("RewardTip/BG/command").GetComponent<Button>();
        rewardTipText = transform.Find("RewardTip/BG/Tip").GetComponent<Text>();
        rewardTipRoot = transform.Find("RewardTip").gameObject;
        rewardTipRoot.SetActive(false);

        // Init runs from Start and again from each Show, so listeners are cleared first. Without
        // this, each call would add another copy and one tap would fire several times.
        okBtn.onClick.RemoveAllListeners();
        okBtn.onClick.AddListener(delegate () {
            SoundManager.Instance.PlayAudio(AudioName.UI_BUTTON.ToString(), false, 0.5f);
            // LoadingPanel shows the panel and runs this scene load about half a second later.
            GameManager.Instance.LoadingPanel(true, delegate () {
                SceneManager.LoadScene("Main");
            });
        });

        //广告播放
        adBtn.onClick.RemoveAllListeners();
        adBtn.onClick.AddListener(delegate () {
            showAds = false;
            rewardTipRoot.SetActive(true);
            rewardTipText.gameObject.SetActive(true);
            rewardTipText.text = "观看视频你将获得金币";
        });

        rewardTipBtn.onClick.RemoveAllListeners();
        rewardTipBtn.onClick.AddListener(delegate () {
            if (!showAds)
            {
                UnityAdsSDK.Instance.ShowUnityAds(AdsHandleShowResult);
                showAds = true;
            }
            else
            {
                // Reached on the tap after the ad was started. On Finished the coins are granted
                // and the ad button stays hidden until the next Show sets it again from
                // AdsIsReady.
                if (UnityAdsSDK.Instance.ShowResult == ShowResult.Finished)
                {
                    //视频播放完成，给与奖励
                    GameManager.Instance.UpdateCoin(3000);
                    rewardTipRoot.SetActive(false);
                    adBtn.gameObject.SetActive(false);
                }
                else if (UnityAdsSDK.Instance.ShowResult == ShowResult.Failed)
                {
                    rewardTipRoot.SetActive(false);
                }
                else if (UnityAdsSDK.Instance.ShowResult == ShowResult.Skipped)
                {
                    rewardTipRoot.SetActive(false);
                    //视频中断，不给与奖励
                }
            }
        });
    }

    public void Show(bool result)
    {
        this.gameObject.SetActive(true);
        Init();

        if (result)
        {
            // Example: winning level 12 stores 13, winning level 60 stores 60, and losing level 12
            // stores 12.
            if(BattleManager.levelId < 60)
            {
                PlayerPrefs.SetInt("BATTLE_RESULT_GO_LEVEL_ID", BattleManager.levelId + 1);
            }else
            {
                PlayerPrefs.SetInt("BATTLE_RESULT_GO_LEVEL_ID", BattleManager.levelId);
            }
            
            resultText.text = "YOU WIN";
            resultText.color = Color.green;
        }
        else
        {
            PlayerPrefs.SetInt("BATTLE_RESULT_GO_LEVEL_ID", BattleManager.levelId);

            resultText.text = "YOU LOSE";
            resultText.color = Color.red;
        }

        // ADS
        adBtn.gameObject.SetActive(UnityAdsSDK.Instance.AdsIsReady());
    }
    /// <summary>
    /// 处理视频看完后获得奖励
    /// </summary>
    /// <param name="result"></param>
    void AdsHandleShowResult(ShowResult result)
    {
        // Stores the outcome on the SDK instance for the tip button to read. Skipped and Failed
        // reopen the tip and clear showAds, so the next tap starts a new ad. Finished leaves
        // showAds true, so the next tap collects the coins.
        if (result == ShowResult.Finished)
        {
            UnityAdsSDK.Instance.ShowResult = ShowResult.Finished;
            rewardTipText.text = "看完视频恭喜获得金币";
            Debug.LogError("Video completed - Offer a reward to the player");
        }
        else if (result == ShowResult.Skipped)
        {
            UnityAdsSDK.Instance.ShowResult = ShowResult.Skipped;
            rewardTipText.text = "视频跳过,获取失败";
            rewardTipRoot.SetActive(true);
            showAds = false;
            Debug.LogError("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            UnityAdsSDK.Instance.ShowResult = ShowResult.Failed;
            rewardTipText.text = "播放失败,获取失败";
            rewardTipRoot.SetActive(true);
            showAds = false;
            Debug.LogError("Video failed to show");
        }
    }


}
