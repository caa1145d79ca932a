/*
 * A ScriptableObject asset that holds the unit table as a serialized list of UnitBase rows. Each
 * row carries base stats with matching increments, spawning settings, rewards and costs. Every
 * property only reads or writes its public field. GameManager.InitUnitLevelDic walks this list
 * through DBManager and keys saved unit levels by Id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class UnitBaseAsset : ScriptableObject {
    /// <summary>
    /// Unity serializes this public field, not the property. The property hands out the same list
    /// object, so edits made through either are seen by both.
    /// </summary>
    public List<UnitBase> unitBaseList;

    public List<UnitBase> UnitBaseList {
        get {
            return unitBaseList;
        }

        set {
            unitBaseList = value;
        }
    }
}

/// <summary>
/// One unit's row. Each field ending in Add is stored beside the base value it goes with; this
/// class only stores both and combines nothing.
/// </summary>
[Serializable]
public class UnitBase : ICloneable {
    /// <summary>
    /// Keys GameManager's unit level dictionary and the MY_UNIT_{id}_LEVEL PlayerPrefs entry, so
    /// each row needs a distinct id. A repeated id makes Dictionary.Add throw at startup. Ids 1 and
    /// 2 start at level 1 when nothing is saved.
    /// </summary>
    public int id;
    public string name;
    public int type; //兵种类型
    public int subType; //兵种子类型
    public int tag1; //标签属性1
    public int tag2; //标签属性2
    public string desc;
    public string model;
    public string icon; //图标
    public int price; //初始价格
    public int priceAdd; //升级增加价格
    public int hp; //基础生命
    public int hpAdd; //升级增加生命
    public int speed; //基础速度
    public int speedAdd; //升级增加速度
    public int attack; //基础攻击力
    public int attackAdd; //升级增加攻击力
    public int defense; //基础防御力
    public int desfenseAdd; //升级增加防御力
    public int buildTime; //建造间隔时间
    public int attackDistance; //攻击距离
    public int attackWaitTime; //攻击间隔时间
    public int spawnCount; //生兵数量
    public int spawnUnitId;//生兵Id
    public int spawnWaitTime; //生兵间隔时间
    public int spawnUnitLevel; //生兵等级

    public int dropGold; //击毁奖励
    public int dropGoldAdd; //升级增加获得金币量
    public int levelUpCost; //升级花费
    public int levelUpCostAdd; //升级增加花费

    public int isShow;//是否显示

    public int aoeRadius; //AOE范围伤害



    /// <summary>
    /// Each property below wraps the field of the same name with no checks, so any int, including
    /// negatives, passes through unchanged.
    /// </summary>
    public int Id {
        get {
            return id;
        }

        set {
            id = value;
        }
    }

    public string Name {
        get {
            return name;
        }

        set {
            name = value;
        }
    }

    public int Type {
        get {
            return type;
        }

        set {
            type = value;
        }
    }

    public int SubType {
        get {
            return subType;
        }

        set {
            subType = value;
        }
    }

    public int Tag1 {
        get {
            return tag1;
        }

        set {
            tag1 = value;
        }
    }

    public int Tag2 {
        get {
            return tag2;
        }

        set {
            tag2 = value;
        }
    }

    public string Desc {
        get {
            return desc;
        }

        set {
            desc = value;
        }
    }

    public string Model {
        get {
            return model;
        }

        set {
            model = value;
        }
    }

    public string Icon {
        get {
            return icon;
        }

        set {
            icon = value;
        }
    }

    public int Price {
        get {
            return price;
        }

        set {
            price = value;
        }
    }

    public int PriceAdd {
        get {
            return priceAdd;
        }

        set {
            priceAdd = value;
        }
    }

    public int Hp {
        get {
            return hp;
        }

        set {
            hp = value;
        }
    }

    public int HpAdd {
        get {
            return hpAdd;
        }

        set {
            hpAdd = value;
        }
    }

    public int Speed {
        get {
            return speed;
        }

        set {
            speed = value;
        }
    }

    public int SpeedAdd {
        get {
            return speedAdd;
        }

        set {
            speedAdd = value;
        }
    }

    public int Attack {
        get {
            return attack;
        }

        set {
            attack = value;
        }
    }

    public int AttackAdd {
        get {
            return attackAdd;
        }

        set {
            attackAdd = value;
        }
    }

    public int Defense {
        get {
            return defense;
        }

        set {
            defense = value;
        }
    }

    public int DesfenseAdd {
        get {
            return desfenseAdd;
        }

        set {
            desfenseAdd = value;
        }
    }

    public int BuildTime {
        get {
            return buildTime;
        }

        set {
            buildTime = value;
        }
    }

    public int AttackDistance {
        get {
            return attackDistance;
        }

        set {
            attackDistance = value;
        }
    }

    public int AttackWaitTime {
        get {
            return attackWaitTime;
        }

        set {
            attackWaitTime = value;
        }
    }

    public int SpawnCount {
        get {
            return spawnCount;
        }

        set {
            spawnCount = value;
        }
    }

    public int SpawnUnitId {
        get {
            return spawnUnitId;
        }

        set {
            spawnUnitId = value;
        }
    }

    public int SpawnWaitTime {
        get {
            return spawnWaitTime;
        }

        set {
            spawnWaitTime = value;
        }
    }

    public int SpawnUnitLevel {
        get {
            return spawnUnitLevel;
        }

        set {
            spawnUnitLevel = value;
        }
    }

    public int DropGold {
        get {
            return dropGold;
        }

        set {
            dropGold = value;
        }
    }

    public int DropGoldAdd {
        get {
            return dropGoldAdd;
        }

        set {
            dropGoldAdd = value;
        }
    }

    public int LevelUpCost {
        get {
            return levelUpCost;
        }

        set {
            levelUpCost = value;
        }
    }

    public int LevelUpCostAdd {
        get {
            return levelUpCostAdd;
        }

        set {
            levelUpCostAdd = value;
        }
    }

    public int IsShow {
        get {
            return isShow;
        }

        set {
            isShow = value;
        }
    }

    public int AoeRadius {
        get {
            return aoeRadius;
        }

        set {
            aoeRadius = value;
        }
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy. Every field is an int or an immutable string, so the
    /// copy can be edited without touching the row held in the asset list.
    /// </summary>
    public object Clone() {
        return this.MemberwiseClone();
    }
}
