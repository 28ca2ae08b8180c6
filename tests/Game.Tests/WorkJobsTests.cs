/*
 * Tests the work, gene, sport, business, sign-in and VIP screens end to end. Each test starts a
 * fresh life with NewLife, opens a screen through a FuncUI click handler, and drives it with Tap,
 * Box or the screen's public methods. Assertions compare FamilyManager state, report entries and
 * UI text against LgManager strings formatted the same way the game formats them. Able and direct
 * field writes set up preconditions that would otherwise need many played turns or depend on
 * random outcomes.
 */
using System.Collections.Generic;
using BigInteger2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 工作 (应聘 刷新 活动 晋升 辞职), 基因, 运动, 产业, 签到, VIP (从 FuncUI 的按钮进入, 点界面的公开方法)
public class WorkJobsTests
{
    static FamilyManager FM
    {
        // Reads through the static GameDataManager on every access instead of caching it, so each
        // test sees the current game's family data.
        get { return Game.GameDataManager.FamilyM; }
    }

    static string LastReport()
    {
        List<ShowTextInfo> list = Game.GameDataManager.GetReportStr();
        // Takes the final entry. An empty report list throws here.
        return list[list.Count - 1].showtext;
    }

    // 点列表的单元格, 像宿主的 "界面/list/Content/0.ClickEvent type"
    static void Open(System.Action click)
    {
        click();
        // Runs frames after the click so the opened screen is laid out before the test reads it.
        TestGame.Run();
    }

