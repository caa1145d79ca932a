/*
 * Builds in code the battle scene whose objects the game's scripts look up by name. It holds a
 * GameManager with a hidden loading panel, the event, sound and ads singletons, and the result and
 * counter-table panels. Each panel gets its named children and is made inactive before its
 * behaviour is added. That behaviour therefore starts only on the first frame after the panel is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the battle scene's objects, as the Unity editor would hold them, with blank
/// placeholder art. The tests build the same scene.
/// </summary>
public class HostScene {
    public readonly GameManager gameManager;
    public readonly BattleResultUI resultUI;
    public readonly BattleRestraintUI restraintUI;

    public HostScene() {
        gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.loadingPanel = Child(gameManager.gameObject, "LoadingPanel");
        gameManager.loadingPanel.SetActive(false);
        // One sprite per unit-table row, named by that row's Icon and kept in table order. Reading
        // UnitBaseList here makes DBManager.Instance create itself and load its tables.
        gameManager.iconSprite = DBManager.Instance.UnitBaseList.ConvertAll(u => new Sprite { name = u.Icon }).ToArray();
        new GameObject("SGEventManager").AddComponent<SGEventManager>();
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // PlayAudio looks clips up by name, so this one clip carries the UI_BUTTON name. Any other
        // name is logged and plays nothing.
        sound.audioClips = new[] { new AudioClip { name = AudioName.UI_BUTTON.ToString() } };
        new GameObject("UnityAdsSDK").AddComponent<UnityAdsSDK>();

        GameObject result = new GameObject("BattleResultUI");
        Child(Child(result, "bg"), "result").AddComponent<Text>();
        GameObject grid = Child(result, "grid");
        Child(grid, "ok btn").AddComponent<Button>();
        Child(grid, "ads btn").AddComponent<Button>();
        GameObject tip = Child(Child(result, "RewardTip"), "BG");
        Child(tip, "command").AddComponent<Button>();
        Child(tip, "Tip").AddComponent<Text>();
        result.SetActive(false); // shown when the battle ends
        resultUI = result.AddComponent<BattleResultUI>();

        GameObject restraint = new GameObject("BattleRestraintUI");
        Child(Child(restraint, "bg"), "close btn").AddComponent<Button>();
        restraint.SetActive(false);
        restraintUI = restraint.AddComponent<BattleRestraintUI>();
    }

    private static GameObject Child(GameObject parent, string name) {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// A path that names no child makes Transform.Find give null, and the GetComponent call then
    /// throws NullReferenceException.
    /// </summary>
    public static T Find<T>(MonoBehaviour ui, string path) {
        return ui.transform.Find(path).GetComponent<T>();
    }
}
