/*
 * Tests the battle result panel and the counter-table panel through their buttons, on a fresh
 * HostScene each time. Result-panel tests begin with EndBattle. It runs one frame so the other
 * behaviours start, sets the level and shows the result, then runs a second frame so the
 * now-active panel starts. The ad stub delivers each result one frame after the tip button is
 * pressed. That result is set beforehand through Advertisement.viewerOutcome, and coins start at
 * 200.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleUITests : SceneTest {
    private const string TIP_BTN = "RewardTip/BG/command";

    private Text Tip => HostScene.Find<Text>(scene.resultUI, "RewardTip/BG/Tip");
    private GameObject TipRoot => scene.resultUI.transform.Find("RewardTip").gameObject;
    private GameObject AdsBtn => scene.resultUI.transform.Find("grid/ads btn").gameObject;
    private static AudioSource Sound => SoundManager.Instance.GetComponent<AudioSource>();

    // The battle ends on that level; Start runs on the next frame.
    private void EndBattle(int levelId, bool win) {
        EngineLoop.Frame(0.1f);
        BattleManager.levelId = levelId;
        scene.resultUI.Show(win);
        EngineLoop.Frame(0.1f);
    }

    /// <summary>
    /// A win stores the next level, so 12 gives 13, but 60 stays 60. A loss stores the level just
    /// fought, here 5. Either way the ads button starts shown and the reward tip starts hidden.
    /// </summary>
    [Theory]
    [InlineData(12, true, 13, "YOU WIN")]
    [InlineData(60, true, 60, "YOU WIN")]
    [InlineData(5, false, 5, "YOU LOSE")]
    public void ResultScreenStoresTheNextLevel(int levelId, bool win, int next, string shown) {
        EndBattle(levelId, win);
        Text result = HostScene.Find<Text>(scene.resultUI, "bg/result");
        Assert.Equal(next, Saved("BATTLE_RESULT_GO_LEVEL_ID"));
        Assert.Equal(shown, result.text);
        Assert.Equal(win ? Color.green : Color.red, result.color);
        Assert.True(AdsBtn.activeSelf);
        Assert.False(TipRoot.activeSelf);
    }

    [Fact]
    public void OkLoadsTheMainSceneAfterTheLoadingPanel() {
        EndBattle(3, true);
        Press(scene.resultUI, "grid/ok btn");
        Assert.Equal(new object[] { AudioName.UI_BUTTON.ToString(), false, 0.5f, true },
            new object[] { Sound.clip.name, Sound.loop, Sound.volume, Sound.isPlaying });
        Assert.True(scene.gameManager.loadingPanel.activeSelf);
        // The scene loads half a second after OK: it has not loaded after 0.3 s, and it has after
        // 0.5 s in all.
        EngineLoop.Frame(0.3f);
        Assert.NotEqual("Main", SceneManager.GetActiveScene().name);
        EngineLoop.Frame(0.2f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // GameManager is kept across the load, while the result panel is destroyed and so compares
        // equal to null.
        Assert.Same(scene.gameManager, GameManager.Instance);
        Assert.True(scene.resultUI == null);
    }

    [Fact]
    public void FinishedAdRewardsOnce() {
        EndBattle(3, true);
        Press(scene.resultUI, "grid/ads btn");
        Assert.True(TipRoot.activeSelf);
        Assert.Equal("观看视频你将获得金币", Tip.text);
        // The ad reports only on the next frame, so pressing the button leaves the tip text
        // unchanged.
        Press(scene.resultUI, TIP_BTN);
        Assert.Equal("观看视频你将获得金币", Tip.text);
        EngineLoop.Frame(0.1f);
        Assert.Equal("看完视频恭喜获得金币", Tip.text);
        Press(scene.resultUI, TIP_BTN);
        // The 200 starting coins plus a reward of 3000.
        Assert.Equal(3200, GameManager.Instance.Coin);
        Assert.False(TipRoot.activeSelf);
        Assert.False(AdsBtn.activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "视频跳过,获取失败")]
    [InlineData(ShowResult.Failed, "播放失败,获取失败")]
    public void UnfinishedAdGivesNothingAndPlaysAgain(ShowResult outcome, string shown) {
        EndBattle(3, false);
        Advertisement.viewerOutcome = outcome;
        Press(scene.resultUI, "grid/ads btn");
        Press(scene.resultUI, TIP_BTN);
        EngineLoop.Frame(0.1f);
        Assert.Equal(shown, Tip.text);
        Assert.True(TipRoot.activeSelf);

        Advertisement.viewerOutcome = ShowResult.Finished;
        Press(scene.resultUI, TIP_BTN);
        // After a skip or a failure, the tip button plays the ad again instead of paying, so the
        // coins stay at 200.
        Assert.Equal(200, GameManager.Instance.Coin);
        EngineLoop.Frame(0.1f);
        Assert.Equal("看完视频恭喜获得金币", Tip.text);
    }

    [Fact]
    public void ShownTwiceAButtonStillWorksOnce() {
        EndBattle(3, false);
        // After a second Show, each button must still fire only once, so the reward comes to
        // exactly 3200.
        scene.resultUI.Show(true);
        EngineLoop.Frame(0.1f);
        Press(scene.resultUI, "grid/ads btn");
        Press(scene.resultUI, TIP_BTN);
        EngineLoop.Frame(0.1f);
        Press(scene.resultUI, TIP_BTN);
        Assert.Equal(3200, GameManager.Instance.Coin);
    }

    [Fact]
    public void CounterTablePanelShowsAndCloses() {
        scene.restraintUI.Show();
        Assert.True(scene.restraintUI.gameObject.activeSelf);
        EngineLoop.Frame(0.1f);
        Press(scene.restraintUI, "bg/close btn");
        Assert.Equal(AudioName.UI_BUTTON.ToString(), Sound.clip.name);
        Assert.True(Sound.isPlaying);
        Assert.False(scene.restraintUI.gameObject.activeSelf);
    }

    [Fact]
    public void SoundPlaysOnlyKnownClips() {
        SoundManager.Instance.PlayAudio("NO_SUCH_CLIP", false, 1f);
        Assert.False(Sound.isPlaying);
        SoundManager.Instance.PlayAudio(AudioName.UI_BUTTON.ToString(), true, 0.3f);
        Assert.Equal(new object[] { AudioName.UI_BUTTON.ToString(), true, 0.3f, true },
            new object[] { Sound.clip.name, Sound.loop, Sound.volume, Sound.isPlaying });
    }
}
