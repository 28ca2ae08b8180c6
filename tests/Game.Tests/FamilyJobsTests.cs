/*
 * Exercises the relation, dating, family-tree and adoption screens only through Game's public
 * entry points. FuncUI clicks open a screen, Tap clicks a person's cell in a list, and the
 * statically imported TestGame helpers Box, BoxText, LogText and TextAt are used to press popup
 * buttons by index and read the popup, log and UI texts. Helpers first bring the player from
 * GetSelfInfo into the needed state: SetAge moves birth dates on the 360-day year, MakeChild gives
 * an adult player a child, and MakeFriend gives an opposite-sex friend with chosen affection. Each
 * test then checks the PeopleInfo fields, FamilyManager stamina (GetTiLi) and deposit, and the
 * shown strings. Actions that depend on chance are repeated up to a cap, with stamina topped up on
 * each try.
 */
using System.Collections.Generic;
using BigInteger2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 关系, 保姆, 改名, 相亲 (约会 表白 求婚 离婚 怀孕 偶遇), 家族树, 领养 (通过 Game 和界面的公开方法)
public class FamilyJobsTests
{
    /// <summary>
    /// Returns the FamilyManager of the current GameDataManager on every call, so it stays valid
    /// after a new life is created.
    /// </summary>
    static FamilyManager FM
    {
        get { return Game.GameDataManager.FamilyM; }
    }

    static PeopleInfo Self
    {
        get { return Game.GameDataManager.GetSelfInfo(); }
    }

    // 点列表里显示这个人的单元格 (名字和生日), 像宿主的 "界面/list/Content/N.ClickEvent type"
    static void Tap(Component screen, string list, PeopleInfo who, int type)
    {
        // Scans the list node's children for an active cell whose "text1" starts with the person's
        // name and whose "text3" contains their birth string, so people with the same name are
        // told apart by birth date. It clicks that cell with the given type and runs the game. If
        // no cell matches, the test fails.
        Transform node = screen.transform.Find(list);
        for (int i = 0; i < node.childCount; i++)
        {
            Transform cell = node.GetChild(i);
            if (cell.gameObject.activeSelf && TextAt(cell, "text1").StartsWith(who.GetName()) && TextAt(cell, "text3").Contains(who.GetBirthStr()))
            {
                cell.GetComponent<ScroViewCell>().ClickEvent(type);
                TestGame.Run();
                return;
            }
        }
        Assert.Fail(who.GetName() + " not listed");
    }

