using UnityEngine;

/// <summary>
/// The battle itself is not among these scripts; it sets levelId to the level just fought, and
/// BattleResultUI.Show reads it.
/// </summary>
public class BattleManager : MonoBehaviour {
    public static int levelId;
}
