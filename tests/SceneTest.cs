using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty PlayerPrefs and the example's scene; no frame has run.
/// </summary>
public abstract class SceneTest {
    protected readonly HostScene scene;

    protected SceneTest() {
        EngineLoop.Reset();
        scene = new HostScene();
    }

    protected static void Press(MonoBehaviour ui, string path) {
        HostScene.Find<Button>(ui, path).onClick.Invoke();
    }

    protected static int Saved(string key) {
        return PlayerPrefs.GetInt(key, -1);
    }
}
