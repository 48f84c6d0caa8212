using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using QFramework;
using RenveVanDataAnalysis;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
    static bool Red(Component button) => button.transform.Find("Red").gameObject.activeSelf;

    static string Loc(Transform row, string path) => row.Find(path).GetComponent<LocalizationText>().text;

    /// <summary>
    /// The coin total as GetValue renders it, with at most two decimals cut off (see the BigDecimal
    /// test), so it compares as a plain string such as "20".
    /// </summary>
    static string Coins => UserDataManager.instance.TotalCoin.GetValue();

    /// <summary>
    /// Debug.Log writes to Console, so swapping Console.Out captures log lines such as the
    /// "[audio]" ones. The finally block puts the old writer back even when the action throws, so
    /// later output is not lost.
    /// </summary>
    static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); } finally { Console.SetOut(old); }
        return writer.ToString();
    }

    [Fact]
    public void StartOpensPanelsAndQuitKeepsLeaveTimeAndSave()
    {
        // Reset returns the save folder. After the second Reset the test points persistentDataPath
        // back at it, so the next Start loads the save edited below.
        string folder = TestGame.Reset();
        TestGame.Start();
        Assert.NotNull(UIMgr.GetPanel<UIMainPanel>());
        Assert.Null(UIMgr.GetPanel<UIOfflineRewardPanel>()); // never left: nothing to pay
        Assert.Equal(1, UIMgr.GetPanel<UIGameGuidePanel>().mData.guideKey);
        TestGame.Click(UIMgr.GetPanel<UIGameGuidePanel>().BtnNext); // start-up gold
        EngineLoop.Quit();

        // Single fails unless quitting wrote exactly one JSON file, the save whose leave time is
        // checked and rewritten.
        string save = Directory.GetFiles(folder, "*.json").Single();
        var json = JObject.Parse(File.ReadAllText(save));
        Assert.InRange((DateTime.Now - (DateTime)json["LastLeaveDate"]).TotalSeconds, 0, 60);
        json["LastLeaveDate"] = DateTime.Now.AddMinutes(-10); // the player stays away ten minutes
        File.WriteAllText(save, json.ToString());

        TestGame.Reset();
        Application.persistentDataPath = folder;
        TestGame.Start();
        Assert.Null(UIMgr.GetPanel<UIGameGuidePanel>());
        var offline = UIMgr.GetPanel<UIOfflineRewardPanel>();
        Assert.Equal(("离线 0时10分0秒", "500"), (offline.TextOffLineTime.text, offline.TextMyCoin.text));
        TestGame.Click(offline.BtnClose);
        Assert.True(UserDataManager.instance.TotalCoin > new BigDecimal("500"));
    }

    [Theory]
    [InlineData(typeof(DailyTemplate), "3", 1, 1, 7)]
    [InlineData(typeof(FluidTemplate), "101", 1, 1, 19)] // Lis(1): "1" only, not 101 or 1001
    [InlineData(typeof(GlobalTemplate), "task_lock_level", "Draw_once", 1, 18)]
    [InlineData(typeof(MainTemplate), "10", 1, 1, 54)] // Lis(1) does not match "10".."19"
    [InlineData(typeof(MinorTemplate), "0", 1, 1, 21)]
    [InlineData(typeof(MissionLevelTemplate), "2001", 1001, 1, 99)]
    [InlineData(typeof(MissionTemplate), "2", 5, 1, 5)]
    [InlineData(typeof(SoundTemplate), "BGM:music_game", "Common", 7, 8)]
    [InlineData(typeof(StoreTemplate), "7", 1, 1, 7)]
    [InlineData(typeof(TaskTemplate), "4", 1, 1, 7)]
    public void TablesFindRowsByKeyAndListByKeyPrefix(Type table, string key, object prefix, int listed, int total)
    {
        TestGame.Reset();
        // Each table has static Tem and Lis methods that take a params array, so the keys go in as
        // one object[] argument. Lis with no keys is expected to give all total rows.
        object Call(string name, params object[] keys) => table.GetMethod(name).Invoke(null, new object[] { keys });
        string KeyOf(object row) => (string)table.GetField("key").GetValue(row);

        Assert.Equal(key, KeyOf(Call("Tem", key)));
        // An unknown key yields null rather than an exception.
        Assert.Null(Call("Tem", "no such key"));
        var keys = ((IEnumerable)Call("Lis", prefix)).Cast<object>().Select(KeyOf).ToList();
        Assert.Equal(listed, keys.Count);
        // Appending ":" to both sides accepts a key equal to the prefix or one that goes on after
        // a colon. With prefix 1, "1" passes but "101" fails, because "101:" does not start with
        // "1:". With "Common", any key of the form "Common:name" passes.
        Assert.All(keys, k => Assert.StartsWith(prefix + ":", k + ":"));
        Assert.Equal(total, ((IEnumerable)Call("Lis")).Cast<object>().Count());
    }

    [Fact]
    public void MainLineUpgradeSpendsCoinsAndShowsMaxAtCap()
    {
        TestGame.Reset();
        TestGame.Start();
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        // At level 1, carriers cost 180, income 300 and speed 120, and the player starts with no
        // coins.
        Assert.Equal("等级 1", main.TextAddQuantity.text);
        Assert.Equal(new[] { "180", "300", "120" },
            new[] { main.TextAddQuantityNeedCoin.text, main.TextIncreaseIncomeNeedCoin.text, main.TextIncreaseSpeedNeedCoin.text });

        CoinManager.instance.AddCoin(new BigDecimal("500"));
        // The two buys spend 180 + 300 of the 500, which leaves 20. Each raises its level to 2,
        // and the next costs read 360 and 600.
        TestGame.Click(main.BtnAddQuantity);
        TestGame.Click(main.BtnIncreaseIncome);
        Assert.Equal((2, 2, "20"), (ud.Main_carrierNum_lv, ud.Main_income_lv, Coins));
        Assert.Equal(("等级 2", "360"), (main.TextAddQuantity.text, main.TextAddQuantityNeedCoin.text));
        Assert.Equal(("等级 2", "600"), (main.TextIncreaseIncome.text, main.TextIncreaseIncomeNeedCoin.text));

        TestGame.Click(main.BtnIncreaseSpeed); // costs 120, 20 left: nothing
        Assert.Equal((1, "20"), (ud.Main_speed_lv, Coins));

        // At the cap the cost text reads MAX, and a click neither levels up nor spends, so 20 +
        // 100000 stays 100020.
        ud.Main_speed_lv = 54; // mission 1's cap
        CoinManager.instance.AddCoin(new BigDecimal("100000"));
        Assert.Equal("MAX", main.TextIncreaseSpeedNeedCoin.text);
        TestGame.Click(main.BtnIncreaseSpeed);
        Assert.Equal((54, "100020"), (ud.Main_speed_lv, Coins));
    }

    [Fact]
    public void MainPanelOpensPanelsByLevelAndFollowsLanguageMusicAndTime()
    {
        TestGame.Reset();
        TestGame.SetAbGroup(false);
        // Start is expected to print a looped play of the background music.
        Assert.Contains("[audio] play Sound/bg (loop True", Printed(TestGame.Start));
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        Button[] byLevel = { main.BtnTask, main.BtnShop, main.BtnCard };
        // Outside the A/B group, the task, shop and card buttons stay hidden until level 5.
        Assert.All(byLevel, b => Assert.False(b.gameObject.activeSelf));

        ud.AddExp(320); // level 5
        Assert.All(byLevel, b => Assert.True(b.gameObject.activeSelf));
        Assert.False(main.BtnSignIn.gameObject.activeSelf); // sign-in only in the A/B group
        // In this group the card button opens the album (UICardPanel), not the draw panel, unlike
        // in the A/B group test below.
        Array.ForEach(new[] { main.BtnCard, main.BtnTask, main.BtnShop, main.BtnSetting, main.BtnMission }, TestGame.Click);
        Assert.All(new[] { typeof(UICardPanel), typeof(UITaskPanel), typeof(UIShopPanel), typeof(UISettingPanel), typeof(UIMapPanel) },
            t => Assert.NotNull(UIMgr.GetPanel(t)));
        Assert.Null(UIMgr.GetPanel<UIGetCardPanel>());

        // The test expects the task dot to stay off until the main panel is opened again.
        Assert.False(Red(main.BtnTask));
        UIMgr.OpenPanel<UIMainPanel>(); // back on the main panel, task 1 (level 5) is reached
        Assert.True(Red(main.BtnTask));
        Assert.False(Red(main.BtnMission));
        ud.Level = 20;
        CoinManager.instance.AddCoin(new BigDecimal("200000")); // mission 2's level and coins
        // Here the dot turns on right after AddCoin, with no reopen, once level 20 and 200000
        // coins are both met.
        Assert.True(Red(main.BtnMission));

        Localization.SwitchLanguage("en");
        // Switching language rewrites texts already shown: "等级 1" becomes "Lv.1".
        Assert.Equal("Lv.1", main.TextAddQuantity.text);
        float played = ud.CumulativeTime;
        TestGame.Wait(3);
        // Wait advances engine time in frames, so the played time is checked to within a tenth of
        // a second of 3.
        Assert.InRange(ud.CumulativeTime - played, 2.9f, 3.1f);

        UIMgr.ClosePanel<UIMainPanel>();
        // Nothing is asserted from here on. The test passes only if waiting, switching language
        // and adding coins do not throw while the main panel is closed.
        TestGame.Wait(61); // a closed main panel no longer shows skills or listens
        Localization.SwitchLanguage("ch");
        CoinManager.instance.AddCoin(new BigDecimal("1"));
    }

    [Fact]
    public void AbGroupShowsSignInAndCardDrawWithTheirRedDots()
    {
        TestGame.Reset();
        TestGame.SetAbGroup(true);
        TestGame.Start();
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        ud.AddExp(50); // level 3
        // At level 3 in the A/B group, the sign-in button shows with its red dot while the card
        // button is still hidden. Signing in clears the dot.
        Assert.Equal((true, true, false), (main.BtnSignIn.gameObject.activeSelf, Red(main.BtnSignIn), main.BtnCard.gameObject.activeSelf));
        TestGame.Click(main.BtnSignIn);
        TestGame.Click(UIMgr.GetPanel<UISignInPanel>().BtnSignIn);
        Assert.False(Red(main.BtnSignIn));

        ud.AddExp(270); // level 5
        TestGame.Click(main.BtnCard);
        var draw = UIMgr.GetPanel<UIGetCardPanel>();
        Assert.Null(UIMgr.GetPanel<UICardPanel>());
        // The gift panel appears only after the 2.5-second wait, and the card button turns red.
        TestGame.Click(draw.BtnGetOneFree);
        TestGame.Wait(2.5f); // the egg machine turns
        Assert.NotNull(UIMgr.GetPanel<UIGetGiftPanel>());
        Assert.True(Red(main.BtnCard));
        TestGame.Click(draw.BtnCard); // the album clears it
        Assert.False(Red(main.BtnCard));
    }

    [Fact]
    public void MapListsMissionsAndOpensTheNextOnceComplete()
    {
        TestGame.Reset();
        TestGame.Start();
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        TestGame.Click(main.BtnMission);
        var map = UIMgr.GetPanel<UIMapPanel>();
        // Five rows, matching the five MissionTemplate rows counted in the table test.
        Assert.Equal(5, map.Group.childCount);
        Transform first = map.Group.GetChild(0), second = map.Group.GetChild(1), third = map.Group.GetChild(2);
        Assert.Equal(("小镇酒馆", "港口酒馆", "雪山酒馆"), (Loc(first, "Name"), Loc(second, "Name"), Loc(map.Group.GetChild(3), "Name")));
        Assert.Equal("水手们在港口等着喝一杯。", Loc(second, "Des"));
        Assert.Equal((false, true), (first.Find("Lock").gameObject.activeSelf, second.Find("Lock").gameObject.activeSelf));
        // Mission 2 unlocks at level 20 for 200000 coins, while mission 1 earns 1.00 a second.
        Assert.Equal(("20级解锁", "200000", "1.00/秒"), (Loc(second, "Lock/LevelUnlock"),
            second.Find("BtnOpen/TextNeedCoin").GetComponent<Text>().text, Loc(first, "EarningPower/Num")));

        TestGame.Click(second.GetComponent<Button>()); // not complete yet
        Assert.Equal(1, ud.CurMissionId);
        ud.Level = 20;
        CoinManager.instance.AddCoin(new BigDecimal("200000"));
        TestGame.Click(main.BtnMission); // the map opened again sees it complete
        TestGame.Click(third.GetComponent<Button>()); // only the next mission opens
        Assert.Equal(1, ud.CurMissionId);
        TestGame.Click(second.GetComponent<Button>());
        var record = Assert.Single(ud.MissionClearDatas);
        // Opening mission 2 records mission 1 as cleared with its 200000 income, makes mission 2
        // current and closes the map.
        Assert.Equal((2, 1, "200000"), (ud.CurMissionId, record.id, record.allIncome));
        Assert.Null(UIMgr.GetPanel<UIMapPanel>());
    }

    [Fact]
    public void AlbumShowsCardsLevelBuffChipsAndLocks103To110()
    {
        TestGame.Reset();
        TestGame.Start();
        UserDataManager.instance.Cards.Add(new CardData { id = 101, Level = 2, Chip_1 = 3 });
        var album = UIMgr.OpenPanel<UICardPanel>();
        // Rows follow the table order of card keys above 100, so Card finds a key's row by its
        // index. A key not in the list gives IndexOf -1, which GetChild rejects with an exception.
        var keys = FluidTemplate.Lis().Select(t => t.key).Where(k => int.Parse(k) > 100).ToList();
        // 14 of FluidTemplate's 19 rows have keys above 100.
        Assert.Equal(14, album.Content.childCount);
        Assert.All(album.Content.Children, row => Assert.Equal(1, row.childCount)); // its own jigsaw only
        Transform Card(string key) => album.Content.GetChild(keys.IndexOf(key)).GetChild(0);
        string TextAt(Transform t, string path) => t.Find(path).GetComponent<Text>().text;

        Transform owned = Card("101");
        Assert.Equal(("草莓", "2", "顾客付款 +10%"), (Loc(owned, "Name"), TextAt(owned, "LevelBg/Level"), TextAt(owned, "Des")));
        Transform chips = owned.Find("Frame/Icon");
        // The first chip of card 101 shows "3/1" and carries no gray material.
        Assert.Equal("3/1", chips.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Assert.Null(chips.GetChild(0).GetComponent<Image>().material);
        Assert.NotNull(chips.GetChild(1).GetComponent<Image>().material); // no chip 2: grayed

        // Card 102 is not owned, so its level reads 0, but its description still shows.
        Transform missing = Card("102");
        Assert.Equal(("0", "顾客速度 +5%"), (TextAt(missing, "LevelBg/Level"), TextAt(missing, "Des")));
        for (int key = 103; key <= 110; key++)
        {
            Transform locked = Card(key.ToString());
            // Cards 103 to 110 show name key 5015, no description, the NotOpen frame and no level
            // badge. The lottery test never draws them either.
            Assert.Equal(("5015", "", true, false), (locked.Find("Name").GetComponent<LocalizationText>().KeyString, TextAt(locked, "Des"),
                locked.Find("Frame/NotOpen").gameObject.activeSelf, locked.Find("LevelBg").gameObject.activeSelf));
        }
    }

    [Fact]
    public void OfflineRewardCapsTimeAndPaysOnceThreeTimesOrTwiceAfterVideo()
    {
        TestGame.Reset();
        TestGame.SetAbGroup(false);
        var ud = UserDataManager.instance;
        (ud.Level, ud.Gem, ud.LastLeaveDate) = (20, 10, DateTime.Now.AddHours(-5)); // level 20: no level-up rewards below
        ud.SaveUserData();
        TestGame.Start();
        var panel = UIMgr.GetPanel<UIOfflineRewardPanel>();
        // Five hours away are capped at two, so 7200 seconds at 1 coin a second give 7200, shown
        // as 7.20K.
        Assert.Equal(("离线 2时0分0秒", "最长离线 2小时0分钟", "7.20K"), // 7200 s at 1 coin a second
            (panel.TextOffLineTime.text, panel.TextMaxTime.text, panel.TextGetCoin.text));

        TestGame.Click(panel.BtnGet); // x3 needs 20 gems
        Assert.Equal(("0", 10, panel), (Coins, ud.Gem, UIMgr.GetPanel<UIOfflineRewardPanel>()));
        TestGame.Click(panel.BtnGetAD);
        // The video pays double, 2 × 7200 = 14400, and closes the panel. A sign-in panel then
        // opens.
        Assert.Equal(("14400", 1200f, null), (Coins, ud.Exp, UIMgr.GetPanel<UIOfflineRewardPanel>()));
        var signIn = UIMgr.GetPanel<UISignInPanel>();
        TestGame.Click(signIn.BtnSignIn); // day 1: 10 gems
        TestGame.Click(signIn.BtnClose);

        TestGame.Click(UIMgr.OpenPanel<UIOfflineRewardPanel>().BtnGet);
        // With 20 gems after signing in, the triple pay goes through: 14400 + 3 × 7200 = 36000,
        // and the gems drop to 0.
        Assert.Equal(("36000", 0), (Coins, ud.Gem));
        Assert.Null(UIMgr.GetPanel<UISignInPanel>()); // signed today
        ud.OffLineTimeMins = 150; // as a hired manager raises the cap
        panel = UIMgr.OpenPanel<UIOfflineRewardPanel>();
        Assert.Equal(("离线 2时30分0秒", "9.00K"), (panel.TextOffLineTime.text, panel.TextGetCoin.text));
        TestGame.Click(panel.BtnClose);
        // At a 150-minute cap, closing pays 9000 once: 36000 + 9000 = 45000.
        Assert.Equal(("45000", 3900f), (Coins, ud.Exp));
    }

    [Fact]
    public void SettingsSwitchSoundMusicLanguageAndCheatsOnlyInDevelopmentBuild()
    {
        TestGame.Reset();
        TestGame.Start();
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        TestGame.Click(main.BtnSetting);
        var settings = UIMgr.GetPanel<UISettingPanel>();
        // Turning music off is expected to print a stop of the background music.
        Assert.Contains("[audio] stop Sound/bg", Printed(() => TestGame.Click(settings.BtnGreenMusic)));
        TestGame.Click(settings.BtnGreenSound);
        // Each green button turns its sound off and shows its red one. Each red button turns it
        // back on.
        Assert.Equal((false, false, true), (Voice.GetMusic(), Voice.GetVoice(), settings.BtnRedSound.gameObject.activeSelf));
        TestGame.Click(settings.BtnRedMusic);
        TestGame.Click(settings.BtnRedSound);
        Assert.Equal((true, true, false), (Voice.GetMusic(), Voice.GetVoice(), settings.BtnRedSound.gameObject.activeSelf));

        // The label names the language to switch to: "English" while Chinese is on, and "简体中文"
        // once English is chosen.
        Assert.Equal("English", settings.TextDropdownOn.text);
        // The list's starting visibility is not assumed. The test checks that the button toggles
        // it, and if it was shown it clicks again, so the list is showing before a language is
        // picked.
        bool listShown = settings.DropdownOn.gameObject.activeSelf; // no prefab hides it at first
        TestGame.Click(settings.BtnDropdown);
        Assert.NotEqual(listShown, settings.DropdownOn.gameObject.activeSelf);
        if (listShown) TestGame.Click(settings.BtnDropdown);
        TestGame.Click(settings.DropdownOn);
        Assert.Equal((false, Localization.LanguageType.English, "简体中文", "Lv.1"), (settings.DropdownOn.gameObject.activeSelf,
            Localization.GetCurrentLangageType(), settings.TextDropdownOn.text, main.TextAddQuantity.text));

        Assert.False(settings.Debug.gameObject.activeSelf);
        // activeInHierarchy is used because a cheat button can be active itself yet hidden by a
        // parent such as Debug.
        Assert.All(new[] { settings.BtnCoin, settings.BtnGem, settings.BtnLevel, settings.BtnClear }, b => Assert.False(b.gameObject.activeInHierarchy));
        // Invoking the listeners directly still changes nothing outside a development build.
        Array.ForEach(new[] { settings.BtnCoin, settings.BtnGem, settings.BtnLevel }, b => b.onClick.Invoke());
        Assert.Equal(("0", 0, 1), (Coins, ud.Gem, ud.Level));
        TestGame.Click(settings.BtnClose);

        // With isDebugBuild set, the reopened settings panel shows the cheats and their clicks
        // take effect, and Clear brings coins, gems and level back to their start.
        UnityEngine.Debug.isDebugBuild = true;
        TestGame.Click(main.BtnSetting);
        settings = UIMgr.GetPanel<UISettingPanel>();
        Assert.All(new[] { settings.BtnCoin, settings.BtnGem, settings.BtnLevel, settings.BtnClear }, b => Assert.True(b.gameObject.activeInHierarchy));
        Array.ForEach(new[] { settings.BtnCoin, settings.BtnGem, settings.BtnLevel }, TestGame.Click);
        Assert.True(ud.TotalCoin >= new BigDecimal("1000000000") && ud.Gem == 1000 && ud.Level > 10);
        TestGame.Click(settings.BtnClear);
        Assert.Equal(("0", 0, 1), (Coins, ud.Gem, ud.Level));
    }

    [Fact]
    public void TasksShowProgressClaimOpensChildrenAndRedDotTracksOnce()
    {
        TestGame.Reset();
        TestGame.Start();
        var ud = UserDataManager.instance;
        var main = UIMgr.GetPanel<UIMainPanel>();
        ud.Condition_qiandao_num = 1; // signed in once: task 3 reached
        ud.AddExp(320); // level 5: task 1 reached, task button shown
        TestGame.Click(main.BtnTask);
        // Signed in once and at level 5, the player has reached tasks 1 and 3, and the panel
        // tracks mission 1's root tasks 1, 2 and 3.
        Assert.Equal(new[] { "1", "2", "3" }, ud.CurTasks); // mission 1's roots; 7 is mission 2's
        RectTransform rows = UIMgr.GetPanel<UITaskPanel>().Content;
        // Reads one progress text per current task, from the row at the same index.
        string[] Progress() => ud.CurTasks.Select((_, i) => rows.GetChild(i).Find("Progress").GetComponent<Text>().text).ToArray();
        Button Claim(int row) => rows.GetChild(row).Find("BtnGet").GetComponent<Button>();
        Assert.Equal("升到5级", Loc(rows.GetChild(0), "Des"));
        Assert.Equal(new[] { "5/5", "1/10", "1/1" }, Progress());
        Assert.False(Claim(1).gameObject.activeSelf);

        TestGame.Click(Claim(0));
        // Claiming task 1 removes it and appends its child 5 at the end, so the other rows shift
        // up.
        Assert.Equal(new[] { "2", "3", "5" }, ud.CurTasks); // task 1's child
        Assert.Equal(new[] { "1/10", "1/1", "0/1" }, Progress());
        Assert.True(Red(main.BtnTask));
        UIMgr.OpenPanel<UIMainPanel>(); // checked again: task 3 is not tracked twice
        Assert.True(Red(main.BtnTask));
        // Task 3 now sits in row 1. Claiming it leaves two tasks, turns the dot off and hides the
        // third row.
        TestGame.Click(Claim(1));
        Assert.Equal(new[] { "2", "5" }, ud.CurTasks);
        Assert.False(Red(main.BtnTask));
        Assert.False(rows.GetChild(2).gameObject.activeSelf);
        // Exactly one achievement event is expected, for task 3, even though its red dot was
        // checked twice.
        Assert.Equal(new[] { "3" }, RenveVanHelper.Sent.Where(e => e.StartsWith("achievement ")).Select(e => e.Split(", ").Last()));
    }

    [Fact]
    public void Rule_UpgradeCostComesFromMainRowsAndEnoughMeansAtLeastTheCost()
    {
        TestGame.Reset();
        var ud = UserDataManager.instance;
        var coins = CoinManager.instance;
        string Need(UseCoinType type) => coins.GetNeedCoin(type).GetValue();
        (ud.Main_income_lv, ud.Main_speed_lv) = (10, 53);
        // Carriers at level 1 cost 180, income at level 10 costs 29705 and speed at level 53 costs
        // 476000000.
        Assert.Equal(("180", "29705", "476000000"), (Need(UseCoinType.main_carrierNum), Need(UseCoinType.main_income), Need(UseCoinType.main_speed)));
        ud.Main_speed_lv = 54;
        Assert.Equal("0", Need(UseCoinType.main_speed)); // top of the table
        coins.AddCoin(new BigDecimal("179.99"), false);
        Assert.False(coins.IsEnoughToBuy(UseCoinType.main_carrierNum));
        coins.AddCoin(new BigDecimal("0.01"), false);
        // 179.99 is a cent short. At exactly 180 the carrier buy is affordable, but income's 29705
        // is not.
        Assert.Equal((true, false), (coins.IsEnoughToBuy(UseCoinType.main_carrierNum), coins.IsEnoughToBuy(UseCoinType.main_income)));
    }

    [Fact]
    public void Rule_MainLineDoesNotPassTheLastMainRowInALaterMission()
    {
        TestGame.Reset();
        TestGame.Start();
        var ud = UserDataManager.instance;
        (ud.CurMissionId, ud.Main_carrierNum_lv) = (2, 54); // mission 2's cap (72) lies beyond MainTemplate's last row (54)
        CoinManager.instance.AddCoin(new BigDecimal("1000000"));
        TestGame.Click(UIMgr.GetPanel<UIMainPanel>().BtnAddQuantity);
        // Neither the level nor the million coins change.
        Assert.Equal((54, "1000000"), (ud.Main_carrierNum_lv, Coins));
    }

    [Fact]
    public void Rule_AddExpCrossingSeveralLevelsPaysEachRewardAndSendsLevelUp()
    {
        TestGame.Reset();
        var ud = UserDataManager.instance;
        var levels = new List<int>();
        EventMgr.Register<int>((int)GlobalEnum.GameEvent.LevelUp, levels.Add);
        ud.AddExp(9);
        Assert.Equal((1, 9f, 0), (ud.Level, ud.Exp, levels.Count)); // below the row's max_level 10
        ud.AddExp(136); // 145 = 10 + 40 + 90 + 5
        Assert.Equal((4, 5f, "4500"), (ud.Level, ud.Exp, Coins)); // rewards 500 + 1500 + 2500
        // Each level passed sends one LevelUp, in order.
        Assert.Equal(new[] { 2, 3, 4 }, levels);
    }

    [Fact]
    public void Rule_LotteryAddsChipsOfOpenCardsAndFullSetsRaiseTheLevel()
    {
        TestGame.Reset();
        // A fixed seed makes the 150 draws repeat on every run.
        UnityEngine.Random.InitState(7);
        var drawn = new Dictionary<int, int>();
        for (int n = 0; n < 150; n++)
        {
            string got = CardManager.instance.GetCustomerCardWithLottery();
            // Each draw is a card key and a chip number joined by an underscore.
            int key = int.Parse(got.Split('_')[0]), chip = int.Parse(got.Split('_')[1]);
            var tem = FluidTemplate.Tem(key);
            Assert.True(key > 100 && (key < 103 || key > 110) && chip >= 1 && chip <= tem.chip_num, "drew " + got);
            drawn[key] = drawn.GetValueOrDefault(key) + 1;
            var card = CardManager.instance.GetCardById(key);
            int[] chips = new[] { card.Chip_1, card.Chip_2, card.Chip_3, card.Chip_4, card.Chip_5 }.Take(tem.chip_num).ToArray();
            List<string> need = GameCommon.StringToList_comma(tem.chip_levelup_need_num);
            // Chips spent so far: for each level reached, that level's need times chip_num. For
            // example, a need list of "1,2" with chip_num 4 at level 2 gives (1 + 2) × 4 = 12.
            int spent = Enumerable.Range(0, card.Level).Sum(l => int.Parse(need[l])) * tem.chip_num;
            Assert.Equal(drawn[key], chips.Sum() + spent); // every chip kept or spent on a level
            // Below level_max, at least one chip must stay under the next level's need. Otherwise
            // a full set was left unspent.
            Assert.True(card.Level >= tem.level_max || chips.Min() < int.Parse(need[card.Level]), "a full set was not spent");
        }
        // At least one card must have levelled up and count as got.
        Assert.Contains(UserDataManager.instance.Cards, c => c.Level >= 1 && CardManager.instance.IsGet(c.id.ToString()));
    }

    [Fact]
    public void Rule_MissionCompleteNeedsNextMissionLevelAndCoins()
    {
        TestGame.Reset();
        var ud = UserDataManager.instance;
        var coins = CoinManager.instance;
        int sent = 0;
        EventMgr.Register((int)GlobalEnum.GameEvent.MissionComplate, () => sent++);
        ud.Level = 20;
        coins.AddCoin(new BigDecimal("199999.99"), false);
        Assert.Equal(0, sent);
        // The event fires once, when the coins reach 200000 at level 20.
        coins.AddCoin(new BigDecimal("0.01"), false);
        Assert.Equal((1, true), (sent, coins.CheckIsMissionComplete()));
        ud.Level = 19; // mission 2 asks level 20
        Assert.False(coins.CheckIsMissionComplete());
        (ud.Level, ud.CurMissionId) = (90, 5); // the last mission: none to open
        coins.AddCoin(new BigDecimal("9000000"), false);
        // Mission 5 has no next mission, so no level or coin total completes it.
        Assert.False(coins.CheckIsMissionComplete());
    }

    [Fact]
    public void Rule_SaveAndLoadRestoreCoinsDatesAndLists()
    {
        TestGame.Reset();
        var ud = UserDataManager.instance;
        // Before any save, a fresh manager finds nothing to load.
        Assert.False(new UserDataManager().LoadUserData());
        // A 21-digit amount with cents and a leap-day date check that coins and dates survive the
        // save exactly.
        ud.TotalCoin = new BigDecimal("123456789012345678901.25");
        ud.LastSignInDate = new DateTime(2024, 2, 29, 13, 45, 10);
        ud.Cards.Add(new CardData { id = 101, Level = 2, Chip_3 = 4 });
        ud.MissionClearDatas.Add(new MissionClearData { id = 1, allIncome = "5000" });
        ud.CurTasks = new List<string> { "2", "5" };
        ud.SaveUserData();

        var loaded = new UserDataManager();
        Assert.True(loaded.LoadUserData() && loaded.LoadUserData()); // a second load replaces the lists
        Assert.Equal((new BigDecimal("123456789012345678901.25"), new DateTime(2024, 2, 29, 13, 45, 10)), (loaded.TotalCoin, loaded.LastSignInDate));
        var card = Assert.Single(loaded.Cards);
        Assert.Equal((101, 2, 4, "5000", "2,5"), (card.id, card.Level, card.Chip_3, Assert.Single(loaded.MissionClearDatas).allIncome, string.Join(",", loaded.CurTasks)));
    }

    [Fact]
    public void Rule_BigDecimalArithmeticAndShortDisplay()
    {
        TestGame.Reset();
        BigDecimal B(string v) => new BigDecimal(v);
        // GetValue keeps two decimals and cuts the rest off instead of rounding.
        Assert.Equal("12.34", B("12.349").GetValue()); // two decimals, cut off
        Assert.Equal(new[] { "0.75", "-100.5", "21600", "100000000000000000000" }, new[] { B("0.5") + B("0.25"),
            B("20") - B("120.5"), B("7200") * B("3"), B("99999999999999999999.99") + B("0.01") }.Select(b => b.GetValue()));
        // Comparison goes by value, so 180 equals 180.00.
        Assert.True(B("10") > B("9.99") && B("180") >= B("180.00") && B("180") == B("180.00") && B("179.99") < B("180"));

        // StringDisplay drops the decimals below 1000. Above that it scales to K, M, B or T and
        // keeps two decimals, cut off: 1239 gives 1.23K, not 1.24K, and 45600000 gives 45.60M. T
        // is the largest unit, so 1234567890123456 stays 1234.56T.
        Assert.Equal(new[] { "999", "1.00K", "1.23K", "45.60M", "1.19B", "1234.56T" },
            new[] { "999.99", "1000", "1239", "45600000", "1190000000", "1234567890123456" }.Select(UnitConversion.StringDisplay));
    }
}
