using System.Collections.Generic;
using System.IO;
using BigInteger2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 宠物 (买 改名 卖 陪伴 渡劫 炼化 刷新), 去广告, 设置, 传记, 重生 (新生 继承 复活), 通用列表, 弹框
public class PetsSetJobsTests
{
    // 渡劫/炼化的随机数种子: 种子 14 的第一次 Range(0,100) 得 4 (成功), 种子 4 得 81 (失败)
    const int SeedWin = 14;
    /// <summary>
    /// The lose seed is set again before each try, so both tries get the same failing roll.
    /// </summary>
    const int SeedLose = 4;

    /// <summary>
    /// Read on every use rather than kept, so it follows whichever game the current test started.
    /// </summary>
    static FamilyManager FM
    {
        get { return Game.GameDataManager.FamilyM; }
    }

    // 点列表的单元格, 像宿主的 "界面/list/Content/0.ClickEvent type"
    static List<CellDataInfo> MyPets()
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        FM.GetPlayerHavePetsList(ref list);
        return list;
    }

    // 新的人生, 市场第一只宠物归玩家, 打开"我的宠物"
    static PetsInfo OwnPet(Game game)
    {
        List<CellDataInfo> market = new List<CellDataInfo>();
        FM.GetShiChangPetsList(ref market);
        // Needs at least one pet on the market; an empty list throws here.
        PetsInfo pet = (PetsInfo)market[0];
        FM.BuyPets(pet);
        // The screen is opened after buying so that row 0 of my_list is the bought pet.
        game.FuncUI.ChongWuClick();
        TestGame.Run();
        return pet;
    }

    static void FullAttributes(PetsInfo pet)
    {
        foreach (PetsAttr attr in new PetsAttr[] { PetsAttr.PetsAttr_zs, PetsAttr.PetsAttr_yz, PetsAttr.PetsAttr_jk, PetsAttr.PetsAttr_xq })
        {
            pet.SetPetsAttr(attr, GlobaleData.PetsAttrMax());
        }
    }

    // J39: 钱不够买不了; 看广告刷新市场
    [Fact]
    public void MarketRefusesBuyWithoutMoneyAndRefreshesAfterAd()
    {
        Game game = TestGame.NewLife();
        game.FuncUI.ChongWuClick();
        TestGame.Run();
        List<CellDataInfo> market = new List<CellDataInfo>();
        FM.GetShiChangPetsList(ref market);
        PetsInfo pet = (PetsInfo)market[0];
        Assert.Equal(pet.GetName(), TextAt(game.ChongwuUI, "shichang_list/Content/0/name"));

        // A new life cannot pay, so confirming leaves the box up and buys nothing.
        Tap(game.ChongwuUI, "shichang_list/Content/0", 0);
        Assert.Equal(string.Format(LgManager.GetLgById(473), pet.GetName(), GlobaleData.MoneySplit(pet.GetBuyPrice())), BoxText(game));
        Box(game, 0);
        Assert.True(game.PopBox.IsShowIng());
        Assert.Empty(MyPets());

        // The ad box must be confirmed before the market is rebuilt. Row 0 must then show the new
        // first pet.
        game.ChongwuUI.RefreshListClick();
        Box(game, 0);
        Assert.False(game.PopBox.IsShowIng());
        List<CellDataInfo> fresh = new List<CellDataInfo>();
        FM.GetShiChangPetsList(ref fresh);
        Assert.DoesNotContain(pet, fresh);
        Assert.Equal(((PetsInfo)fresh[0]).GetName(), TextAt(game.ChongwuUI, "shichang_list/Content/0/name"));
    }

    // J40 改名: 过滤特殊字符, 看完广告才改
    [Fact]
    public void RenameTakesFilteredNameAfterAd()
    {
        Game game = TestGame.NewLife();
        PetsInfo pet = OwnPet(game);
        Tap(game.ChongwuUI, "my_list/Content/0", 1);
        InputField input = game.PetsInputUI.transform.Find("plane/inputNode/InputField").GetComponent<InputField>();
        Assert.Equal(pet.GetName(), input.text);

        // The angle brackets must come out as '-'.
        input.text = "<Bob>";
        game.PetsInputUI.BtnClickEvent(0);
        TestGame.Run();
        Assert.Equal("-Bob-", pet.GetName());
        Assert.Equal("-Bob-", TextAt(game.ChongwuUI, "my_list/Content/0/name"));
        Assert.Equal(LgManager.GetLgById(320), LogText(game));
        Assert.False(game.PetsInputUI.gameObject.activeSelf);
    }

    // J40 陪伴: 花体力, 刚好够也可以; 体力不够不陪, 体力不变; 下个季度体力回满
    [Fact]
    public void PlayCostsStaminaAndIsRefusedWithoutIt()
    {
        Game game = TestGame.NewLife();
        PetsInfo pet = OwnPet(game);
        int full = FM.GetTiLi();
        // Leaves stamina at exactly the play cost. For example, full 100 and need 30 means adding
        // -70, leaving 30; playing then brings it to 0.
        FM.AddTiLi(pet.GetNeedTiLi() - full);
        Tap(game.ChongwuUI, "my_list/Content/0", 0);
        Assert.StartsWith(string.Format(LgManager.GetLgById(480), pet.GetName()), BoxText(game));
        Assert.Equal(0, FM.GetTiLi());
        Box(game, 0);

        // With 0 stamina no box opens; the log shows "0/need".
        Tap(game.ChongwuUI, "my_list/Content/0", 0);
        Assert.False(game.PopBox.IsShowIng());
        Assert.Contains(string.Format("0/{0}", pet.GetNeedTiLi()), LogText(game));
        Assert.Equal(0, FM.GetTiLi());

        Game.GameDataManager.JiDuBeginSettlement();
        Assert.Equal(full, FM.GetTiLi());
    }

    // J40 渡劫: 四项属性满才可以; 成功加寿命, 两次失败宠物死去
    [Fact]
    public void TribulationNeedsFullAttributesThenAddsLifeOrKills()
    {
        Game game = TestGame.NewLife();
        PetsInfo pet = OwnPet(game);
        // Without all four attributes at max, only a log line appears and no box opens.
        Tap(game.ChongwuUI, "my_list/Content/0", 3);
        Assert.Equal(LgManager.GetLgById(505), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        FullAttributes(pet);
        int life = pet.DateOfYuJiDead;
        Tap(game.ChongwuUI, "my_list/Content/0", 3);
        Assert.Equal(string.Format(LgManager.GetLgById(506), pet.GetName(), 10), BoxText(game));
        // Seeded just before the confirm that rolls, so earlier random calls cannot shift the
        // roll.
        Random.InitState(SeedWin);
        Box(game, 0);
        Assert.StartsWith(string.Format(LgManager.GetLgById(503), pet.GetName(), string.Empty), BoxText(game));
        Box(game, 0);
        Assert.True(pet.DuJie);
        // Life must grow by more than 600 × 30 = 18000 days.
        Assert.True(life + 600 * 30 < pet.DateOfYuJiDead);

        // Selling first keeps the new pet alone at row 0.
        FM.SellPets(pet);
        pet = OwnPet(game);
        FullAttributes(pet);
        Tap(game.ChongwuUI, "my_list/Content/0", 3);
        // The first failure only warns and keeps the box up; the second one kills the pet.
        Random.InitState(SeedLose);
        Box(game, 0);
        Assert.Equal(string.Format(LgManager.GetLgById(502), pet.GetName()), BoxText(game));
        Random.InitState(SeedLose);
        Box(game, 0);
        Assert.Equal(string.Format(LgManager.GetLgById(508), pet.GetName()), BoxText(game));
        Box(game, 0);
        Assert.True(pet.IsDead());
        Assert.False(pet.DuJie);
    }

    // J40 炼化: 要先渡劫, 要钱; 成功把寿命加给玩家, 宠物没了
    [Fact]
    public void RefiningNeedsTribulationAndMoneyThenGivesLifeToPlayer()
    {
        Game game = TestGame.NewLife();
        PetsInfo pet = OwnPet(game);
        Tap(game.ChongwuUI, "my_list/Content/0", 4);
        Assert.Equal(LgManager.GetLgById(515), LogText(game));

        // DuJie is set directly to skip a tribulation. With no money, confirming keeps the box up
        // and the pet stays.
        pet.DuJie = true;
        Tap(game.ChongwuUI, "my_list/Content/0", 4);
        Box(game, 0);
        Assert.True(game.PopBox.IsShowIng());
        Assert.Contains(pet, MyPets());

        // Giving exactly the cost means the deposit ends at 0, which proves the whole cost was
        // charged.
        long cost = game.ChongwuUI.GetLianHuaCost();
        FM.AddSelfMoney(cost, BillType.BillType_othershouru);
        PeopleInfo self = FM.SelfInfo;
        int life = self.DateOfYuJiDead;
        int lianyao = Game.GameDataManager.ChengJiuM.LianYao;
        Random.InitState(SeedWin);
        Box(game, 0);
        Assert.Equal((BigInteger)0, FM.GetSelfDeposit());
        Assert.Equal(lianyao + 1, Game.GameDataManager.ChengJiuM.LianYao);
        Assert.True(life < self.DateOfYuJiDead);
        // The life gain is shown in 30-day units; for example, a gain of 900 days shows 30.
        Assert.Equal(string.Format(LgManager.GetLgById(513), (self.DateOfYuJiDead - life) / 30), BoxText(game));
        Box(game, 0);
        Assert.Empty(MyPets());
    }

    // J40: 过了寿命的宠物每季度掉健康 (报告), 死去的宠物点一下就移走
    [Fact]
    public void OldPetWeakensEachQuarterAndDeadPetIsTakenAway()
    {
        Game game = TestGame.NewLife();
        PetsInfo pet = OwnPet(game);
        game.ChongwuUI.BackClick();
        // An expiry date of yesterday puts the pet past its life before the next quarter.
        pet.DateOfYuJiDead = Game.GameDataManager.Day - 1;
        float health = pet.GetPetsAttr(PetsAttr.PetsAttr_jk);
        game.FuncUI.NextClick();
        TestGame.Run();
        // Quarter end may raise several boxes; close them all before checking.
        while (game.PopBox.IsShowIng())
        {
            Box(game, 0);
        }
        Assert.True(pet.GetPetsAttr(PetsAttr.PetsAttr_jk) < health);
        string weaker = LgManager.GetLgById(486);
        // Only the part before "{1}" is matched, formatted with the name. Text 486 must contain
        // "{1}", or Substring throws on -1.
        Assert.Contains(Game.GameDataManager.GetReportStr(), r => r.showtext.StartsWith(string.Format(weaker.Substring(0, weaker.IndexOf("{1}")), pet.GetName())));

        // Tapping a dead pet's row shows the removal box, and confirming it empties the list.
        pet.SetDead(Game.GameDataManager.Day);
        game.FuncUI.ChongWuClick();
        TestGame.Run();
        Tap(game.ChongwuUI, "my_list/Content/0", 0);
        Assert.StartsWith(string.Format(LgManager.GetLgById(487), pet.GetName(), pet.GetNeedTiLi()), BoxText(game));
        Box(game, 0);
        Assert.Empty(MyPets());
        Assert.Equal(LgManager.GetLgById(470), TextAt(game.ChongwuUI, "titleText"));
    }

    // J49: 去广告按钮一直隐藏, 界面打不开; 空的激活码不处理; 设置里的机器码工具给出的串和机器码本身都不通过
    [Fact]
    public void RemoveAdsStaysHiddenAndRefusesKeys()
    {
        Game game = TestGame.NewLife();
        Assert.False(game.FuncUI.transform.Find("removenode").gameObject.activeSelf);
        game.FuncUI.RemoveClick();
        Assert.False(game.RemoveadsUI.gameObject.activeSelf);

        ChengJiuManager cj = Game.GameDataManager.ChengJiuM;
        // The set screen turns "cdk" plus the key string into a shown code. Each candidate below
        // must then be refused.
        game.SetUI.transform.Find("cdkInputfield").GetComponent<InputField>().text = "cdk" + cj.GetKeyStr();
        game.SetUI.CDKSureClick();
        string shown = TextAt(game.SetUI, "cdkText");
        Assert.NotEqual("error", shown);

        InputField input = game.RemoveadsUI.transform.Find("plane/inputNode/InputField").GetComponent<InputField>();
        // An empty code is ignored: no log line is shown.
        input.text = string.Empty;
        game.RemoveadsUI.BtnClickEvent(0);
        Assert.False(game.LogTextUI.gameObject.activeSelf);
        foreach (string key in new string[] { shown, shown.Replace("-", string.Empty), cj.GetKeyStr() })
        {
            input.text = key;
            game.RemoveadsUI.BtnClickEvent(0);
            Assert.Equal("激活码错误！", LogText(game));
            Assert.Equal(string.Empty, cj.GetCDKey());
        }
    }

    // J50 + J52: 一岁前不能结束人生; 一岁后看广告结束, 传记显示名字 生平 学历 上学记录, 可以新生
    [Fact]
    public void EndLifeNeedsAgeOneThenShowsBiography()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        game.FuncUI.SetClick();
        game.SetUI.EndLifeClick();
        // Before age one, confirming only logs a refusal; button 1 then closes the box.
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(426), LogText(game));
        Assert.False(self.IsDead());
        Box(game, 1);
        game.SetUI.BackClick();

        // Birth moves 3 × 360 = 1080 days back. The school taken next gives the biography a record
        // to show.
        self.DateOfBirth = Game.GameDataManager.Day - 3 * 360;
        game.FuncUI.SchoolClick();
        TestGame.Run();
        Tap(game.SchoolUI, "schoollist/Content/0", 0);
        Box(game, 0);
        string school = self.GetSchoolInfo().GetName();
        game.SchoolUI.BackClick();

        game.FuncUI.SetClick();
        game.SetUI.EndLifeClick();
        Box(game, 0);
        Assert.True(self.IsDead());
        Assert.False(game.SetUI.gameObject.activeSelf);
        Assert.True(game.DeathUI.gameObject.activeSelf);
        Assert.Contains(self.GetName(), TextAt(game.DeathUI, "nameText"));
        Assert.Contains(string.Format(LgManager.GetLgById(369), self.GetName(), LgManager.GetTimeInfo(self.DateOfDead)), TextAt(game.DeathUI, "lifeText"));
        Assert.Contains(PeopleInfoEnum.GetXueLiType(self.XueLi), TextAt(game.DeathUI, "infoText"));
        Assert.Contains(school, TextAt(game.DeathUI, "recordText"));

        game.DeathUI.RebornClick();
        TestGame.Run();
        Assert.False(game.DeathUI.gameObject.activeSelf);
        Assert.Equal(LgManager.GetLgById(277), TextAt(game.PopBox, "titletext"));
    }

    // J50: 护眼模式看广告解锁, 打开后各界面换背景色, 关掉换回; 关掉自动存档后季度末不存
    [Fact]
    public void NightModeUnlocksAfterAdAndSavingFollowsSettings()
    {
        Game game = TestGame.NewLife();
        game.FuncUI.SetClick();
        Assert.True(game.SetUI.transform.Find("lockNightModeNode").gameObject.activeSelf);
        Assert.False(game.SetUI.transform.Find("nithtModeToggleRoot").gameObject.activeSelf);
        game.SetUI.UnLockNightModeCLick();
        TestGame.Run();
        Assert.True(game.GetIsUnLockNightMode());
        Assert.False(game.SetUI.transform.Find("lockNightModeNode").gameObject.activeSelf);
        Assert.True(game.SetUI.transform.Find("nithtModeToggleRoot").gameObject.activeSelf);

        Image bg = game.FuncUI.transform.Find("bgnode").GetComponent<Image>();
        Color day = bg.color;
        game.SetUI.NightModeClick();
        Assert.True(game.GetIsNightMode());
        Assert.NotEqual(day, bg.color);
        Assert.Equal(bg.color, game.PopBox.transform.Find("bgnode").GetComponent<Image>().color);
        game.SetUI.NightModeClick();
        Assert.Equal(day, bg.color);

        game.SetUI.AutoSaveClick();
        Assert.False(game.GetIsAutoSave());
        // Start uses a fresh directory, so this file can only come from this run.
        string path = Application.persistentDataPath + "/sims_noencryption_001.xml";
        game.FuncUI.NextClick();
        TestGame.Run();
        while (game.PopBox.IsShowIng())
        {
            Box(game, 0);
        }
        Assert.False(File.Exists(path));
    }

    // J51 复活 + J55 弹框: 三个按钮和关闭键; 复活只有一次
    [Fact]
    public void ReviveOnceBringsPlayerBack()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        self.SetDead(Game.GameDataManager.Day);
        int life = self.DateOfYuJiDead;
        game.FuncUI.RebornClick();
        Assert.Equal(LgManager.GetLgById(277), TextAt(game.PopBox, "titletext"));
        Assert.True(game.PopBox.transform.Find("plane/btnlist/2").gameObject.activeSelf);
        Assert.False(game.PopBox.transform.Find("plane/btnlist/3").gameObject.activeSelf);
        Assert.True(game.PopBox.transform.Find("closebtn").gameObject.activeSelf);
        // -1 is the close button.
        Box(game, -1);
        Assert.False(game.PopBox.IsShowIng());

        game.FuncUI.RebornClick();
        // Button 2 revives and button 0 confirms it.
        Box(game, 2);
        Box(game, 0);
        Assert.False(self.IsDead());
        Assert.Equal(1, self.FuHuoCount);
        Assert.True(life + 260 <= self.DateOfYuJiDead);
        List<ShowTextInfo> report = Game.GameDataManager.GetReportStr();
        Assert.Equal(LgManager.GetLgById(344), report[report.Count - 1].showtext);

        // After one revive, the revive button stays hidden.
        game.FuncUI.RebornClick();
        Assert.False(game.PopBox.transform.Find("plane/btnlist/2").gameObject.activeSelf);
    }

    // J51 新生: 看广告后换一家人
    [Fact]
    public void NewLifeRebornStartsAnotherFamily()
    {
        Game game = TestGame.NewLife();
        PeopleInfo old = FM.SelfInfo;
        old.SetDead(Game.GameDataManager.Day);
        game.FuncUI.RebornClick();
        // The first confirm leads to a second box with its own title; the second confirm starts
        // the new family.
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(272), TextAt(game.PopBox, "titletext"));
        Box(game, 0);
        Assert.True(game.NewLifeUI.gameObject.activeSelf);
        Assert.NotSame(old, FM.SelfInfo);
        Assert.False(FM.SelfInfo.IsDead());
        Assert.Equal(0, FM.SelfInfo.Age());
    }

    // J51 继承 + J61 通用列表 + J55 数量滑条: 选孩子, 定比例, 孩子接着活
    [Fact]
    public void InheritGivesChosenShareToChildWhoCarriesOn()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = FM.SelfInfo;
        game.FuncUI.RebornClick();
        // Button 1 is inherit. With no children the list is empty; closing it leaves the box up,
        // so -1 closes that too.
        Box(game, 1);
        Assert.True(game.CommonListUI001.gameObject.activeSelf);
        Assert.Equal(LgManager.GetLgById(278), TextAt(game.CommonListUI001, "title"));
        game.CommonListUI001.BackClick();
        Assert.False(game.CommonListUI001.gameObject.activeSelf);
        Box(game, -1);

        // At age 40 the partner has the opposite sex, so children can be born to the mother.
        self.DateOfBirth = Game.GameDataManager.Day - 40 * 360;
        PeopleInfo partner = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        partner.Sex = !self.Sex;
        PeopleInfo mother = self.Sex ? self : partner;
        PeopleInfo father = self.Sex ? partner : self;
        // One child died last year and one is alive. As the taps below expect, row 0 is the dead
        // one (refused) and row 1 the living one.
        PeopleInfo dead = mother.DirBirthChild(father, Game.GameDataManager.Day - 22 * 360);
        dead.SetDead(Game.GameDataManager.Day - 360);
        PeopleInfo child = mother.DirBirthChild(father, Game.GameDataManager.Day - 20 * 360);
        // 1000 × 40% = 400 goes to the child at the slider value set below.
        self.AddMoney(1000, BillType.BillType_othershouru);
        BigInteger childmoney = child.Deposit;
        self.SetDead(Game.GameDataManager.Day);

        game.FuncUI.RebornClick();
        Box(game, 1);
        Assert.Equal(LgManager.GetLgById(279), TextAt(game.CommonListUI001, "title"));
        Tap(game.CommonListUI001, "list/Content/0", 0);
        Assert.Equal(LgManager.GetLgById(281), LogText(game));
        Assert.False(game.PopBox.transform.Find("plane/num").gameObject.activeSelf);
        Tap(game.CommonListUI001, "list/Content/1", 0);
        Slider slider = game.PopBox.transform.Find("plane/num/slider").GetComponent<Slider>();
        Assert.Equal(100, slider.maxValue);
        Assert.Equal("100%", TextAt(game.PopBox, "plane/num/num"));
        slider.value = 40;
        game.PopBox.OnSliderValueChange(40);
        Assert.Equal("40%", TextAt(game.PopBox, "plane/num/num"));
        Assert.Equal(string.Format(LgManager.GetLgById(280), child.GetName(), GlobaleData.MoneySplit("400")), BoxText(game));

        Box(game, 0);
        Assert.Same(child, FM.SelfInfo);
        // "<=" because the child may gain more than the share.
        Assert.True(childmoney + 400 <= child.Deposit);
        Assert.False(game.CommonListUI001.gameObject.activeSelf);
        Assert.False(game.PopBox.IsShowIng());
        List<ShowTextInfo> report = Game.GameDataManager.GetReportStr();
        Assert.Contains(report, r => r.showtext == string.Format(LgManager.GetLgById(345), child.GetName()));
    }
}
