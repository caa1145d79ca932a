/*
 * Tests GameManager's saved state and the tables it builds at start, team and unit-level updates,
 * level progress, icons, tag colours and the loading panel. It also tests SGEventManager's events.
 * Any PlayerPrefs a test needs are seeded before Started runs the first frame, since that frame is
 * when GameManager reads them. Saved reads a key back, with -1 meaning the key is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests : SceneTest {
    private GameManager Started() {
        EngineLoop.Frame(0.1f);
        return scene.gameManager;
    }

    [Fact]
    public void StartUpReadsSavedStateAndBuildsTables() {
        // Units 1 and 2 start at level 1 and the rest at 0, unless a level is saved, as unit 3's 4
        // is. An unsaved team slot reads 0, and the saved next level is deleted at start.
        PlayerPrefs.SetInt("MY_UNIT_3_LEVEL", 4);
        PlayerPrefs.SetInt("OWN_TEAM_1_ID", 2);
        PlayerPrefs.SetInt("OWN_TEAM_3_ID", 3);
        PlayerPrefs.SetInt("BATTLE_RESULT_GO_LEVEL_ID", 7);
        GameManager game = Started();

        Assert.Equal(new Dictionary<int, int> { { 1, 1 }, { 2, 1 }, { 3, 4 }, { 4, 0 }, { 5, 0 }, { 6, 0 } }, game.UnitLevelDic);
        Assert.Equal(new Dictionary<int, int> { { 1, 2 }, { 2, 0 }, { 3, 3 } }, game.OwnTeamDic);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, game.RestrainDic.Keys);
        Assert.Equal(-1, Saved("BATTLE_RESULT_GO_LEVEL_ID"));
    }

    [Fact]
    public void CoinsAreSavedAndAnnounced() {
        GameManager game = Started();
        List<object[]> events = new List<object[]>();
        SGEventManager.Instance.AddEvent(EventEnum.COIN_CHANGE, args => events.Add(args));

        Assert.Equal(200, game.Coin);
        game.Coin = 500;
        Assert.Equal(500, Saved("PLAYER_GOLD"));
        Assert.Equal(new object[] { 500 }, Assert.Single(events));

        // Fractions are cut toward zero: 500 plus 2.9 gives 502, and minus 2.9 brings it back to
        // 500.
        game.UpdateCoin(2.9f);
        Assert.Equal(502, game.Coin);
        game.UpdateCoin(-2.9f);
        Assert.Equal(500, game.Coin);
    }

    [Theory]
    [InlineData(1999, 200000)]
    [InlineData(2000, 2000)]
    public void TestModeFillsALowBalance(int saved, int expected) {
        PlayerPrefs.SetInt("PLAYER_GOLD", saved);
        scene.gameManager.testModel = true;
        Assert.Equal(expected, Started().Coin);
    }

    [Fact]
    public void TeamSlotsToggleAndAreSaved() {
        GameManager game = Started();
        // Adding a unit fills the first empty slot, and adding it again empties that slot. Here 3
        // goes to slot 1, 4 to slot 2, then 3 leaves, giving 0, 4, 0.
        game.UpdateOwnTeam(3);
        game.UpdateOwnTeam(4);
        game.UpdateOwnTeam(3);
        Assert.Equal(new[] { 0, 4, 0 }, new[] { game.GetOwnTeamPosId(1), game.GetOwnTeamPosId(2), game.GetOwnTeamPosId(3) });
        Assert.Equal(0, Saved("OWN_TEAM_1_ID"));
        Assert.Equal(4, Saved("OWN_TEAM_2_ID"));

        // Unit 1 refills slot 1 and unit 2 takes slot 3. With all three slots full, 5 is not
        // added, and slot 4, past the three, reads 0.
        game.UpdateOwnTeam(1);
        game.UpdateOwnTeam(2);
        game.UpdateOwnTeam(5);
        Assert.Equal(new Dictionary<int, int> { { 1, 1 }, { 2, 4 }, { 3, 2 } }, game.OwnTeamDic);
        Assert.Equal(0, game.GetOwnTeamPosId(4));
    }

    [Fact]
    public void UnitLevelsAreSavedForAnyIdButKeptOnlyForTableIds() {
        GameManager game = Started();
        game.UpdateUnitLevelDic(3, 5);
        // Id 99 has no row in the unit table, so its level is saved but not kept in UnitLevelDic.
        game.UpdateUnitLevelDic(99, 2);
        Assert.Equal(5, game.UnitLevelDic[3]);
        Assert.Equal(new[] { 5, 2 }, new[] { Saved("MY_UNIT_3_LEVEL"), Saved("MY_UNIT_99_LEVEL") });
        Assert.False(game.UnitLevelDic.ContainsKey(99));
    }

    [Fact]
    public void LevelProgressReadsTheLevelTable() {
        GameManager game = Started();
        DBManager db = DBManager.Instance;
        // MaxUnitLevel comes from the row for HightLevel, or from row 1 when it is 0. The chapter
        // comes from the row after it, so at 10 it is row 11's, while at 60 it stays row 60's.
        Assert.Equal(0, game.HightLevel);
        Assert.Equal(db.GetLevelDesign(1).MaxLevel, game.MaxUnitLevel);
        Assert.Equal(db.GetLevelDesign(1).ChapterId, game.HightChapterID());

        game.HightLevel = 10;
        Assert.Equal(db.GetLevelDesign(10).MaxLevel, game.MaxUnitLevel);
        Assert.Equal(db.GetLevelDesign(11).ChapterId, game.HightChapterID());
        Assert.NotEqual(db.GetLevelDesign(10).ChapterId, game.HightChapterID());

        game.HightLevel = 60;
        Assert.Equal(db.GetLevelDesign(60).ChapterId, game.HightChapterID());
    }

    [Fact]
    public void IconsAreFoundByName() {
        GameManager game = Started();
        Assert.Same(game.iconSprite[2], game.GetIconSpriteByName(DBManager.Instance.UnitBaseList[2].Icon));
        Assert.Null(game.GetIconSpriteByName("no such icon"));
    }

    [Fact]
    public void TagColoursPaintBothImages() {
        GameManager game = Started();
        Image bg = new GameObject("bg").AddComponent<Image>();
        Image tag = new GameObject("tag").AddComponent<Image>();
        Color[] colours = { game.UNIT_TAG_COLOR1, game.UNIT_TAG_COLOR2, game.UNIT_TAG_COLOR3, game.UNIT_TAG_COLOR4,
            game.UNIT_TAG_COLOR5, game.UNIT_TAG_COLOR6, game.UNIT_TAG_COLOR7, game.UNIT_TAG_COLOR8 };
        for (int i = 0; i < 8; i++) {
            game.SetTagColor(bg, tag, i + 1);
            Assert.Equal(colours[i], bg.color);
            Assert.Equal(colours[i], tag.color);
        }
        // Tags 1 to 8 each have their own colour, while 9 paints both images red.
        game.SetTagColor(bg, tag, 9);
        Assert.Equal(Color.red, bg.color);
        Assert.Equal(Color.red, tag.color);
    }

    [Fact]
    public void LoadingPanelCallsBackAfterHalfASecond() {
        GameManager game = Started();
        int calls = 0;
        // The callback runs once, half a second after the panel is shown: not at 0.4 s, but at 0.5
        // s. Hiding with a null callback calls nothing.
        game.LoadingPanel(true, () => calls++);
        Assert.True(game.loadingPanel.activeSelf);
        EngineLoop.Frame(0.4f);
        Assert.Equal(0, calls);
        EngineLoop.Frame(0.1f);
        Assert.Equal(1, calls);

        game.LoadingPanel(false, null);
        EngineLoop.Frame(1f);
        Assert.False(game.loadingPanel.activeSelf);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void EventBusDeliversUntilRemovedAndPastAThrow() {
        SGEventManager bus = SGEventManager.Instance;
        List<object[]> got = new List<object[]>();
        SGEventManager.EventDelegate listener = args => got.Add(args);
        bus.AddEvent(EventEnum.COIN_CHANGE, listener);
        bus.TriggerEvent(EventEnum.COIN_CHANGE, 1, "a");
        // When the event is triggered with no arguments, the listener gets null.
        bus.TriggerEvent(EventEnum.COIN_CHANGE);
        Assert.Equal(new[] { new object[] { 1, "a" }, null }, got);

        bus.RemoveEvent(EventEnum.COIN_CHANGE, listener);
        // A listener that throws does not stop the one added after it from being called.
        bus.AddEvent(EventEnum.COIN_CHANGE, args => throw new InvalidOperationException());
        bus.AddEvent(EventEnum.COIN_CHANGE, listener);
        bus.TriggerEvent(EventEnum.COIN_CHANGE, 2);
        Assert.Equal(new object[] { 2 }, got[2]);
    }
}
