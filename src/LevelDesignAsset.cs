/*
 * A ScriptableObject asset that stores the level table as a serialized list of LevelDesign rows.
 * GameManager reads MaxLevel and ChapterId from these rows through DBManager.GetLevelDesign. Each
 * property only reads or writes its public field.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class LevelDesignAsset : ScriptableObject {
    /// <summary>
    /// Unity serializes this public field, not the property, so it is what the asset saves; the
    /// property returns the same list object.
    /// </summary>
    public List<LevelDesign> levelDesignList;

    public List<LevelDesign> LevelDesignList {
        get {
            return levelDesignList;
        }
        set {
            levelDesignList = value;
        }
    }
}

/// <summary>
/// One level's row: three enemy ids, each paired with a level, plus the chapter it belongs to and
/// the cap that GameManager.MaxUnitLevel returns.
/// </summary>
[Serializable]
public class LevelDesign : ICloneable {
    public int id;
    public string levelName;
    public string scene;
    public int chapterId;
    public string chapterName;
    public int enemy1;
    public int enemy1Level;
    public int enemy2;
    public int enemy2Level;
    public int enemy3;
    public int enemy3Level;
    public string levelDescript;
    public int maxLevel;

    public int Id {
        get {
            return id;
        }

        set {
            id = value;
        }
    }

    public string LevelName {
        get {
            return levelName;
        }

        set {
            levelName = value;
        }
    }

    public string Scene {
        get {
            return scene;
        }

        set {
            scene = value;
        }
    }

    public int ChapterId {
        get {
            return chapterId;
        }

        set {
            chapterId = value;
        }
    }

    public string ChapterName {
        get {
            return chapterName;
        }

        set {
            chapterName = value;
        }
    }

    public int Enemy1 {
        get {
            return enemy1;
        }

        set {
            enemy1 = value;
        }
    }

    public int Enemy1Level {
        get {
            return enemy1Level;
        }

        set {
            enemy1Level = value;
        }
    }

    public int Enemy2 {
        get {
            return enemy2;
        }

        set {
            enemy2 = value;
        }
    }

    public int Enemy2Level {
        get {
            return enemy2Level;
        }

        set {
            enemy2Level = value;
        }
    }

    public int Enemy3 {
        get {
            return enemy3;
        }

        set {
            enemy3 = value;
        }
    }

    public int Enemy3Level {
        get {
            return enemy3Level;
        }

        set {
            enemy3Level = value;
        }
    }

    public string LevelDescript {
        get {
            return levelDescript;
        }

        set {
            levelDescript = value;
        }
    }

    public int MaxLevel {
        get {
            return maxLevel;
        }

        set {
            maxLevel = value;
        }
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy. Every field is an int or an immutable string, so
    /// changing the copy leaves the original unchanged.
    /// </summary>
    public object Clone() {
        return this.MemberwiseClone();
    }
}
