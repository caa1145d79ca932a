using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads the unit table and the level table from Resources as it wakes, so they are ready before any
/// Start reads them.
/// </summary>
public class DBManager : Singleton<DBManager> {
    private UnitBaseAsset unitBaseAsset;
    private LevelDesignAsset levelDesignAsset;

    void Awake() {
        unitBaseAsset = ScriptableObject.CreateInstance<UnitBaseAsset>();
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("UnitBaseAsset").text, unitBaseAsset);
        levelDesignAsset = ScriptableObject.CreateInstance<LevelDesignAsset>();
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("LevelDesignAsset").text, levelDesignAsset);
        DontDestroyOnLoad(this);
    }

    public List<UnitBase> UnitBaseList {
        get { return unitBaseAsset.UnitBaseList; }
    }

    /// <summary>
    /// The row whose Id is id, or null where there is none.
    /// </summary>
    public LevelDesign GetLevelDesign(int id) {
        return levelDesignAsset.LevelDesignList.Find(l => l.Id == id);
    }
}
