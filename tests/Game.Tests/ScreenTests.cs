/*
 * Drives screens reached from the main function screen after TestGame.NewLife: school,
 * achievements, the floating bar, assets and the casino. Each test opens a screen with a FuncUI
 * click, lets TestGame.Run settle it, taps list cells with Tap and answers the pop-up with Box. It
 * then checks deposits, stamina and shown text. Deposit reads the player's own deposit, and
 * Kindergarten builds the school info whose name and fee the list should show.
 */
using System.Collections.Generic;
using BigInteger2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 学校, 成就, 浮动条, 资产, 赌博 (通过 Game 和界面的公开方法)
public class ScreenTests
{
    // 点列表的单元格, 像宿主的 "界面/list/Content/0.ClickEvent type"
    static BigInteger Deposit()
    {
        // Only the player's own deposit; the parents' money is read through GetParentsDespit.
        return Game.GameDataManager.FamilyM.GetSelfDeposit();
    }

    static SchoolInfo Kindergarten(int lvl)
    {
        // Builds a kindergarten of the given level to predict the name and fee shown in its list
        // row.
        SchoolInfo info = new SchoolInfo();
        info.SchoolType = SchoolType.School_youeryuan;
        info.Level = lvl;
        return info;
    }

    // 学校: 列出学校, 交学费入学, 在校活动花体力长学力
    [Fact]
    public void SchoolListsSchoolsEnrolsForTheFeeAndStudies()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        familyM.AddParentsMoney(1000000, BillType.BillType_othershouru);
        game.FuncUI.SchoolClick();
        TestGame.Run();

        SchoolInfo school = Kindergarten(1);
        Assert.True(Shown(game.SchoolUI));
        // Row 1 of the school list is the level 1 kindergarten.
        Assert.Equal(school.GetName(), TextAt(game.SchoolUI, "schoollist/Content/1/name"));
        Assert.Contains(GlobaleData.MoneySplit(school.GetCost()), TextAt(game.SchoolUI, "schoollist/Content/1/cost"));

        // 未成年: 父母交学费, 记在父母的账上
        BigInteger before = familyM.GetParentsDespit();
        // Tapping row 1 and confirming with button 0 enrols the child.
        Tap(game.SchoolUI, "schoollist/Content/1", 0);
        Box(game, 0);
        Assert.Equal(before - school.GetCost(), familyM.GetParentsDespit());
        Assert.Equal(0, Deposit());
        // The father's fee bill holds half the fee: e.g. a fee of 2000 books 1000.
        Assert.Equal(school.GetCost() / 2, self.Father().GetBillinfoList()[BillType.BillType_xuefei].money);
        Assert.Equal(school.GetName(), self.GetSchoolInfo().GetName());
        // After enrolling, the school list hides and the current school panel shows its name.
        Assert.False(game.SchoolUI.transform.Find("schoollist").gameObject.activeSelf);
        Assert.Contains(school.GetName(), TextAt(game.SchoolUI, "curschool/text1"));

