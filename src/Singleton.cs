using UnityEngine;

/// <summary>
/// Base of the game's managers. Instance is the one in the scene, or else a new GameObject named after
/// T with a T added.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
    private static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<T>();
                if (instance == null) {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
