/*
 * UI tests that drive the game through the TestGame harness. Each test resets and starts the game,
 * then clicks buttons, advances simulated seconds with Wait and checks which panels and children
 * are active against the UserDataManager singleton and template values. Panels are looked up
 * through UIMgr, and events go through EventMgr. Every test begins with Reset then Start because
 * user data and open panels are shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// The guide event's enum value as an int, the key every Notify and Register call here passes
    /// to EventMgr.
    /// </summary>
    const int GuideNext = (int)GlobalEnum.GameEvent.GuideNext;
    /// <summary>
    /// A fresh user starts at level 1, so adding these 320 points lifts it to level 5, where the
    /// welfare button appears and the line-count lock lifts.
    /// </summary>
    const int ExpToLevel5 = 10 + 40 + 90 + 180; // MissionLevelTemplate 1001-1004

    /// <summary>
    /// Re-read on every access, so it follows whatever instance is current after Reset.
    /// </summary>
    static UserDataManager User => UserDataManager.instance;
    /// <summary>
    /// Reads a global template row by key and truncates goobal_num to int, e.g. the welfare reward,
    /// hire cost or upgrade cap.
    /// </summary>
    static int Global(string key) => (int)GlobalTemplate.Tem(key).goobal_num;
    /// <summary>
    /// Checks the child's own active flag, not its hierarchy visibility; Transform.Find returns
    /// null for a missing path, so a wrong path throws rather than reporting false.
    /// </summary>
    static bool Shown(Component c, string path) => c.transform.Find(path).gameObject.activeSelf;
    /// <summary>
    /// Counts active slots among the first three children of the skill container, giving a value
    /// from 0 to 3.
    /// </summary>
    static int SkillsShown(UIMainPanel main) => Enumerable.Range(0, 3).Count(i => main.Skill.GetChild(i).gameObject.activeSelf);
    /// <summary>
    /// Tests compare this to null to tell whether the guide panel is currently open.
    /// </summary>
    static UIGameGuidePanel Guide => UIMgr.GetPanel<UIGameGuidePanel>();

    // Every level-up spends one of each chip (all needs are 1), so this is every chip ever drawn.
    static int ChipsDrawn() => User.Cards.Sum(c => c.Chip_1 + c.Chip_2 + c.Chip_3 + c.Chip_4 + c.Chip_5
                                                   + c.Level * FluidTemplate.Tem(c.id).chip_num);

    [Fact]
    public void SkillButtonsAppearEverySixtySecondsAndHoldWhileOneRuns()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        // 61 seconds passes the first 60-second tick.
        TestGame.Wait(61);
        Assert.Equal(0, SkillsShown(main)); // level 1: none

        // From level 2 on, the next tick reveals the paper skill button.
        User.Level = 2;
        TestGame.Wait(60);
        Assert.True(main.BtnSkill2_paper.gameObject.activeSelf);
        Assert.Equal(1, SkillsShown(main));

        TestGame.Wait(160); // two more ticks while paper waits for its first use: it counts once
        Assert.Equal(1, SkillsShown(main));
        TestGame.Click(main.BtnSkill2_paper);
        var paper = UIMgr.GetPanel<UISkill2PaperPanel>();
        Assert.NotNull(paper);
        TestGame.Click(paper.BtnUse);
        // The Schedule ring shows the running skill's remaining time as a fraction.
        var ring = main.BtnSkill2_paper.transform.Find("Schedule").GetComponent<Image>();
        TestGame.Wait(10);
        // A skill lasts 30 s, so after 10 s the ring is about 20/30 ≈ 0.67, hence this range.
        Assert.InRange(ring.fillAmount, 0.62f, 0.71f);
        TestGame.Wait(10); // the 60 s tick fell inside the running skill
        // After 20 s about 10/30 ≈ 0.33 remains.
        Assert.InRange(ring.fillAmount, 0.29f, 0.38f);
        Assert.Equal(1, SkillsShown(main));
        // 31 s after use the 30 s run is over and the button hides.
        TestGame.Wait(11);
        Assert.Equal(0, SkillsShown(main));

        // Three more 60 s ticks fill all three slots, and the next tick adds nothing beyond three.
        TestGame.Wait(180);
        Assert.Equal(3, SkillsShown(main));
        TestGame.Wait(60);
        Assert.Equal(3, SkillsShown(main));
    }

    [Fact]
    public void WelfareButtonShowsLabelThenCountdownThenRefills()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        var label = main.BtnWelfare.transform.Find("Text").GetComponent<Text>();
        // At level 1 the welfare button is hidden.
        Assert.False(main.BtnWelfare.gameObject.activeSelf);

        User.AddExp(ExpToLevel5);
        Assert.True(main.BtnWelfare.gameObject.activeSelf);
        Assert.Equal(Localization.Get("1148"), label.text);

        TestGame.Click(main.BtnWelfare);
        var welfare = UIMgr.GetPanel<UIWelfarePanel>();
        // TotalCoin is read through its string value, so it is parsed to long to compute the
        // expected totals.
        long coins = long.Parse(User.TotalCoin.GetValue()), value = Global("investor_value");
        // Each watch adds investor_value coins and lowers the remaining count from 3, so the third
        // watch leaves 0 and closes the panel.
        for (int i = 1; i <= 3; i++)
        {
            TestGame.Click(welfare.BtnWatch);
            Assert.Equal((coins + value * i).ToString(), User.TotalCoin.GetValue());
            Assert.Equal(3 - i, User.WelfareWatchAdsNum);
        }
        Assert.Null(UIMgr.GetPanel<UIWelfarePanel>());
        // Once the count reaches 0, a one-hour countdown replaces the label and the red dot hides.
        Assert.Equal("01:00:00", label.text);
        Assert.False(Shown(main.BtnWelfare, "Red"));
        // 3600 − 61 = 3539 s = 58 min 59 s, so the text reads 00:58:59.
        TestGame.Wait(61);
        Assert.StartsWith("00:58:", label.text);
        TestGame.Click(main.BtnWelfare); // no panel while counting down
        Assert.Null(UIMgr.GetPanel<UIWelfarePanel>());

        // 61 + 3545 = 3606 s passes the hour, so the label returns and the watch count refills to
        // 3.
        TestGame.Wait(3545);
        Assert.Equal(Localization.Get("1148"), label.text);
        Assert.True(Shown(main.BtnWelfare, "Red"));
        Assert.Equal(3, User.WelfareWatchAdsNum);
    }

    [Fact]
    public void GuideStepsShowTheirTextArrowAndChain()
    {
        // Reset returns the save folder, used below to watch UserData.json being rewritten.
        string folder = TestGame.Reset();
        // Set before Start so that it takes effect when the game starts.
        TestGame.SetAbGroup(true);
        TestGame.Start();
        string save = Path.Combine(folder, "UserData.json");
        var main = UIMgr.GetPanel<UIMainPanel>();
        // The first guide step shows text 3001 with a still arrow and has already written the
        // save.
        Assert.Equal(Localization.Get("3001"), Guide.LocalTextInfo.text);
        Assert.False(AnimSystem.IsAnimating(Guide.Arrow.gameObject));
        Assert.True(File.Exists(save));
        TestGame.Click(Guide.BtnNext);
        Assert.Null(Guide);
        // After the first step closes, the user holds 500 coins.
        Assert.Equal("500", User.TotalCoin.GetValue());
        User.AddExp(ExpToLevel5); // shows the task, card and welfare buttons

        // Each tuple holds the step string sent with the event, the guideKey it should produce and
        // the button it should point at; "5.3" keeps key 5 but targets the sign-in button.
        var steps = new (string, int, Button)[]
        {
            ("2", 2, main.BtnAddQuantity), ("4", 4, main.BtnSkill2_paper), ("5", 5, main.BtnGrowUp),
            ("5.3", 5, main.BtnSignIn), ("6", 6, main.BtnGrowUp),
        };
        foreach (var (step, key, target) in steps)
        {
            // The three panels are opened and the save is deleted before each step, so the asserts
            // show that every step closes them and saves again.
            UIMgr.OpenPanel<UISettingPanel>();
            UIMgr.OpenPanel<UISignInPanel>();
            UIMgr.OpenPanel<UIGetManager>();
            File.Delete(save);
            EventMgr.Notify(GuideNext, step);
            Assert.Equal(key, Guide.mData.guideKey);
            Assert.Same(target.GetComponent<Image>(), Guide.mData.targetBtn);
            // The text key is 3000 plus the guide key, e.g. key 5 gives "3005".
            Assert.Equal(Localization.Get((3000 + key).ToString()), Guide.LocalTextInfo.text);
            Assert.True(AnimSystem.IsAnimating(Guide.Arrow.gameObject));
            Assert.True(File.Exists(save));
            Assert.Null(UIMgr.GetPanel<UISettingPanel>());
            Assert.Null(UIMgr.GetPanel<UISignInPanel>());
            Assert.Null(UIMgr.GetPanel<UIGetManager>());
            // The guide is closed and destroyed before the next step, so the next lookup sees only
            // the newly opened one.
            UIMgr.ClosePanel<UIGameGuidePanel>();
            EngineLoop.FlushDestroys();
        }

        // Records every GuideNext payload from here on, including the ones the game sends itself,
        // to check the chain's order.
        var sent = new List<string>();
        EventMgr.Register<string>(GuideNext, sent.Add);
        EventMgr.Notify(GuideNext, "7");
        // Clicking the task button on step 7 closes the guide and opens the task panel, and 0.3 s
        // later the game sends "7.1" by itself.
        TestGame.Click(main.BtnTask);
        Assert.Null(Guide);
        Assert.NotNull(UIMgr.GetPanel<UITaskPanel>());
        TestGame.Wait(0.3f);
        Assert.Contains("7.1", sent);

        EventMgr.Notify(GuideNext, "8");
        Assert.Same(main.BtnCard.GetComponent<Image>(), Guide.mData.targetBtn);
        TestGame.Click(main.BtnCard);
        var draw = UIMgr.GetPanel<UIGetCardPanel>();
        Assert.NotNull(draw);
        TestGame.Wait(0.3f); // 8.1, sent under EventTypes.Guide's name too
        Assert.Equal(8, Guide.mData.guideKey);
        Assert.Same(draw.BtnGetOneFree.GetComponent<Image>(), Guide.mData.targetBtn);
        // The free draw advances the guide to key 9, and closing the draw panel leads 0.3 s later
        // to key 11 on the welfare button.
        TestGame.Click(draw.BtnGetOneFree);
        Assert.Equal(9, Guide.mData.guideKey);
        TestGame.Click(Guide.BtnNext);
        TestGame.Click(draw.BtnClose);
        TestGame.Wait(0.3f);
        Assert.Equal(11, Guide.mData.guideKey);
        Assert.Same(main.BtnWelfare.GetComponent<Image>(), Guide.mData.targetBtn);
        Assert.Equal(new[] { "7", "7.1", "8", "8.1", "9", "11" }, sent);

        UIMgr.ClosePanel<UIGameGuidePanel>();
        // With the guide flag off, later notifications open no guide panel.
        User.IsOpenGuide = false;
        EventMgr.Notify(GuideNext, "2");
        Assert.Null(Guide);
    }

    [Fact]
    public void KeyVCapturesTheScreenToATempPngAndShowsIt()
    {
        TestGame.Reset();
        TestGame.Start();
        var map = UIMgr.OpenPanel<UIMapPanel>();
        var image = map.transform.Find("IconMask/Image").GetComponent<Image>();
        TestGame.Wait(0.1f);
        // Before capture the map icon has no sprite.
        Assert.Null(image.sprite);

        EngineLoop.HoldKey(KeyCode.V);
        TestGame.Wait(0.1f);
        // Holding V writes exactly one PNG into the temporary cache folder.
        string png = Assert.Single(Directory.GetFiles(Application.temporaryCachePath, "*.png"));
        // The first four bytes match the PNG file signature.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
        // The capture loaded back as a sprite is 500 × 500.
        Assert.Equal(500, image.sprite.texture.width);
        Assert.Equal(500, image.sprite.texture.height);
    }

    [Fact]
    public void DrawsCostFreeThenFiftyThenFourHundredFiftyAndShowTheChip()
    {
        TestGame.Reset();
        TestGame.Start();
        var draw = UIMgr.OpenPanel<UIGetCardPanel>();
        // A fresh user shows no card red dot, and only the free-draw button is visible.
        Assert.False(Shown(draw.BtnCard, "Red"));
        Assert.False(draw.BtnGetOne.gameObject.activeSelf);

        TestGame.Click(draw.BtnGetOneFree);
        Assert.False(draw.BtnGetOneFree.gameObject.activeSelf);
        Assert.True(draw.BtnGetOne.gameObject.activeSelf);
        // The egg panel is open 1.5 s after the draw and gone by 2.1 s, when the gift panel shows
        // the drawn card.
        TestGame.Wait(1.5f);
        Assert.NotNull(UIMgr.GetPanel<UIEggPanel>());
        TestGame.Wait(0.6f);
        Assert.Null(UIMgr.GetPanel<UIEggPanel>());
        var gift = UIMgr.GetPanel<UIGetGiftPanel>();
        var card = Assert.Single(User.Cards);
        Assert.Equal(card.id, gift.mData.cardKey);
        Assert.Equal(gift.mData.chip.ToString(), gift.TextChip.text);
        Assert.Equal(1, ChipsDrawn());
        Assert.True(Shown(draw.BtnCard, "Red"));
        Assert.True(User.IsNewCardForRed);
        TestGame.Click(gift.BtnClose);

        // 49 gems is one short of a single draw: no egg panel opens and the gems are untouched.
        User.Gem = 49;
        TestGame.Click(draw.BtnGetOne);
        Assert.Null(UIMgr.GetPanel<UIEggPanel>());
        Assert.Equal(49, User.Gem);
        User.Gem = 50;
        TestGame.Click(draw.BtnGetOne);
        Assert.Equal(0, User.Gem);
        TestGame.Wait(2.1f);
        TestGame.Click(UIMgr.GetPanel<UIGetGiftPanel>().BtnClose);
        Assert.Equal(2, ChipsDrawn());

        // A ten-draw costs 450, so 449 fails and 450 spends every gem.
        User.Gem = 449;
        TestGame.Click(draw.BtnGetTen);
        Assert.Null(UIMgr.GetPanel<UIEggPanel>());
        User.Gem = 450;
        TestGame.Click(draw.BtnGetTen);
        Assert.Equal(0, User.Gem);
        Assert.NotNull(UIMgr.GetPanel<UIEggPanel>());
    }

    [Fact]
    public void BabyGameButtonOpensItsPanel()
    {
        TestGame.Reset();
        TestGame.Start();
        TestGame.Click(UIMgr.GetPanel<UIMainPanel>().BtnBabyGame);
        Assert.NotNull(UIMgr.GetPanel<UIBabyGamePanel>());
    }

    [Fact]
    public void SignInGivesTheDaysGemsOncePerDay()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        // A fresh user has an unclaimed day, so the red dot shows.
        Assert.True(Shown(main.BtnSignIn, "Red"));
        var sign = UIMgr.OpenPanel<UISignInPanel>();
        TestGame.Click(sign.BtnSignIn);
        Assert.Equal(DailyTemplate.Tem(1).ItemNum, User.Gem);
        Assert.Equal(DateTime.Today, User.LastSignInDate.Date);
        Assert.False(Shown(main.BtnSignIn, "Red"));
        Assert.False(sign.BtnSignIn.gameObject.activeSelf);
        // Invoking the listener directly skips the hidden button, so this checks that the handler
        // itself refuses a second same-day claim.
        sign.BtnSignIn.onClick.Invoke(); // a second tap the same day
        Assert.Equal(DailyTemplate.Tem(1).ItemNum, User.Gem);

        // Backdating to yesterday and reopening the panel allows the day-2 reward, and the sign-in
        // counter reaches 2.
        User.LastSignInDate = DateTime.Today.AddDays(-1);
        UIMgr.ClosePanel<UISignInPanel>();
        sign = UIMgr.OpenPanel<UISignInPanel>();
        TestGame.Click(sign.BtnSignIn);
        Assert.Equal(DailyTemplate.Tem(1).ItemNum + DailyTemplate.Tem(2).ItemNum, User.Gem);
        Assert.Equal(2, User.Condition_qiandao_num);
    }

    [Fact]
    public void ManagerHireThenUpgradesToTheCapForGems()
    {
        TestGame.Reset();
        TestGame.Start();
        var mgr = UIMgr.OpenPanel<UIGetManager>();
        int hire = Global("employ_consume"), upgrade = Global("upgrade_consume"), max = Global("upgrade_max_level");
        // One gem below the hire cost does nothing.
        User.Gem = hire - 1;
        TestGame.Click(mgr.BtnHire);
        Assert.False(User.IsHireManager);

        User.Gem = hire;
        TestGame.Click(mgr.BtnHire);
        Assert.Equal(0, User.Gem);
        Assert.True(User.IsHireManager);
        // Offline time after hiring is 120 minutes plus employ_add_time.
        int mins = 120 + Global("employ_add_time");
        Assert.Equal(mins, User.OffLineTimeMins);
        // With 0 gems left the upgrade is refused.
        TestGame.Click(mgr.BtnUpgrade);
        Assert.Equal(0, User.HireManagerLv);

        // Gems for exactly max upgrades; the loop stops when the button hides and is bounded by
        // max + 5, so it cannot run forever.
        User.Gem = upgrade * max;
        for (int i = 0; i < max + 5 && mgr.BtnUpgrade.gameObject.activeSelf; i++)
        {
            TestGame.Click(mgr.BtnUpgrade);
        }
        Assert.Equal(max, User.HireManagerLv);
        Assert.Equal(0, User.Gem);
        // Each upgrade adds upgrade_add_time minutes, so the total is the hire minutes plus max
        // times that.
        Assert.Equal(mins + max * Global("upgrade_add_time"), User.OffLineTimeMins);
        Assert.False(mgr.BtnUpgrade.gameObject.activeSelf); // no upgrade past the cap
        Assert.False(mgr.BtnHire.gameObject.activeSelf);
    }

    [Fact]
    public void TenDrawShowsTenGiftsAndAddsTenChips()
    {
        TestGame.Reset();
        TestGame.Start();
        User.Gem = 450;
        var draw = UIMgr.OpenPanel<UIGetCardPanel>();
        TestGame.Click(draw.BtnGetTen);
        // A gift appears about every 2.1 s, and lottery10 counts the draws still to show, from 9
        // down to 0.
        for (int k = 1; k <= 10; k++)
        {
            TestGame.Wait(2.1f);
            var gift = UIMgr.GetPanel<UIGetGiftPanel>();
            Assert.NotNull(gift);
            Assert.Equal(10 - k, User.lottery10);
            TestGame.Click(gift.BtnClose);
        }
        TestGame.Wait(3);
        Assert.Null(UIMgr.GetPanel<UIEggPanel>());
        Assert.Null(UIMgr.GetPanel<UIGetGiftPanel>());
        Assert.Equal(10, ChipsDrawn());
    }

    [Fact]
    public void SkillEndsThirtySecondsAfterUseAndPapersFirstUseIsFree()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        // The first paper use is free: it sets the free flag and counts no rewarded ad.
        TestGame.Click(UIMgr.OpenPanel<UISkill2PaperPanel>().BtnUse);
        Assert.True(User.IsGetFirstFreeAd);
        Assert.Equal(0, User.Condition_rewardAd_num);
        Assert.Null(UIMgr.GetPanel<UISkill2PaperPanel>());
        Assert.True(main.BtnSkill2_paper.gameObject.activeSelf);
        // At 29.5 s the skill still runs; by 30.5 s its button hides.
        TestGame.Wait(29.5f);
        Assert.True(main.BtnSkill2_paper.gameObject.activeSelf);
        TestGame.Wait(1);
        Assert.False(main.BtnSkill2_paper.gameObject.activeSelf);

        // The second paper use and the cola use each count one rewarded ad.
        TestGame.Click(UIMgr.OpenPanel<UISkill2PaperPanel>().BtnUse);
        TestGame.Click(UIMgr.OpenPanel<UISkill3colaPanel>().BtnUse);
        Assert.Equal(2, User.Condition_rewardAd_num); // both watched a video
        Assert.True(main.BtnSkill3_cola.gameObject.activeSelf);
        TestGame.Wait(30.5f);
        Assert.False(main.BtnSkill2_paper.gameObject.activeSelf);
        Assert.False(main.BtnSkill3_cola.gameObject.activeSelf);
    }

    [Fact]
    public void GrowUpSpendsTheMinorCostAboveItsLockLevel()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        TestGame.Click(main.BtnGrowUp);
        var grow = UIMgr.GetPanel<UIGrowUpPanel>();
        // Enough coins that only the lock can block a purchase.
        User.TotalCoin = new BigDecimal("1000000");
        // At level 1 line count is locked, and clicking it leaves the level at 0.
        Assert.True(Shown(grow.BtnLineCount, "Lock"));
        TestGame.Click(grow.BtnLineCount);
        Assert.Equal(0, User.Minor_lineCount_lv);

        User.AddExp(ExpToLevel5); // lannes_lock_level
        User.TotalCoin = new BigDecimal("1000000");
        // Row 0 holds the level-0 costs, so each bought upgrade subtracts its cost once: 1000000 −
        // classify_godlen − rate_godlen.
        var row = MinorTemplate.Tem(0);
        TestGame.Click(grow.BtnLineCount);
        TestGame.Click(grow.BtnLineupRate);
        TestGame.Click(grow.BtnSpeed); // extra_speed_lock_level 10
        Assert.Equal(1, User.Minor_lineCount_lv);
        Assert.Equal(1, User.Minor_lineupRate_lv);
        Assert.Equal(0, User.Minor_speed_lv);
        Assert.Equal((1000000 - (int)row.classify_godlen - (int)row.rate_godlen).ToString(), User.TotalCoin.GetValue());
        Assert.False(Shown(grow.BtnLineCount, "Lock"));
        Assert.True(Shown(grow.BtnSpeed, "Lock"));

        // With 1 coin the next upgrade is unaffordable and the level stays at 1.
        User.TotalCoin = new BigDecimal("1");
        TestGame.Click(grow.BtnLineCount);
        Assert.Equal(1, User.Minor_lineCount_lv);
    }

    [Fact]
    public void OpeningTheNextMissionRecordsOnceEvenWithReusedRows()
    {
        TestGame.Reset();
        TestGame.Start();
        var main = UIMgr.GetPanel<UIMainPanel>();
        // Level 20 and 200000 coins meet mission 2's entry needs.
        User.Level = 20;
        User.TotalCoin = new BigDecimal("200000"); // mission 2's level and coins
        TestGame.Click(main.BtnMission);
        var map = UIMgr.OpenPanel<UIMapPanel>(); // opened again while open: its rows are reused
        // Row index 1 is mission 2, which becomes current and closes the map.
        TestGame.Click(map.Group.GetChild(1).GetComponent<Button>());
        Assert.Equal(2, User.CurMissionId);
        Assert.Null(UIMgr.GetPanel<UIMapPanel>());
        // Leaving mission 1 records a single clear entry.
        Assert.Single(User.MissionClearDatas);

        // Choosing the current mission again adds no record; the only one keeps id 1.
        TestGame.Click(main.BtnMission);
        TestGame.Click(UIMgr.GetPanel<UIMapPanel>().Group.GetChild(1).GetComponent<Button>());
        Assert.Equal(1, Assert.Single(User.MissionClearDatas).id);
    }
}