    static List<CellDataInfo> Jobs()
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        // Fills a new list on every call. The tests use an entry's index as its cell name under
        // "worklist/Content/".
        FM.GetWorkList(ref list);
        return list;
    }

    // 成年, 属性 学历 学识 都是最高, 有钱
    static PeopleInfo Able()
    {
        PeopleInfo self = FM.SelfInfo;
        // Twenty years back, counted as 20 × 360 days. The sign-in test uses 90-day quarters the
        // same way.
        self.DateOfBirth = Game.GameDataManager.Day - 20 * 360;
        // Covers every attribute below the PeoAttr_count end marker.
        for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
        {
            self.SetPeoAttr((PeoAttr)i, GlobaleData.PeoAttrMax());
        }
        self.XueLi = XueLiType.XueLi_daxue;
        // Large learning level and money so these conditions never block a job or business.
        self.SetLearnLevel(10000000);
        self.AddMoney(10000000, BillType.BillType_othershouru);
        return self;
    }

    // J29: 未成年不能应聘; 成年后应聘 (10体力, 八成录用), 录用后在"我的工作"; 有工作不能再应聘
    [Fact]
    public void ApplyingNeedsWorkingAgeThenHiresIntoMyJob()
    {
        Game game = TestGame.NewLife();
        Open(game.FuncUI.WorkClick);
        // Self is still underage here, so the tap only logs message 427 with the working age and
        // opens no box.
        Tap(game.WorkUI, "worklist/Content/0", 0);
        Assert.Equal(string.Format(LgManager.GetLgById(427), GlobaleData.GetWorkAge()), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        PeopleInfo self = Able();
        // First job whose terms self meets at its current level. If none matches, cell is -1 and
        // the indexing on the next line throws.
        int cell = Jobs().FindIndex((CellDataInfo c) => ((WorkInfo)c).IsAllFuHe(self, ((WorkInfo)c).GetLevel()));
        WorkInfo job = (WorkInfo)Jobs()[cell];
        int works = Game.GameDataManager.ChengJiuM.WorkCount;
        int tili = FM.GetTiLi();
        int tries = 0;
        // Hiring is random, so applying is retried up to 8 times and stops as soon as a work type
        // is set.
        while (tries < 8 && self.GetWorkInfo().Worktype == WorkType.WorkType_none)
        {
            Tap(game.WorkUI, "worklist/Content/" + cell, 0);
            Assert.Equal(string.Format(LgManager.GetLgById(76), job.GetName(), GlobaleData.MoneySplit(job.GetWages()), 10), game.PopBox.GetCurDes());
            // The first Box(0) confirms the application and counts as one try. The second closes
            // the box that follows.
            Box(game, 0);
            tries++;
            Box(game, 0);
        }
        // Each try costs 10 stamina, so three tries leave tili - 30.
        Assert.Equal(tili - 10 * tries, FM.GetTiLi());
        Assert.Equal(job.GetName(), self.GetWorkInfo().GetName());
        Assert.Equal(works + 1, Game.GameDataManager.ChengJiuM.WorkCount);
        Assert.Equal(LgManager.GetLgById(123), TextAt(game.WorkUI, "title"));
        Assert.Equal(LgManager.GetKeyValue(LgManager.GetLgById(83), job.GetName()), TextAt(game.WorkUI, "workInfoText1"));

        // After switching the screen with FuncBtnClick(0), applying again is refused with message
        // 294 because a job is already held.
        game.WorkUI.FuncBtnClick(0);
        Tap(game.WorkUI, "worklist/Content/" + cell, 0);
        Assert.Equal(LgManager.GetLgById(294), LogText(game));
    }

    // J29: 看完广告换一批招聘
    [Fact]
    public void JobListRefreshesAfterAd()
    {
        Game game = TestGame.NewLife();
        Open(game.FuncUI.WorkClick);
        CellDataInfo old = Jobs()[0];
        // The refresh asks to watch an ad (message 146). Box(0) accepts, and afterwards the old
        // first entry is absent from the new list.
        game.WorkUI.RefreshWorkListClick();
        Assert.Equal(LgManager.GetLgById(146), game.PopBox.GetCurDes());
        Box(game, 0);

        Assert.False(game.PopBox.IsShowIng());
        Assert.DoesNotContain(old, Jobs());
        Assert.Equal(Jobs()[0].GetName(), TextAt(game.WorkUI, "worklist/Content/0/text1"));
    }

    // J30: 请老板吃饭花钱花体力加满意度; 满意度不够不能晋升, 够了升职加薪; 辞职写进报告
    [Fact]
    public void BossDinnerThenPromotionThenQuitting()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Able();
        WorkInfo work = self.GetWorkInfo();
        // Sets the job directly, so the test does not depend on a random hire.
        work.Worktype = WorkType.WorkType_qingjiegong;
        work.BeginWorkTime = Game.GameDataManager.Day;
        Open(game.FuncUI.WorkClick);
        Assert.Equal(LgManager.GetLgById(123), TextAt(game.WorkUI, "title"));

        BigInteger money = FM.GetSelfDeposit();
        int tili = FM.GetTiLi();
        // Activity 0 costs 50 money and 19 stamina and adds 15 to 24 satisfaction.
        Tap(game.WorkUI, "activitylist/Content/0", 0);
        Assert.StartsWith(LgManager.GetLgById(152), game.PopBox.GetCurDes());
        Assert.Equal(money - 50, FM.GetSelfDeposit());
        Assert.Equal(tili - 19, FM.GetTiLi());
        Assert.InRange(work.ManYiDu(), 15, 24);
        Box(game, 0);

        // Activity 5 is promotion. With only the dinner's satisfaction it is refused (message 291)
        // and the level stays 0.
        Tap(game.WorkUI, "activitylist/Content/5", 0);
        Assert.Equal(LgManager.GetLgById(291), LogText(game));
        Assert.Equal(0, work.GetLevel());

        work.AddManYiDu(100);
        // Wages are captured before promotion because message 151 shows the old and new wages side
        // by side.
        long wages = work.GetWages();
        Tap(game.WorkUI, "activitylist/Content/5", 0);
        Assert.Equal(1, work.GetLevel());
        // Promotion resets satisfaction to 0.
        Assert.Equal(0, work.ManYiDu());
        Assert.Equal(string.Format(LgManager.GetLgById(151), work.GetName(), GlobaleData.MoneySplit(wages), GlobaleData.MoneySplit(work.GetWages())), game.PopBox.GetCurDes());
        Box(game, 0);

        // The name is read before quitting because the report line uses the job held at that
        // moment.
        string name = work.GetName();
        // Activity 4 opens the quit confirmation (title 93). Box(0) clears the work type and
        // switches the screen title to message 250.
        Tap(game.WorkUI, "activitylist/Content/4", 0);
        Assert.Equal(LgManager.GetLgById(93), TextAt(game.PopBox, "titletext"));
        Box(game, 0);
        Assert.Equal(WorkType.WorkType_none, work.Worktype);
        Assert.EndsWith(string.Format(LgManager.GetLgById(95), name), LastReport());
        Assert.Equal(LgManager.GetLgById(250), TextAt(game.WorkUI, "title"));
    }

    // J38: 季度进行中和死后都不能点; 钱不够不解锁; 解锁花钱写进报告; 看广告半价半时研究, 研究中不能再研究
    [Fact]
    public void GeneUnlocksThenResearchesAtHalfWithAd()
    {
        Game game = TestGame.NewLife();
        List<CellDataInfo> genes = new List<CellDataInfo>();
        FM.GetGeneList(ref genes);
        GeneInfo gene = (GeneInfo)genes[0];
        Open(game.FuncUI.GeneClick);

        // 季度进行中: 点了只提示 (不跑帧, 时间不走)
        Game.TurnBased.IsBegin = true;
        // Type -2 is unlock here and -1 is research.
        game.GeneUI.transform.Find("list/Content/0").GetComponent<ScroViewCell>().ClickEvent(-2);
        Assert.False(game.PopBox.IsShowIng());
        Assert.Equal(LgManager.GetLgById(454), LogText(game));
        Game.TurnBased.IsBegin = false;

        Tap(game.GeneUI, "list/Content/0", -2);
        Assert.Equal(string.Format(LgManager.GetLgById(373), gene.GetName(), GlobaleData.MoneySplit(gene.GetUnLockCost())), game.PopBox.GetCurDes());
        // Confirming with too little money logs message 301 and leaves the gene locked.
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(301), LogText(game));
        Assert.False(gene.IsUnLock);

        FM.AddSelfMoney(100000, BillType.BillType_othershouru);
        // The unlock box is still open, so a second Box(0) retries with the added money. The
        // deposit check below implies a new life starts with zero deposit.
        Box(game, 0);
        // GetGeneInfo hands back the same object the list holds.
        Assert.Same(gene, FM.GetGeneInfo(gene.Genetype));
        Assert.Equal(100000 - gene.GetUnLockCost(), FM.GetSelfDeposit());
        string unlocked = string.Format(LgManager.GetLgById(374), gene.GetName());
        Assert.Equal(unlocked, LogText(game));
        Assert.Equal(unlocked, LastReport());
        Assert.Equal(gene.GetName(), TextAt(game.GeneUI, "list/Content/0/name"));

        BigInteger money = FM.GetSelfDeposit();
        long cost = gene.GetUpGradeCost();
        int cd = gene.GetUpGradeCD();
        Tap(game.GeneUI, "list/Content/0", -1);
        Assert.Equal(string.Format(LgManager.GetLgById(203), gene.GetName(), GlobaleData.MoneySplit(cost), cd + LgManager.GetLgById(122)), game.PopBox.GetCurDes());
        Box(game, 0);
        Assert.False(game.PopBox.IsShowIng());
        // The watched ad halves both cost and time, with integer division. For example, a cost of
        // 300 takes 150, and a CD of 7 leaves 7 / 2 - 1 = 2.
        Assert.Equal(money - cost / 2, FM.GetSelfDeposit());
        Assert.Equal(cd / 2 - 1, gene.GetUpgradeTime());
        Assert.Equal(LgManager.GetLgById(206), TextAt(game.GeneUI, "list/Content/0/uplvl/title"));

        // While research runs, another research is refused with message 207 and no box.
        Tap(game.GeneUI, "list/Content/0", -1);
        Assert.Equal(LgManager.GetLgById(207), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        // Once self is dead, every tap only logs message 284.
        FM.SelfInfo.SetDead(Game.GameDataManager.Day);
        Tap(game.GeneUI, "list/Content/0", -2);
        Assert.False(game.PopBox.IsShowIng());
        Assert.Equal(LgManager.GetLgById(284), LogText(game));
    }

    // J38: 研究过的属性基因加在玩家的孩子身上
    [Fact]
    public void ResearchedGeneRaisesPlayersChild()
    {
        TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        List<CellDataInfo> genes = new List<CellDataInfo>();
        FM.GetGeneList(ref genes);
        // Indexes the list by enum value, so it relies on list order matching GeneType.
        GeneInfo gene = (GeneInfo)genes[(int)GeneType.GeneType_qs];
        gene.UnLock();
        // Three research-and-settle cycles raise the effect to 6.
        for (int i = 0; i < 3; i++)
        {
            gene.BeginUpgrade(1);
            gene.JiDuEndSettlementt();
        }

        PeopleInfo mate = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        mate.Sex = !self.Sex;
        // Both parents' attribute is zeroed so the child's value comes only from the gene. The
        // fixed seed makes the birth roll repeatable.
        self.SetPeoAttr(PeoAttr.PeoAttr_qs, 0);
        mate.SetPeoAttr(PeoAttr.PeoAttr_qs, 0);
        UnityEngine.Random.InitState(1);
        // Whichever parent has Sex true calls DirBirthChild with the other parent.
        PeopleInfo child = (self.Sex ? self : mate).DirBirthChild(self.Sex ? mate : self, Game.GameDataManager.Day);
        Assert.Equal(6, gene.GetEffectValue());
        Assert.Equal(6, child.GetPeoAttr(PeoAttr.PeoAttr_qs));
    }

    // J42: 没钱不能打牌; 打麻将花体力长经验, 输赢写在弹框里
    [Fact]
    public void SportNeedsMoneyThenMahjongWinsOrLoses()
    {
        Game game = TestGame.NewLife();
        Open(game.FuncUI.YunDongClick);
        int tili = FM.GetTiLi();
        // Cell 6 with no money is refused (message 301) and spends no stamina.
        Tap(game.YunDongUI, "yundonglist/Content/6", 0);
        Assert.Equal(LgManager.GetLgById(301), LogText(game));
        Assert.Equal(tili, FM.GetTiLi());

        FM.AddSelfMoney(100000, BillType.BillType_othershouru);
        YunDongInfo mahjong = FM.GetYungDongInfo(YunDongType.YunDongType_majiang);
        // paid is the deposit after the fee, so won is the net result of the game. For example,
        // deposit 100000 and fee 500 give paid 99500. A final deposit of 99300 gives won -200,
        // which takes the loss branch with 200. A won of exactly 0 also takes the loss branch.
        BigInteger paid = FM.GetSelfDeposit() - mahjong.GetNeedMoney();
        Tap(game.YunDongUI, "yundonglist/Content/7", 0);
        Assert.Equal(tili - mahjong.GetNeedTiLi(), FM.GetTiLi());
        BigInteger won = FM.GetSelfDeposit() - paid;
        string des = game.PopBox.GetCurDes();
        // Formatting with "" keeps only the part before the outcome text, so this checks the
        // prefix.
        Assert.StartsWith(string.Format(LgManager.GetLgById(348), mahjong.GetName(), ""), des);
        if ((BigInteger)0 < won)
        {
            Assert.Contains(string.Format(LgManager.GetLgById(350), GlobaleData.MoneySplit(won.ToString())), des);
        }
        else
        {
            Assert.Contains(string.Format(LgManager.GetLgById(351), GlobaleData.MoneySplit((-won).ToString())), des);
        }
        Box(game, 0);
        // Playing once shows level 1 in the cell's level label.
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(347), "1"), TextAt(game.YunDongUI, "yundonglist/Content/7/lvl"));
    }

    // J45: 未成年和条件不够都不能开产业; 解锁花钱写进报告; 看广告半价升级, 升级中不能再升
    [Fact]
    public void BusinessNeedsAgeAndTermsThenUnlocksAndUpgrades()
    {
        Game game = TestGame.NewLife();
        List<CellDataInfo> list = new List<CellDataInfo>();
        FM.GetProduceList(ref list);
        ProduceInfo shop = (ProduceInfo)list[0];
        FM.AddSelfMoney(1000000, BillType.BillType_othershouru);
        Open(game.FuncUI.GongSiClick);
        // Underage: only message 427, no box.
        Tap(game.ProduceUI, "list/Content/0", -2);
        Assert.Equal(string.Format(LgManager.GetLgById(427), GlobaleData.GetWorkAge()), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        // Adult but other terms unmet. Box(0) logs message 386, the shop stays locked, and Box(1)
        // closes the box.
        FM.SelfInfo.DateOfBirth = Game.GameDataManager.Day - 20 * 360;
        Tap(game.ProduceUI, "list/Content/0", -2);
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(386), LogText(game));
        Assert.False(shop.IsUnLock);
        Box(game, 1);

        Able();
        BigInteger money = FM.GetSelfDeposit();
        int size = Game.GameDataManager.ChengJiuM.ProduceSize;
        Tap(game.ProduceUI, "list/Content/0", -2);
        Box(game, 0);
        Assert.True(shop.IsUnLock);
        Assert.Equal(money - shop.GetUnLockCost(), FM.GetSelfDeposit());
        // Unlocking a business also raises the achievement count of businesses by one.
        Assert.Equal(size + 1, Game.GameDataManager.ChengJiuM.ProduceSize);
        Assert.Equal(string.Format(LgManager.GetLgById(374), shop.GetName()), LastReport());
        Assert.Equal(shop.GetName(), TextAt(game.ProduceUI, "list/Content/0/name"));

        money = FM.GetSelfDeposit();
        long cost = shop.GetUpGradeCost();
        int cd = shop.GetUpGradeCD();
        Tap(game.ProduceUI, "list/Content/0", -1);
        Assert.Equal(string.Format(LgManager.GetLgById(385), shop.GetName(), GlobaleData.MoneySplit(cost), cd + LgManager.GetLgById(122)), game.PopBox.GetCurDes());
        Box(game, 0);
        // The same halving as gene research: half the cost, and cd / 2 - 1 left.
        Assert.Equal(money - cost / 2, FM.GetSelfDeposit());
        Assert.Equal(cd / 2 - 1, shop.GetUpgradeTime());
        Tap(game.ProduceUI, "list/Content/0", -1);
        // While an upgrade runs, another is refused with message 382.
        Assert.Equal(LgManager.GetLgById(382), LogText(game));
    }

    // J47: 出生七个季度后签到自己弹出; 看广告签到钱和VIP经验都乘16
    [Fact]
    public void SignInOpensByItselfAndAdMultipliesReward()
    {
        Game game = TestGame.NewLife();
        // Born seven 90-day quarters ago. UpdatePeopleInfo plus a run lets the sign-in screen open
        // by itself.
        FM.SelfInfo.DateOfBirth = Game.GameDataManager.Day - 7 * 90;
        game.FuncUI.UpdatePeopleInfo();
        TestGame.Run();
        Assert.True(game.SignInUI.IsShowIng());
        int rate = game.SignInUI.GetAddBuffRate();
        // The shown reward is already multiplied by the ad rate. The deposit check below expects
        // exactly this amount, from a zero start.
        long money = game.SignInUI.GetAddMoneyValue() * rate;
        Assert.Equal(GlobaleData.MoneySplit(money.ToString()), TextAt(game.SignInUI, "moenyNode/text"));

        game.SignInUI.SureClick();
        TestGame.Run();
        Assert.Equal(LgManager.GetLgById(500), LogText(game));
        Assert.False(game.SignInUI.IsShowIng());
        Assert.Equal((BigInteger)money, FM.GetSelfDeposit());
        Assert.Equal(1, FM.GetVipLvl());
        // Experience left after level 1, consistent with 100 of it spent reaching that level.
        Assert.Equal(FM.GetSignAddVipScore() * rate - 100, FM.GetVipExp());
        Assert.True(FM.GetIsHaveSign());
    }

    // J48: 广告没有真的看完不给经验; 看满当天次数时升级弹框, 界面显示次数和经验; 看满后不能再看
    [Fact]
    public void VipScreenCountsAdsAndAnnouncesLevelUp()
    {
        Game game = TestGame.NewLife();
        Open(game.FuncUI.VIPClickClick);
        PalyAdsInfo unseen = new PalyAdsInfo();
        unseen.adsState = AdsState.AdsState_playOk;
        // A PalyAdsInfo built here with only adsState set is rejected: message 394 and no
        // experience.
        game.VipUI.PlayVIPAds_001(unseen);
        Assert.Equal(LgManager.GetLgById(394), LogText(game));
        Assert.Equal(0, FM.GetVipExp());

        int limit = FamilyManager.GetVipPlayAdsLimit();
        // Watches exactly the daily limit. The last watch brings the level-up box (message 497
        // with level 1).
        for (int i = 0; i < limit; i++)
        {
            game.VipUI.PlayVipAdsClick();
            TestGame.Run();
        }
        Assert.Equal(limit + "/" + limit, TextAt(game.VipUI, "playadssizetext"));
        Assert.Equal(string.Format(LgManager.GetLgById(497), 1), game.PopBox.GetCurDes());
        Assert.Equal(FM.GetVipExp() + "/" + FM.GetCurLvlMaxVIPExp(), TextAt(game.VipUI, "vipbartext"));
        Assert.Contains("Vip.1", TextAt(game.VipUI, "viplvltext"));
        Assert.Equal(1, FM.GetVipLvl());
        // Total ad experience minus the 100 spent on reaching level 1, as in the sign-in test.
        Assert.Equal(limit * FM.GetPlayadsAddVipExp() - 100, FM.GetVipExp());
        Assert.True(0 < FM.GetVIPBuffInfo().addtilivalue);

        // One watch past the limit is refused with message 496, and the day's count stays at the
        // limit.
        game.VipUI.PlayVipAdsClick();
        TestGame.Run();
        Assert.Equal(LgManager.GetLgById(496), LogText(game));
        Assert.Equal(limit, FM.GetTodayVipAdsSize());
    }
}
