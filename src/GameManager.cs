/*
 * Holds the player's saved state across scenes. Coins, highest level, unit levels and three team
 * slots live in PlayerPrefs and are mirrored in dictionaries filled once in Start. The Coin and
 * HightLevel getters re-read PlayerPrefs on every access, so their private fields only cache the
 * last value read or written. It also holds a fixed table from keys 1–8 to lists of keys, maps tag
 * indices to colors, and finds icon sprites by name. Its loading panel runs a callback half a
 * second after it is toggled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameManager : Singleton<GameManager> {
    public bool testModel = false; //测试模式
    public bool firstEnterMainScene = true;
    private int coin; //玩家拥有金钱
    private int hightLevel; //玩家通过高度关卡
    private int curLevel;
    private int maxUnitLevel; //当前关卡中最大许可等级
    /// <summary>
    /// Filled from DBManager's unit list at start. A unit with no saved level gets 0, except ids 1
    /// and 2, which start at 1.
    /// </summary>
    private Dictionary<int, int> unitLevelDic = new Dictionary<int, int>(); //已经拥有的单位<id,level>
    /// <summary>
    /// Team slots are keyed 1 to 3, and each holds a unit id, or 0 when empty.
    /// </summary>
    private Dictionary<int, int> ownTeamDic = new Dictionary<int, int>(); //玩家拥有的队伍颜色<index,unitId>
    //单位图标
    public Sprite[] iconSprite;
    /// <summary>
    /// Built from iconSprite by sprite name; two sprites with the same name make Add throw during
    /// Init.
    /// </summary>
    private Dictionary<string, Sprite> iconSpriteDic = new Dictionary<string, Sprite>();

    //buff颜色
    public Color UNIT_TAG_COLOR1 = Color.yellow;
    public Color UNIT_TAG_COLOR2 = new Color(0f, 165f / 255f, 112f / 255f);
    public Color UNIT_TAG_COLOR3 = new Color(185f / 255f, 51f / 255f, 56f / 255f);
    public Color UNIT_TAG_COLOR4 = Color.cyan;
    public Color UNIT_TAG_COLOR5 = Color.magenta;
    public Color UNIT_TAG_COLOR6 = Color.green;
    public Color UNIT_TAG_COLOR7 = Color.red;
    public Color UNIT_TAG_COLOR8 = new Color(0.5f, 0.5f, 1f);


    private Dictionary<int, List<int>> restrainDic = new Dictionary<int, List<int>>();
    public Dictionary<int, List<int>> RestrainDic {
        get { return restrainDic; }
    }

    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep; //永不休眠

        // Cleared first because Dictionary.Add throws on a key that is already present.
        restrainDic.Clear();
        //1陆地攻击陆地
        restrainDic.Add(1, new List<int>() { 6, 7 });
        //2水上攻击水上
        restrainDic.Add(2, new List<int>() { 6, 7});
        //3空中攻击空中
        restrainDic.Add(3, new List<int>() { 8 });
        //4陆地,水上攻击地面
        restrainDic.Add(4, new List<int>() { 1, 2, 3 });
        //5水上攻击移动
        restrainDic.Add(5, new List<int>() { 2, 4, 6 });
        //6高伤攻击坦克和机甲
        restrainDic.Add(6, new List<int>() { 1, 2, 8 });
        //7刺杀专属队伍
        restrainDic.Add(7, new List<int>() { 2, 3, 8});
        //8坦克,飞机攻击飞机
        restrainDic.Add(8, new List<int>() { 2, 6 });


        DontDestroyOnLoad(this);
        this.Init();

        Application.targetFrameRate = 30; //FPS设置

        //重置战斗结束跳转关卡ID
        PlayerPrefs.DeleteKey("BATTLE_RESULT_GO_LEVEL_ID");

        firstEnterMainScene = true;
    }

    void Update () {
	
	}

    private void Init() {
        this.InitUnitLevelDic();
        this.InitOwnTeamDic();

        coin = Coin;
        hightLevel = HightLevel;

        for (int i = 0; i < iconSprite.Length; i++){
            iconSpriteDic.Add(iconSprite[i].name, iconSprite[i]);
        }

        //测试用
        if (testModel && Coin < 2000){
            Coin = 200000;
        }
    }

    private void InitUnitLevelDic() {
        List<UnitBase> list = DBManager.Instance.UnitBaseList;
        Debug.Log(list.Count + "   -----------   ");
        for (int i = 0, count = list.Count; i < count; i++){
            int id = list[i].Id;
            int level = PlayerPrefs.GetInt(string.Format("MY_UNIT_{0}_LEVEL", id), 0);
            // The level 1 given to ids 1 and 2 is kept only in memory until UpdateUnitLevelDic
            // saves a level. A repeated id in the list makes Add throw.
            if (level == 0) {
                if (id == 1 || id == 2){ //ID为1、2的单位 初始化为已解锁
                    level = 1;
                }
            }
            Debug.Log("id : " + id);
            UnitLevelDic.Add(id, level);
        }
    }

    private void InitOwnTeamDic() {
        for (int i = 0; i < 3; i++){
            int unitId = PlayerPrefs.GetInt(string.Format("OWN_TEAM_{0}_ID", i + 1), 0);
            ownTeamDic.Add(i + 1, unitId);
        }
    }

    /// <summary>
    /// Toggles a unit in the team. If any slot holds id, the first such slot is emptied; otherwise
    /// id goes into the first empty slot, and nothing changes when all three are full. Example:
    /// slots {5, 0, 7} with id 9 become {5, 9, 7}, and calling again with 9 gives {5, 0, 7}.
    /// </summary>
    public void UpdateOwnTeam(int id) {
        if (ownTeamDic.ContainsValue(id)) {
            for (int i = 0; i < 3; i++){
                if (ownTeamDic[i + 1] == id) {
                    ownTeamDic[i + 1] = 0;
                    PlayerPrefs.SetInt(string.Format("OWN_TEAM_{0}_ID", i + 1), 0);
                    break;
                }
            }
        } else {
            for (int i = 0; i < 3; i++) {
                if (ownTeamDic[i + 1] == 0) {
                    ownTeamDic[i + 1] = id;
                    PlayerPrefs.SetInt(string.Format("OWN_TEAM_{0}_ID", i + 1), id);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 for any index other than 1, 2 or 3.
    /// </summary>
    public int GetOwnTeamPosId(int index) {
        if (ownTeamDic.ContainsKey(index)){
            return ownTeamDic[index];
        }
        return 0;
    }

    /// <summary>
    /// The level is always saved, but the dictionary is only updated for ids it already holds.
    /// </summary>
    public void UpdateUnitLevelDic(int id, int level) {
        PlayerPrefs.SetInt(string.Format("MY_UNIT_{0}_LEVEL", id), level);
        if (UnitLevelDic.ContainsKey(id)) {
            UnitLevelDic[id] = level;
        }
    }


    /// <summary>
    /// The float is truncated toward zero, so 2.9 adds 2 and -2.9 subtracts 2; the balance is not
    /// stopped from going below zero.
    /// </summary>
    public void UpdateCoin(float _value) {
        Coin += (int)_value;
    }


    public int Coin {
        get {
            // With no saved value, a new player reads 200.
            coin = PlayerPrefs.GetInt("PLAYER_GOLD", 200);
            return coin;
        }
        set {
            coin = value;
            PlayerPrefs.SetInt("PLAYER_GOLD", coin);
            SGEventManager.Instance.TriggerEvent(EventEnum.COIN_CHANGE, coin);
        }
    }

    public int HightLevel
    {
        get
        {
            hightLevel = PlayerPrefs.GetInt("HIGHT_LEVEL", 0);
            return hightLevel;
        }
        set
        {
            hightLevel = value;
            PlayerPrefs.SetInt("HIGHT_LEVEL", hightLevel);
        }
    }

    public int MaxUnitLevel {
        get {
            // A player who has cleared nothing (0) gets level 1's cap.
            if (HightLevel > 0) {
                maxUnitLevel = DBManager.Instance.GetLevelDesign(HightLevel).MaxLevel;
            }else {
                maxUnitLevel = DBManager.Instance.GetLevelDesign(1).MaxLevel;
            }
            return maxUnitLevel;
        }
    }

    public int CurLevel {
        get {
            return curLevel;
        }
        set {
            curLevel = value;
        }
    }

    //返回 此关卡属于哪一章节
    public int HightChapterID()
    {
        int chapterID = 0;//初始化为 第一章节
        // Below 60 this is the chapter of the next level, HightLevel + 1, so a new player (0) gets
        // level 1's chapter. From 60 on, HightLevel itself is used.
        if (HightLevel < 60)
            chapterID = DBManager.Instance.GetLevelDesign(HightLevel + 1).ChapterId;
        else
            chapterID = DBManager.Instance.GetLevelDesign(HightLevel).ChapterId;

        return chapterID;
    }

    public Dictionary<int, int> UnitLevelDic {
        get {
            return unitLevelDic;
        }
        set {
            unitLevelDic = value;
        }
    }


    public Sprite GetIconSpriteByName(string name) {
        if (iconSpriteDic.ContainsKey(name)){
            return iconSpriteDic[name];
        }
        return null;
    }

    public Dictionary<int, int> OwnTeamDic {
        get {
            return ownTeamDic;
        }
    }

    //--------------------------
    public void LoadingPanel(bool show, OnShowLoadingPanelCallBack callBack)
    {
        loadingPanel.SetActive(show);
        if(callBack != null)
        {
            onShowLoadingCallBack = callBack;
            Invoke("LoadingCallBack", 0.5f);
        }
    }

    private OnShowLoadingPanelCallBack onShowLoadingCallBack;

    private void LoadingCallBack()
    {
        if(onShowLoadingCallBack != null)
        {
            onShowLoadingCallBack();
        }
    }

    public void SetTagColor(Image tagBg, Image tag, int tagIndex)
    {
        tagBg.color = GetTagColor(tagIndex);
        tag.color = GetTagColor(tagIndex);
    }

    /// <summary>
    /// Indices 1–8 pick the matching UNIT_TAG_COLOR field. Any other value falls back to red, which
    /// by default looks the same as tag 7.
    /// </summary>
    private Color GetTagColor(int tag)
    {
        Color _col = Color.red;
        switch (tag)
        {
            case 1:
                _col = UNIT_TAG_COLOR1;
                break;
            case 2:
                _col = UNIT_TAG_COLOR2;
                break;
            case 3:
                _col = UNIT_TAG_COLOR3;
                break;
            case 4:
                _col = UNIT_TAG_COLOR4;
                break;
            case 5:
                _col = UNIT_TAG_COLOR5;
                break;
            case 6:
                _col = UNIT_TAG_COLOR6;
                break;
            case 7:
                _col = UNIT_TAG_COLOR7;
                break;
            case 8:
                _col = UNIT_TAG_COLOR8;
                break;
        }
        return _col;
    }
}
