/*
 * Builds a HostScene and plays one pass through it with 1/30-second frames and button presses. It
 * opens and closes the counter table, shows a win on level 12, watches a rewarded ad and collects
 * its coins, then presses OK and waits for the scene to load. Frames must come between some steps.
 * The first frame starts every behaviour, the stubbed ad reports only on a later frame, and the
 * load follows the loading panel.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts the game's scripts here: makes the battle scene, runs frames as the engine would, and plays
// one short pass as a player would, printing what each step shows.
public static class Program {
    const float FRAME = 1f / 30f;

    public static void Main() {
        HostScene scene = new HostScene();
        EngineLoop.Frame(FRAME);
        GameManager game = GameManager.Instance;
        Console.WriteLine("Coins: " + game.Coin + ", units: " + game.UnitLevelDic.Count + ", chapter: " + game.HightChapterID());

        scene.restraintUI.Show();
        EngineLoop.Frame(FRAME);
        Console.WriteLine("Counter table shown: " + scene.restraintUI.gameObject.activeSelf);
        Press(scene.restraintUI, "bg/close btn");
        Console.WriteLine("Counter table after close: " + scene.restraintUI.gameObject.activeSelf);

        // A win on level 12 stores 13 as the next level, which is also what the tests expect.
        BattleManager.levelId = 12; // the battle on level 12 is won
        scene.resultUI.Show(true);
        Text result = HostScene.Find<Text>(scene.resultUI, "bg/result");
        Console.WriteLine("Result: " + result.text + " " + result.color + ", next level " + PlayerPrefs.GetInt("BATTLE_RESULT_GO_LEVEL_ID", 0));
        EngineLoop.Frame(FRAME);

        Text tip = HostScene.Find<Text>(scene.resultUI, "RewardTip/BG/Tip");
        Press(scene.resultUI, "grid/ads btn");
        Console.WriteLine("Ads button: " + tip.text);
        Press(scene.resultUI, "RewardTip/BG/command");
        Console.WriteLine("Ad playing");
        EngineLoop.Frame(FRAME);
        Console.WriteLine("Ad result: " + tip.text);
        Press(scene.resultUI, "RewardTip/BG/command");
        Console.WriteLine("Coins after the reward: " + game.Coin);

        Press(scene.resultUI, "grid/ok btn");
        Console.WriteLine("OK: loading panel shown " + game.loadingPanel.activeSelf);
        // Fifteen frames of 1/30 s each pass the half second after which the Main scene loads.
        for (int i = 0; i < 15; i++) {
            EngineLoop.Frame(FRAME);
        }
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", coins: " + GameManager.Instance.Coin);
    }

    /// <summary>
    /// Works like SceneTest.Press, but prints the path first.
    /// </summary>
    static void Press(MonoBehaviour ui, string path) {
        Console.WriteLine("> press " + path);
        HostScene.Find<Button>(ui, path).onClick.Invoke();
    }
}
