/*
 * Drives the family manager through one fresh life per test from TestGame.NewLife, then checks
 * money and relations after each action. Some tests call FamilyManager directly. Others open a
 * screen, fire its list's onClickDelegate through ClickCell, and then answer the pop-up box with
 * BtnClickEvent, so the click has to come before the button press. Each assertion compares
 * deposits, bill records, spouse links, pet lists or the log text with values read from the same
 * objects before the action.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 家族: 金钱, 工作 基因 宠物 签到, 结婚离婚
public class FamilyManagerTests
{
    static FamilyManager FM
    {
        // Read through Game.GameDataManager on each access, so it follows whichever game the
        // current test started.
        get { return Game.GameDataManager.FamilyM; }
    }

    // 点列表里的一格, 像点单元格一样
    static void ClickCell(Component screen, string list, CellDataInfo data, int type)
    {
        // Finds the named child of the screen, takes its ScroViewList and invokes onClickDelegate
        // with the cell data and a click type, so the screen's own handler runs without a real
        // cell; below, type 0 is a plain tap and type 2 on the owned pet list sells.
        screen.transform.Find(list).GetComponent<ScroViewList>().onClickDelegate(data, type);
    }

    static void MakeAdult(PeopleInfo info)
    {
        // Moves the birth day back 20 years of 360 days so age checks treat the person as grown;
        // e.g. on day 100 it becomes -7100, so the date can go negative.
        info.DateOfBirth = Game.GameDataManager.Day - 20 * 360;
    }

    [Fact]
    public void QuarterEndPaysWagesBusinessAndResearch()
    {
        TestGame.NewLife();
        GameDataManager gm = Game.GameDataManager;
        PeopleInfo father = FM.SelfInfo.Father();
        // Wages are read before settlement so the bill total can be checked afterwards.
        long wages = father.GetWages();

        List<CellDataInfo> produces = new List<CellDataInfo>();
        // The list is filled through the ref argument; its first entry is unlocked and added so
        // the quarter has a business to pay profit from.
        FM.GetProduceList(ref produces);
        ProduceInfo produce = (ProduceInfo)produces[0];
        produce.UnLock();
        FM.AddProduceInfo(produce);
        GeneInfo gene = FM.GetGeneInfo(GeneType.GeneType_zs);
        // The gene is absent until it is unlocked, which confirms the starting state before the
        // upgrade.
        Assert.Null(gene);
        List<CellDataInfo> genes = new List<CellDataInfo>();
        FM.GetGeneList(ref genes);
        // The gene list is indexed by the GeneType value, so the cast enum picks the matching
        // entry.
        gene = (GeneInfo)genes[(int)GeneType.GeneType_zs];
        gene.UnLock();
        gene.BeginUpgrade(1);

        // Begin has to run before End, and End books the quarter's wages, business profit and
        // research result.
        gm.JiDuBeginSettlement();
        gm.JiDuEndSettlementt();

        // A quarter counts as three months of pay: e.g. monthly wages of 2000 must leave 6000 in
        // the father's wage bill.
        Assert.Equal(3 * wages, father.GetBillinfoList()[BillType.BillType_wages].money);
        Assert.Equal(long.Parse((produce.GetProfitMoney() * 3).ToString()), FM.SelfInfo.GetBillinfoList()[BillType.BillType_othershouru].money);
        // The level 1 upgrade started above is complete after this one settlement.
        Assert.Equal(1, FM.GetGeneInfo(GeneType.GeneType_zs).GetLevel());
    }

    [Fact]
    public void JobsCarryTermsTheApplicantMustMeet()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        MakeAdult(self);
        List<CellDataInfo> jobs = new List<CellDataInfo>();
        FM.GetWorkList(ref jobs);
        // Picks the first job whose type is below workType_paobu; the cast expects every list
        // entry to be a WorkInfo.
        WorkInfo job = (WorkInfo)jobs.Find((CellDataInfo c) => ((WorkInfo)c).Worktype < WorkType.workType_paobu);
        game.WorkUI.Show();

        // Setting every attribute from 0 up to PeoAttr_count to zero makes the applicant fail the
        // job's terms.
        for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
        {
            self.SetPeoAttr((PeoAttr)i, 0);
        }
        ClickCell(game.WorkUI, "worklist", job, 0);
        // A refusal opens no pop-up and only logs the text with id 149.
        Assert.False(game.PopBox.IsShowIng());
        Assert.Equal(LgManager.GetLgById(149), LogText(game));

        for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
        {
            self.SetPeoAttr((PeoAttr)i, GlobaleData.PeoAttrMax());
        }
        // Education and learn level are raised as well, because they are checked apart from the
        // attributes.
        self.XueLi = XueLiType.XueLi_daxue;
        self.SetLearnLevel(10000000);
        ClickCell(game.WorkUI, "worklist", job, 0);
        // Once every term is met, the click opens a confirm box that names the job.
        Assert.True(game.PopBox.IsShowIng());
        Assert.Contains(job.GetName(), game.PopBox.GetCurDes());
    }

    [Fact]
    public void FameAndMoodTermsCompareTheAttribute()
    {
        TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        // Loops over term types from WorkTermType_ms up to but not including WorkTermType_xueli
        // and casts each one to PeoAttr, so it relies on those term values matching the attribute
        // values.
        for (int type = (int)WorkTermType.WorkTermType_ms; type < (int)WorkTermType.WorkTermType_xueli; type++)
        {
            WorkTermInfo term = new WorkTermInfo((WorkTermType)type, 80);
            self.SetPeoAttr((PeoAttr)type, 79);
            // The boundary case: 79 against a term of 80 fails and 80 passes, so the term is met
            // at equal value.
            Assert.False(WorkInfo.IsFuHeTerm(term, self));
            self.SetPeoAttr((PeoAttr)type, 80);
            Assert.True(WorkInfo.IsFuHeTerm(term, self));
        }
    }

    [Fact]
    public void MarriageAndDivorceChangeBothSpouses()
    {
        TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        MakeAdult(self);
        // GeneralLover creates a partner and links both sides as lovers, as the next check
        // confirms.
        PeopleInfo lover = FamilyManager.GeneralLover(self);
        Assert.True(self.IsLovers(lover.PeoPleID) && lover.IsLovers(self.PeoPleID));

        // JieHun sets both spouse links and stamps the marry time with the current day.
        FamilyManager.JieHun(self, lover, 0);
        Assert.Same(lover, self.Spouse());
        Assert.Same(self, lover.Spouse());
        Assert.Equal(Game.GameDataManager.Day, self.MarryTime);

        FM.AddSelfMoney(10000, BillType.BillType_othershouru);
        // The lover's deposit is copied before the divorce so the share can be checked afterwards.
        BigInteger2.BigInteger loverMoney = lover.Deposit;
        string des = string.Empty;
        // Self holds 10000 here; LiHun leaves 5000 with self, adds 5000 to the lover's earlier
        // deposit and writes the split amount into des.
        FamilyManager.LiHun(self, lover, ref des);
        Assert.Null(self.Spouse());
        Assert.Null(lover.Spouse());
        Assert.Equal((BigInteger2.BigInteger)5000, self.Deposit);
        Assert.Equal(loverMoney + 5000, lover.Deposit);
        Assert.Contains(GlobaleData.MoneySplit(5000), des);
    }

    [Fact]
    public void AbortionTakesItsCost()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        MakeAdult(self);
        PeopleInfo spouse = FamilyManager.GeneralLover(self);
        FamilyManager.JieHun(self, spouse, 0);
        // The woman is whichever partner has Sex true, which matches the game tests, where the
        // mother has Sex true.
        PeopleInfo girl = self.Sex ? self : spouse;
        MakeAdult(girl);
        // Full health and a closeness of 100 are set before the screen opens.
        girl.SetPeoAttr(PeoAttr.PeoAttr_jk, GlobaleData.PeoAttrMax());
        spouse.AddCof(self, 100);
        FM.AddSelfMoney(100000, BillType.BillType_othershouru);
        game.XiangQinUI.Show();

        // 亲密到怀孕为止, 然后不要这个孩子
        for (int i = 0; i < 60 && !girl.IsHuaiYun() && FM.GetSelfDeposit() == 100000; i++)
        {
            // Each round adds 17 stamina, taps the spouse, presses buttons 1 then 0, and presses 1
            // again if a box is still open; the loop stops after 60 rounds, on pregnancy, or as
            // soon as the deposit moves from 100000.
            FM.AddTiLi(17);
            ClickCell(game.XiangQinUI, "peolist", spouse, 0);
            game.PopBox.BtnClickEvent(1);
            game.PopBox.BtnClickEvent(0);
            if (game.PopBox.IsShowIng())
            {
                game.PopBox.BtnClickEvent(1);
            }
        }
        // A lower deposit and no pregnancy together show the cost was taken and the pregnancy
        // ended.
        Assert.True(FM.GetSelfDeposit() < 100000);
        Assert.False(girl.IsHuaiYun());
    }

    [Fact]
    public void PetBoughtThenSoldMovesPriceAndSellPrice()
    {
        Game game = TestGame.NewLife();
        FM.AddSelfMoney(1000000, BillType.BillType_othershouru);
        List<CellDataInfo> market = new List<CellDataInfo>();
        FM.GetShiChangPetsList(ref market);
        // The first market pet and its buy price are read before buying.
        PetsInfo pet = (PetsInfo)market[0];
        long price = pet.GetBuyPrice();
        game.ChongwuUI.Show();

        // Type 0 on the market list opens the buy box, and button 0 confirms it; e.g. a price of
        // 3000 leaves 997000.
        ClickCell(game.ChongwuUI, "shichang_list", pet, 0);
        game.PopBox.BtnClickEvent(0);
        Assert.Equal((BigInteger2.BigInteger)(1000000 - price), FM.GetSelfDeposit());
        List<CellDataInfo> mine = new List<CellDataInfo>();
        FM.GetPlayerHavePetsList(ref mine);
        Assert.Equal(new List<CellDataInfo> { pet }, mine);

        // The sell price is read after the purchase, while the pet is still owned.
        long sell = pet.GetSellPrice();
        // Type 2 on the owned list sells the pet: the deposit rises by the sell price, the owned
        // list empties and PetsM no longer finds the pet by id.
        ClickCell(game.ChongwuUI, "my_list", pet, 2);
        game.PopBox.BtnClickEvent(0);
        Assert.Equal((BigInteger2.BigInteger)(1000000 - price + sell), FM.GetSelfDeposit());
        mine.Clear();
        FM.GetPlayerHavePetsList(ref mine);
        Assert.Empty(mine);
        Assert.Null(Game.GameDataManager.PetsM.GetPetsInfo(pet.PetsId));
    }

    [Fact]
    public void SecondSignInOfTheDayIsRefused()
    {
        Game game = TestGame.NewLife();
        game.SignInUI.Show();
        // The ads toggle is turned off before confirming, and the deposit must then equal the
        // amount the screen reports adding.
        game.SignInUI.transform.Find("isSelAdsNode").GetComponent<Toggle>().isOn = false;
        game.SignInUI.SureClick();
        Assert.Equal((BigInteger2.BigInteger)game.SignInUI.GetAddMoneyValue(), FM.GetSelfDeposit());
        // Signing in also adds the sign-in VIP score, and the sign flag is set for the day.
        Assert.Equal(FM.GetSignAddVipScore(), FM.GetVipExp());
        Assert.True(FM.GetIsHaveSign());

        // A second Show on the same day leaves the screen closed, and signing from the VIP screen
        // logs text 495.
        game.SignInUI.Show();
        Assert.False(game.SignInUI.IsShowIng());
        game.VipUI.SignCLick();
        Assert.Equal(LgManager.GetLgById(495), LogText(game));
    }
}