    static int Friends()
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        // Only the count returned by GetOppositeSexList is used; the filled list is dropped.
        return Self.GetOppositeSexList(ref list);
    }

    static void SetAge(PeopleInfo info, int years)
    {
        // The extra 10 days put the birthday just behind the current day. For example, SetAge(p,
        // 25) gives DateOfBirth = Day − 9010.
        info.DateOfBirth = Game.GameDataManager.Day - years * 360 - 10;
    }

    // 成年的自己和异性生的孩子 (生日和自己的不同)
    static PeopleInfo MakeChild(int years)
    {
        PeopleInfo self = Self;
        // The player is made 30. The opposite-sex mate gets a different surname id, so a child's
        // surname shows which parent it follows. Whichever of the two has Sex true is the one that
        // calls DirBirthChild as the mother.
        SetAge(self, 30);
        PeopleInfo mate = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        mate.Sex = !self.Sex;
        mate.SurnameId = self.SurnameId + 1;
        PeopleInfo mother = self.Sex ? self : mate;
        return mother.DirBirthChild(self.Sex ? mate : self, Game.GameDataManager.Day - years * 360 - 40);
    }

    // 成年的自己, 一个好感为 cof 的异性朋友, 打开相亲界面
    static PeopleInfo MakeFriend(Game game, int cof)
    {
        PeopleInfo self = Self;
        SetAge(self, 25);
        // Ten million is credited before dates and proposals. The friend is 24, active, of the
        // opposite sex and holds affection cof toward the player. The friend is added to the
        // player's opposite-sex list before the dating screen opens, so Tap can find their cell.
        FM.AddSelfMoney(10000000, BillType.BillType_othershouru);
        PeopleInfo friend = Game.GameDataManager.PeopleM.GeneralPeopleInfo(false);
        friend.Sex = !self.Sex;
        friend.IsActive = true;
        SetAge(friend, 24);
        friend.AddCof(self, cof);
        self.AddOppositeSex(friend);
        game.FuncUI.XiangQinClick();
        TestGame.Run();
        return friend;
    }

    // J31 关心父母: 花17体力, 父母好感上升
    [Fact]
    public void CaringForAParentCostsStaminaAndRaisesAffection()
    {
        Game game = TestGame.NewLife();
        PeopleInfo father = Self.Father();
        game.FuncUI.GuanXiClick();
        TestGame.Run();
        int tili = FM.GetTiLi();
        int cof = father.GetCof(Self);

        // Type 0 opens the care popup, whose text is string 189 with the father term and a cost of
        // 17. Box 0 confirms it, and the result text must start with string 199.
        Tap(game.GuanxiUI, "list/Content", father, 0);
        Assert.Equal(string.Format(LgManager.GetLgById(189), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father), 17), BoxText(game));
        Box(game, 0);
        Assert.StartsWith(LgManager.GetLgById(199), BoxText(game));
        Assert.Equal(tili - 17, FM.GetTiLi());
        Assert.True(cof < father.GetCof(Self));
    }

    // 关系的互动: 点自己没有互动, 体力不足 或 没钱 不做
    [Fact]
    public void RelationActionsRefusedOnSelfWithoutStaminaOrMoney()
    {
        Game game = TestGame.NewLife();
        PeopleInfo mother = Self.Mother();
        game.FuncUI.GuanXiClick();
        TestGame.Run();

        // Tapping the player's own cell only logs string 288 and opens no popup.
        Tap(game.GuanxiUI, "list/Content", Self, 0);
        Assert.Equal(LgManager.GetLgById(288), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        Tap(game.GuanxiUI, "list/Content", mother, 0);
        // Asking a baby player to give money must answer with string 301 and leave the deposit
        // unchanged.
        BigInteger deposit = FM.GetSelfDeposit();
        Box(game, 1);                                   // 给钱, 婴儿没有存款
        Assert.Equal(LgManager.GetLgById(301), BoxText(game));
        Assert.Equal(deposit, FM.GetSelfDeposit());
        Box(game, 0);

        // AddTiLi(10 − current) sets stamina to exactly 10, below the cost of 17. The log must
        // then show "10/17", and no stamina is spent.
        FM.AddTiLi(10 - FM.GetTiLi());
        Tap(game.GuanxiUI, "list/Content", mother, 0);
        Box(game, 0);
        Assert.Contains("10/17", LogText(game));
        Assert.Equal(10, FM.GetTiLi());
    }

    // 向有工资有存款的兄弟姐妹借钱: 看好感碰运气, 借到的钱从他那里到自己这里
    [Fact]
    public void SiblingWithWagesLendsMoneySometimes()
    {
        Game game = TestGame.NewLife();
        // The sibling is born 3 years before the player to the same parents, gets a copy of the
        // father's job so it has wages, and receives 1,000,000.
        PeopleInfo sibling = Self.Mother().DirBirthChild(Self.Father(), Self.DateOfBirth - 3 * 360);
        sibling.GetWorkInfo().CopyInfo(Self.Father().GetWorkInfo());
        sibling.AddMoney(1000000, BillType.BillType_othershouru);
        game.FuncUI.GuanXiClick();
        TestGame.Run();

        int lent = 0;
        for (int i = 0; i < 20; i++)
        {
            // Affection is topped up by 100 before each of the 20 tries. Whatever the player gains
            // must equal what the sibling loses. A successful loan must mention string 308 with
            // its {0} removed. InRange(1, 19) requires at least one loan and at least one refusal.
            sibling.AddCof(Self, 100);
            BigInteger deposit = Self.Deposit;
            BigInteger siblingdeposit = sibling.Deposit;
            Tap(game.GuanxiUI, "list/Content", sibling, 0);
            Box(game, 1);                               // 借钱
            BigInteger got = Self.Deposit - deposit;
            Assert.Equal(got, siblingdeposit - sibling.Deposit);
            if (new BigInteger(0) < got)
            {
                Assert.Contains(LgManager.GetLgById(308).Replace("{0}", ""), BoxText(game));
                lent++;
            }
            Box(game, 0);
        }
        Assert.InRange(lent, 1, 19);
    }

    // 妈妈和别人生的孩子在关系列表里是兄弟姐妹, 不是子女
    [Fact]
    public void HalfSiblingIsListedAsASibling()
    {
        Game game = TestGame.NewLife();
        PeopleInfo man = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        // Sex false marks the father side here, matching MakeChild. The half-sibling's cell must
        // read "name (term)", with the term from GetBrotherChengHu.
        man.Sex = false;
        PeopleInfo sibling = Self.Mother().DirBirthChild(man, Self.DateOfBirth - 3 * 360);
        game.FuncUI.GuanXiClick();
        TestGame.Run();

        Transform content = game.GuanxiUI.transform.Find("list/Content");
        List<string> texts = new List<string>();
        for (int i = 0; i < content.childCount; i++)
        {
            texts.Add(TextAt(content.GetChild(i), "text1"));
        }
        string chenghu = PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetBrotherChengHu(Self, sibling));
        Assert.Contains(string.Format("{0} ({1})", sibling.GetName(), chenghu), texts);
    }

    // J32 给未成年的子女请保姆, 再辞退
    [Fact]
    public void NannyIsHiredThenDismissedForAChild()
    {
        Game game = TestGame.NewLife();
        PeopleInfo child = MakeChild(2);
        game.FuncUI.GuanXiClick();
        TestGame.Run();

        // For a 2-year-old child, popup button 2 is labeled string 455. It opens the nanny choice,
        // whose text starts with the first 8 characters of string 456. Box 1 then hires the middle
        // level, so BaoMuType must be 2, and the fourth cell's "baomu/type" must show strings 458
        // + 455.
        Tap(game.GuanxiUI, "list/Content", child, 0);
        Assert.Equal(LgManager.GetLgById(455), TextAt(game.PopBox, "plane/btnlist/2/Text"));
        Box(game, 2);
        Assert.StartsWith(LgManager.GetLgById(456).Substring(0, 8), BoxText(game));
        Box(game, 1);                                   // 中级保姆
        Assert.Equal(2, child.BaoMuType);
        Assert.Equal(LgManager.GetLgById(464), LogText(game));
        Assert.Equal(LgManager.GetLgById(458) + LgManager.GetLgById(455), TextAt(game.GuanxiUI, "list/Content/3/baomu/type"));

        // A second tap offers dismissal, naming the level and the cost from GetBaoMuCost(2). Box 1
        // dismisses the nanny, and BaoMuType returns to 0.
        Tap(game.GuanxiUI, "list/Content", child, 0);
        Box(game, 2);
        Assert.Equal(string.Format(LgManager.GetLgById(462), LgManager.GetLgById(458), GlobaleData.MoneySplit(GlobaleData.GetBaoMuCost(2))), BoxText(game));
        Box(game, 1);                                   // 辞退
        Assert.Equal(0, child.BaoMuType);
        Assert.Equal(LgManager.GetLgById(465), LogText(game));
    }

    // J33 子女改名: 看广告后换名字和姓氏, 写进报告
    [Fact]
    public void ChildRenamedAfterAnAdTakesTheMothersSurname()
    {
        Game game = TestGame.NewLife();
        PeopleInfo child = MakeChild(1);
        game.FuncUI.GuanXiClick();
        TestGame.Run();
        string oldname = child.GetName();

        // Type −1 opens the rename input. FollowSurName(1) must give the child the mother's
        // surname id, and "Tom<b>" must be stored as "Tom-b-", with each angle bracket turned into
        // '-'. The last report line must be string 319 with the old and new full names.
        Tap(game.GuanxiUI, "list/Content", child, -1);
        Assert.True(game.InputUI.gameObject.activeSelf);
        game.InputUI.FollowSurName(1);
        game.InputUI.transform.Find("plane/inputNode/InputField").GetComponent<InputField>().text = "Tom<b>";
        game.InputUI.BtnClickEvent(0);
        TestGame.Run();

        Assert.False(game.InputUI.gameObject.activeSelf);
        Assert.Equal(child.Mother().SurnameId, child.SurnameId);
        Assert.Equal("Tom-b-", child.GetNamestr());
        Assert.Equal(LgManager.GetLgById(320), LogText(game));
        var report = Game.GameDataManager.GetReportStr();
        Assert.Equal(string.Format(LgManager.GetLgById(319), oldname, child.GetName()), report[report.Count - 1].showtext);
    }

    // 名字和姓氏都没变: 不看广告, 不写报告
    [Fact]
    public void UnchangedNameClosesWithoutReport()
    {
        Game game = TestGame.NewLife();
        PeopleInfo child = MakeChild(1);
        game.FuncUI.GuanXiClick();
        TestGame.Run();
        string oldname = child.GetName();
        int reports = Game.GameDataManager.ReportSize();

        Tap(game.GuanxiUI, "list/Content", child, -1);
        // Confirming without editing closes the input and adds no report line.
        game.InputUI.BtnClickEvent(0);
        TestGame.Run();
        Assert.False(game.InputUI.gameObject.activeSelf);
        Assert.Equal(oldname, child.GetName());
        Assert.Equal(reports, Game.GameDataManager.ReportSize());
    }

    // J34 约会 表白 求婚: 朋友成了恋人, 再成了配偶
    [Fact]
    public void DateConfessAndProposeMakeASpouse()
    {
        Game game = TestGame.NewLife();
        PeopleInfo friend = MakeFriend(game, 60);
        int marry = Game.GameDataManager.ChengJiuM.MarryCount;

        int cof = friend.GetCof(Self);
        BigInteger deposit = FM.GetSelfDeposit();
        // A date (Box 0) must report the exact affection gain in string 170, raise affection and
        // cost money.
        Tap(game.XiangQinUI, "peolist/Content", friend, 0);
        Box(game, 0);                                   // 约会
        Assert.Equal(string.Format(LgManager.GetLgById(170), friend.GetName(), friend.GetCof(Self) - cof), BoxText(game));
        Assert.True(cof < friend.GetCof(Self));
        Assert.True(FM.GetSelfDeposit() < deposit);
        Box(game, 0);

        // Fifty more affection is added. Each try then refills stamina by 17, confesses with Box 1
        // and closes with Box 0, for up to 30 tries until the two are lovers.
        friend.AddCof(Self, 50);
        for (int i = 0; i < 30 && !Self.IsLovers(friend.PeoPleID); i++)
        {
            FM.AddTiLi(17);
            Tap(game.XiangQinUI, "peolist/Content", friend, 0);
            Box(game, 1);                               // 表白
            Box(game, 0);
        }
        Assert.True(Self.IsLovers(friend.PeoPleID));

        for (int i = 0; i < 30 && Self.Spouse() == null; i++)
        {
            FM.AddTiLi(17);
            Tap(game.XiangQinUI, "peolist/Content", friend, 0);
            Box(game, 1);                               // 求婚
            // The deposit and cost are read after choosing to propose but before confirming. A
            // successful proposal must take exactly GetQiuHunCost, and the second Box 0 closes the
            // result.
            deposit = FM.GetSelfDeposit();
            BigInteger cost = game.XiangQinUI.GetQiuHunCost();
            Box(game, 0);
            if (Self.Spouse() != null)
            {
                Assert.Equal(deposit - cost, FM.GetSelfDeposit());
            }
            Box(game, 0);
        }
        // The spouse must be this friend, MarryCount must rise by one, and the first cell's
        // "text1" must contain the spouse term.
        Assert.Same(friend, Self.Spouse());
        Assert.Equal(marry + 1, Game.GameDataManager.ChengJiuM.MarryCount);
        Assert.Contains(PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetSpouseChengHu(Self.Sex)), TextAt(game.XiangQinUI, "peolist/Content/0/text1"));
    }

    // 好感不够不能表白, 没钱不能约会, 未成年不能求婚, 去世的人不能约
    [Fact]
    public void DatingRefusedWithoutAffectionMoneyAgeOrLife()
    {
        Game game = TestGame.NewLife();
        PeopleInfo friend = MakeFriend(game, 20);

        Tap(game.XiangQinUI, "peolist/Content", friend, 0);
        // With affection 20, the popup must state the threshold 50 through string 169, and button
        // 1 must be labeled string 451.
        Assert.Contains(string.Format(LgManager.GetLgById(169), 50), BoxText(game));
        Assert.Equal(LgManager.GetLgById(451), TextAt(game.PopBox, "plane/btnlist/1/Text"));

        // All money is removed. A date (Box 0) must then leave affection unchanged and stamina at
        // the full 100. Box −1 closes the popup.
        FM.AddSelfMoney(-FM.GetSelfDeposit(), BillType.BillType_dailylife);
        int cof = friend.GetCof(Self);
        Box(game, 0);
        Assert.Equal(cof, friend.GetCof(Self));
        Assert.Equal(100, FM.GetTiLi());
        Box(game, -1);

        // The two are made lovers directly. At 17 the friend is under age, so a proposal must log
        // string 253 with GetAdultAge and make no spouse.
        FM.BiaoBai(Self, friend);
        SetAge(friend, 17);
        Tap(game.XiangQinUI, "peolist/Content", friend, 0);
        Box(game, 1);
        Assert.Equal(string.Format(LgManager.GetLgById(253), GlobaleData.GetAdultAge()), LogText(game));
        Assert.Null(Self.Spouse());

        // 去世的人点了就从列表里去掉
        friend.SetDead(Game.GameDataManager.Day);
        // Tapping a dead friend shows string 369 with the name and death date. After closing, the
        // friend must be gone from the opposite-sex list and no longer a lover.
        Tap(game.XiangQinUI, "peolist/Content", friend, 0);
        Assert.Equal(string.Format(LgManager.GetLgById(369), friend.GetName(), LgManager.GetTimeInfo(friend.DateOfDead)), BoxText(game));
        Box(game, 0);
        Assert.Equal(0, Friends());
        Assert.False(Self.IsLovers(friend.PeoPleID));
    }

    // 离婚: 先被拒绝几次, 最后离成, 记成就
    [Fact]
    public void DivorceEndsTheMarriage()
    {
        Game game = TestGame.NewLife();
        PeopleInfo friend = MakeFriend(game, 60);
        // The two are married directly with JieHun. Each of up to 40 tries checks the divorce
        // prompt (string 172 with the spouse term and name), confirms with Box 0 and closes the
        // result with Box 0, until the marriage ends; LiHunCount must then rise by one.
        FamilyManager.JieHun(Self, friend, 0);
        int lihun = Game.GameDataManager.ChengJiuM.LiHunCount;

        for (int i = 0; i < 40 && Self.Spouse() != null; i++)
        {
            FM.AddTiLi(17);
            Tap(game.XiangQinUI, "peolist/Content", friend, 0);
            Box(game, 2);                               // 离婚
            Assert.Equal(string.Format(LgManager.GetLgById(172), LgManager.GetSpouseChengHu2(Self.Sex) + " " + friend.GetName()), BoxText(game));
            Box(game, 0);
            Box(game, 0);
        }
        Assert.Null(Self.Spouse());
        Assert.Equal(lihun + 1, Game.GameDataManager.ChengJiuM.LiHunCount);
    }

    // 怀着孕不能离婚
    [Fact]
    public void PregnancyBlocksDivorce()
    {
        Game game = TestGame.NewLife();
        PeopleInfo friend = MakeFriend(game, 60);
        FamilyManager.JieHun(Self, friend, 0);
        // The wife is whichever partner has Sex true. The refusal is string 287 when the player is
        // the wife and 286 otherwise, and the marriage stays.
        PeopleInfo wife = Self.Sex ? Self : friend;
        wife.HuaiYunEvent(Self.Sex ? friend : Self, Game.GameDataManager.Day);

        Tap(game.XiangQinUI, "peolist/Content", friend, 0);
        Box(game, 2);
        Box(game, 0);
        Assert.Equal(string.Format(LgManager.GetLgById(Self.Sex ? 287 : 286), friend.GetName()), BoxText(game));
        Assert.Same(friend, Self.Spouse());
    }

    // J35 亲密后怀孕, 留下孩子: 预产期在 270±29 天后
    [Fact]
    public void KeptPregnancyIsDueInNineMonths()
    {
        Game game = TestGame.NewLife();
        PeopleInfo friend = MakeFriend(game, 60);
        // The two are made lovers, the partner with Sex true gets the maximum PeoAttr_jk, and the
        // friend's affection rises by 100.
        FM.BiaoBai(Self, friend);
        PeopleInfo girl = Self.Sex ? Self : friend;
        girl.SetPeoAttr(PeoAttr.PeoAttr_jk, GlobaleData.PeoAttrMax());
        friend.AddCof(Self, 100);

        for (int i = 0; i < 100 && !girl.IsHuaiYun(); i++)
        {
            FM.AddTiLi(17);
            Tap(game.XiangQinUI, "peolist/Content", friend, 0);
            Box(game, 3);                               // 亲密
            Box(game, 0);
            // A popup still up after closing the intimacy result is the pregnancy choice. Its
            // first button must be string 227, and that button is pressed.
            if (game.PopBox.IsShowIng())
            {
                Assert.Equal(LgManager.GetLgById(227), TextAt(game.PopBox, "plane/btnlist/0/Text"));
                Box(game, 0);                           // 留下孩子
            }
        }
        Assert.True(girl.IsHuaiYun());
        // The due date must be 241 to 299 days ahead, i.e. 270 ± 29.
        int days = girl.HuaiYunEndTime - Game.GameDataManager.Day;
        Assert.InRange(days, 241, 299);
    }

    // J36 偶遇: 花钱和体力, 认识的人进相亲列表; 未成年不能去
    [Fact]
    public void ChanceEncounterAddsAFriend()
    {
        Game game = TestGame.NewLife();
        game.FuncUI.XiangQinClick();
        TestGame.Run();
        // A baby player only gets log string 427 with GetAdultAge and no popup.
        game.XiangQinUI.OuYuClick();
        TestGame.Run();
        Assert.Equal(string.Format(LgManager.GetLgById(427), GlobaleData.GetAdultAge()), LogText(game));
        Assert.False(game.PopBox.IsShowIng());

        SetAge(Self, 20);
        FM.AddSelfMoney(1000000, BillType.BillType_othershouru);
        // At age 20, each try adds 35 stamina. Shopping (Box 0) must cost 1000 + 20 × 200 = 5000.
        // When string 362 appears, Box 1 meets the stranger. The loop stops at the first friend,
        // so exactly one is expected.
        for (int i = 0; i < 30 && Friends() == 0; i++)
        {
            FM.AddTiLi(35);
            BigInteger deposit = FM.GetSelfDeposit();
            game.XiangQinUI.OuYuClick();
            TestGame.Run();
            Box(game, 0);                               // 逛街
            Assert.Equal(deposit - (1000 + 20 * 200), FM.GetSelfDeposit());
            if (BoxText(game) == LgManager.GetLgById(362))
            {
                Box(game, 1);                           // 认识一下
            }
            Box(game, 0);
        }
        Assert.Equal(1, Friends());
        // The first cell's "text2" must contain GetSex(true) exactly when the player's Sex is
        // false, i.e. the new friend is of the opposite sex.
        Assert.NotEqual(Self.Sex, TextAt(game.XiangQinUI, "peolist/Content/0/text2").Contains(LgManager.GetSex(true)));
    }

    // J37 家族树: 代数 人数, 点头像看父母
    [Fact]
    public void FamilyTreeCountsGenerationsAndShowsParents()
    {
        Game game = TestGame.NewLife();
        PeopleInfo father = Self.Father();
        // The count is the father plus all his children. The "numText" line must be string 453
        // filled with the father's age in years, 2 generations and that count.
        int people = 1 + father.GetChildrenNum();
        game.FuncUI.JiaZuClick();
        TestGame.Run();

        Assert.Equal(string.Format(LgManager.GetLgById(453), GlobaleData.GetTimeInfo(Game.GameDataManager.Day - father.DateOfBirth).year, 2, people), TextAt(game.JiazuUI, "numText"));
        HeadNode selfhead = null;
        // Only active HeadNodes are searched for the player's head. Clicking it must open the list
        // titled string 434, whose second row begins with the father's name followed by "(".
        foreach (HeadNode head in game.JiazuUI.GetComponentsInChildren<HeadNode>(false))
        {
            if (head.Peopleinfo == Self)
            {
                selfhead = head;
            }
        }
        Assert.Equal(Self.GetName(), TextAt(selfhead, "name"));

        selfhead.HeadClickEvent(0);
        TestGame.Run();
        Assert.Equal(LgManager.GetLgById(434), TextAt(game.CommonListUI001, "title"));
        Assert.StartsWith(father.GetName() + "(", TextAt(game.CommonListUI001, "list/Content/1/text1"));
    }

    // J41 领养: 条件都满足, 花钱和体力, 孩子进家
    [Fact]
    public void AdoptedChildJoinsTheFamily()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Self;
        SetAge(self, 30);
        // PeoAttr_lx and PeoAttr_jk are set to 100 and the father's job is copied. SetUseLvl is
        // then raised from 1 until GetWages is at least 10000.
        self.SetPeoAttr(PeoAttr.PeoAttr_lx, 100);
        self.SetPeoAttr(PeoAttr.PeoAttr_jk, 100);
        self.GetWorkInfo().CopyInfo(self.Father().GetWorkInfo());
        for (int lv = 1; self.GetWages() < 10000; lv++)
        {
            self.GetWorkInfo().SetUseLvl(lv);
        }
        FM.AddSelfMoney(1000000, BillType.BillType_othershouru);
        int adopted = Game.GameDataManager.ChengJiuM.LingYangChildNum;
        game.FuncUI.LingYangClick();
        TestGame.Run();
        // The first candidate cell is used. Its popup must start with string 310 filled with the
        // candidate's name and 30, and Box 0 confirms.
        ScroViewCell cell = game.LingYangUI.transform.Find("list/Content/0").GetComponent<ScroViewCell>();
        string name = TextAt(cell, "text1");

        BigInteger deposit = FM.GetSelfDeposit();
        cell.ClickEvent(0);
        TestGame.Run();
        Assert.StartsWith(string.Format(LgManager.GetLgById(310), name, 30), BoxText(game));
        Box(game, 0);

        List<CellDataInfo> children = new List<CellDataInfo>();
        // Exactly one child must be added, carrying the player's surname. Adoption must cost
        // 100000 + 30 × 10000 = 400000 and take stamina from 100 to 70. The cell must then show
        // another candidate, and LingYangChildNum must rise by one.
        Assert.Equal(1, self.GetChildrenList(ref children));
        PeopleInfo child = (PeopleInfo)children[0];
        Assert.Equal(self.SurnameId, child.SurnameId);
        Assert.Equal(deposit - (100000 + 30 * 10000), FM.GetSelfDeposit());
        Assert.Equal(70, FM.GetTiLi());
        Assert.Equal(string.Format(LgManager.GetLgById(318), child.GetName()), LogText(game));
        Assert.NotEqual(name, TextAt(cell, "text1"));
        Assert.Equal(adopted + 1, Game.GameDataManager.ChengJiuM.LingYangChildNum);
    }

    // 领养条件按顺序检查: 年龄, 良心, 健康, 工资
    [Fact]
    public void AdoptionRefusedUntilEveryTermIsMet()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Self;
        game.FuncUI.LingYangClick();
        TestGame.Run();
        ScroViewCell cell = game.LingYangUI.transform.Find("list/Content/0").GetComponent<ScroViewCell>();

        // Box 0 is pressed again after each change without clicking the cell again. The refusals
        // must come in order: 314 for the baby player, 315 at PeoAttr_lx 50, 316 at PeoAttr_jk 50,
        // and 317 once only wages remain short.
        cell.ClickEvent(0);
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(314), LogText(game));
        SetAge(self, 30);
        self.SetPeoAttr(PeoAttr.PeoAttr_lx, 50);
        self.SetPeoAttr(PeoAttr.PeoAttr_jk, 50);
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(315), LogText(game));
        self.SetPeoAttr(PeoAttr.PeoAttr_lx, 100);
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(316), LogText(game));
        self.SetPeoAttr(PeoAttr.PeoAttr_jk, 100);
        Box(game, 0);
        Assert.Equal(LgManager.GetLgById(317), LogText(game));
        // Failed attempts must add no child and spend no stamina.
        Assert.Equal(0, self.GetChildrenNum());
        Assert.Equal(100, FM.GetTiLi());
    }
}