        // 努力学习
        int tili = Game.GameDataManager.FamilyM.GetTiLi();
        float lvl = self.GetLearnLevel();
        Tap(game.SchoolUI, "activitylist/Content/0", 0);
        // The first activity costs 15 stamina, raises the learn level and opens a box.
        Assert.Equal(tili - 15, Game.GameDataManager.FamilyM.GetTiLi());
        Assert.True(lvl < self.GetLearnLevel());
        Assert.True(game.PopBox.IsShowIng());
    }

    [Fact]
    public void EnrollingIsRefusedWithoutTheFeeOrTheKnowledge()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        self.AddMoney(1000000, BillType.BillType_othershouru);          // 孩子自己的钱不交学费
        // Adding the negative of the parents' deposit empties it, while the child's own money
        // stays unused.
        familyM.AddParentsMoney(-familyM.GetParentsDespit(), BillType.BillType_dailylife);
        game.FuncUI.SchoolClick();
        TestGame.Run();

        Tap(game.SchoolUI, "schoollist/Content/1", 0);
        Assert.False(game.PopBox.IsShowIng());
        // Without the fee, no box opens, text 301 is logged and the child is not enrolled.
        Assert.Equal(LgManager.GetLgById(301), LogText(game));
        Assert.False(self.IsStudent());

        // 中学要学力
        self.XueLi = XueLiType.XueLi_xiaoxue;
        // Show(self) rebuilds the list after the education change; row 5 then fails on learning,
        // not on money, and logs text 386.
        familyM.AddParentsMoney(100000000, BillType.BillType_othershouru);
        game.SchoolUI.Show(self);
        TestGame.Run();
        Tap(game.SchoolUI, "schoollist/Content/5", 0);
        Assert.False(game.PopBox.IsShowIng());
        Assert.Equal(LgManager.GetLgById(386), LogText(game));
        Assert.False(self.IsStudent());
    }

    // 父母都不在了, 未成年的玩家自己交学费
    [Fact]
    public void OrphanPaysTheFeeHimself()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // With both parents dead, the fee comes out of the player's own deposit.
        self.Father().SetDead(Game.GameDataManager.Day);
        self.Mother().SetDead(Game.GameDataManager.Day);
        self.AddMoney(1000000, BillType.BillType_othershouru);
        game.FuncUI.SchoolClick();
        TestGame.Run();

        Tap(game.SchoolUI, "schoollist/Content/1", 0);
        Box(game, 0);
        Assert.Equal(Kindergarten(1).GetName(), self.GetSchoolInfo().GetName());
        Assert.Equal(1000000 - Kindergarten(1).GetCost(), Deposit());
    }

    // 关系界面给子女选学校, 选好后回到关系界面
    [Fact]
    public void ChildSchoolIsChosenFromTheRelationsScreen()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        self.AddMoney(1000000, BillType.BillType_othershouru);
        // A new person of the opposite sex becomes the child's other parent.
        PeopleInfo mate = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        mate.Sex = !self.Sex;
        PeopleInfo mother = self.Sex ? self : mate;
        // The child is born on the mother's side, six years of 360 days ago.
        PeopleInfo child = mother.DirBirthChild(self.Sex ? mate : self, Game.GameDataManager.Day - 6 * 360);

        game.FuncUI.GuanXiClick();
        TestGame.Run();
        game.GuanxiUI.SortClick(0);         // 没上学的子女
        Assert.Contains(child.GetName(), TextAt(game.GuanxiUI, "list/Content/0/text1"));
        Tap(game.GuanxiUI, "list/Content/0", 0);
        Box(game, 3);                       // 上学
        Assert.True(Shown(game.SchoolUI));

        BigInteger before = Deposit();
        // Row 2 is the level 2 kindergarten, paid from the player's own deposit.
        Tap(game.SchoolUI, "schoollist/Content/2", 0);
        Box(game, 0);
        Assert.False(Shown(game.SchoolUI));
        Assert.True(child.IsStudent());
        Assert.Equal(before - Kindergarten(2).GetCost(), Deposit());
        // Once enrolled, the child's row disappears from the not-in-school list.
        Assert.False(game.GuanxiUI.transform.Find("list/Content/0").gameObject.activeSelf);
    }

    // 成就: 进度, 完成后领一次奖励
    [Fact]
    public void AchievementShowsProgressAndPaysOnce()
    {
        Game game = TestGame.NewLife();
        Game.GameDataManager.ChengJiuM.WorkCount++;
        game.FuncUI.ChengJiuCLick();
        TestGame.Run();

        // The cell index is the type's offset from chengjiu_tiancai_qs, which fills row 0.
        int work1 = ChengJiuType.chengjiuType_work1 - ChengJiuType.chengjiu_tiancai_qs;
        string cell = "list/Content/" + work1;
        Assert.True(Shown(game.ChengJiuUI));
        // One work count completes the first step (1/1) and counts toward the next (1/10), whose
        // get button stays hidden.
        Assert.Equal("1/1", TextAt(game.ChengJiuUI, cell + "/jindu"));
        Assert.Equal("1/10", TextAt(game.ChengJiuUI, "list/Content/" + (work1 + 1) + "/jindu"));
        Assert.False(game.ChengJiuUI.transform.Find("list/Content/" + (work1 + 1) + "/get").gameObject.activeSelf);

        BigInteger before = Deposit();
        Tap(game.ChengJiuUI, cell, 0);
        Assert.Equal(before + 1000, Deposit());
        // A second tap pays nothing, and IsGet stays set.
        Tap(game.ChengJiuUI, cell, 0);
        Assert.Equal(before + 1000, Deposit());
        Assert.True(Game.GameDataManager.ChengJiuM.GetChengJiuInfo(ChengJiuType.chengjiuType_work1).IsGet);
    }

    // 浮动条显示在运动界面上, 每次运动之后是现在的体力和存款, 退出后隐藏
    [Fact]
    public void FloatingBarShowsStaminaAndMoneyAfterEachAction()
    {
        Game game = TestGame.NewLife();
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        familyM.AddSelfMoney(100, BillType.BillType_othershouru);
        game.FuncUI.YunDongClick();
        TestGame.Run();
        Tap(game.YunDongUI, "yundonglist/Content/3", 0);        // 武术: 花体力和钱

        Assert.True(Shown(game.FlyUI));
        Assert.True(familyM.GetTiLi() < 100);
        // The bar texts end with a space and the current value.
        Assert.EndsWith(" " + familyM.GetTiLi(), TextAt(game.FlyUI, "tilitext"));
        Assert.EndsWith(" " + GlobaleData.MoneySplit(Deposit().ToString()), TextAt(game.FlyUI, "moneytext"));
        Assert.NotEqual(100, Deposit());

        // Going back from the sports screen hides the bar.
        game.YunDongUI.BackClick();
        TestGame.Run();
        Assert.False(Shown(game.FlyUI));
    }

    // 资产: 每一行显示车或沙滩别墅的名字, 点开显示它的说明和价格
    static void AssetRow(Game game, Transform row, string name, string des, long price)
    {
        // The row label has to be the item's name; clicking the row opens a box with its
        // description and text 595 followed by the split price.
        Assert.Equal(name, row.Find("Text").GetComponent<Text>().text);
        Assert.True(0 < price);
        row.GetComponent<ZiChanCell>().ClickEvent();
        TestGame.Run();
        Assert.Contains(des, game.PopBox.GetCurDes());
        Assert.Contains(LgManager.GetLgById(595) + ":" + GlobaleData.MoneySplit(price), game.PopBox.GetCurDes());
        Box(game, -1);
    }

    [Fact]
    public void AssetsScreenListsCarsAndBeachHouses()
    {
        Game game = TestGame.NewLife();
        game.FuncUI.FangChanClick();
        TestGame.Run();

        Transform list = game.FangchanUI.transform.Find("listContent");
        Assert.True(Shown(game.FangchanUI));
        HashSet<string> names = new HashSet<string>();
        // Rows follow the table order, with child i under car/Panel or shatan/Panel.
        for (int i = 0; i < GlobaleData.GetCarSize(); i++)
        {
            CarCell car = LgManager.GetCarInfo(i);
            AssetRow(game, list.Find("car/Panel").GetChild(i), car.name, car.des, car.Price());
            names.Add(car.name);
        }
        for (int i = 0; i < GlobaleData.GetShaTanSize(); i++)
        {
            ShaTanCell house = LgManager.GetShaTaninfo(i);
            AssetRow(game, list.Find("shatan/Panel").GetChild(i), house.name, house.des, house.Price());
            names.Add(house.name);
        }
        // The name set is as large as the item count, so every name is distinct.
        Assert.Equal(GlobaleData.GetCarSize() + GlobaleData.GetShaTanSize(), names.Count);
    }

    // 赌博: 用滑条押上一半存款, 输赢都改变存款
    [Fact]
    public void CasinoStakeChangesTheDeposit()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        self.AddMoney(100000, BillType.BillType_othershouru);
        game.FuncUI.FangChanClick();
        game.FangchanUI.DuBoClick(0);
        TestGame.Run();
        Assert.True(Shown(game.DuBoUI));

        BigInteger before = Deposit();
        // Half the deposit is the stake, e.g. 100000 gives 50000, which matches the slider at 50.
        BigInteger stake = before / 2;
        game.DuBoUI.DuBoClick();
        // The slider value is set and its change handler is called directly, so the box text shows
        // the stake.
        game.PopBox.transform.Find("plane/num/slider").GetComponent<Slider>().value = 50;
        game.PopBox.OnSliderValueChange(50);
        Assert.Contains(GlobaleData.MoneySplit(stake.ToString()), BoxText(game));
        Box(game, 0);

        // Either outcome is accepted: a gain of the stake means text 350, otherwise the deposit
        // must have lost the stake and the log shows text 351.
        int lgid = Deposit() == before + stake ? 350 : 351;
        Assert.Equal(lgid == 350 ? before + stake : before - stake, Deposit());
        Assert.EndsWith(string.Format(LgManager.GetLgById(lgid), GlobaleData.MoneySplit(stake.ToString())), LogText(game));
    }
}
