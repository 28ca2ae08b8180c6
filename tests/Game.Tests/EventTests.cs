/*
 * Plays whole quarters through the public UI and checks when event popups appear. RunQuarter
 * presses FuncUI.NextClick, and ClickThrough then presses the first PopBox button until no box is
 * showing, calling TestGame.Run after every press and recording each box through CurPop. All
 * helpers read the static Game.Instance and Game.GameDataManager, so each test first builds a new
 * life with TestGame.NewLife. Expected texts are built from LgManager strings rather than written
 * out. The tests cover the 90-day quarter that ends with the bill and an autosave; birth,
 * birthday, death, inheritance and pregnancy events; and an event still pending when the game is
 * saved and loaded.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using Xunit;

// 季度时间和事件, 季度末自动存档 (FuncUI.NextClick, 弹框按钮)
public class EventTests
{
    // 一个弹框: 出现的日期、标题、内容
    class Pop
    {
        public int day;
        public string title;
        public string des;
    }

    /// <summary>
    /// The day is read at the moment of the call, the title from the box's "titletext" child and
    /// the description from GetCurDes, so the snapshot only means something while a box is showing.
    /// </summary>
    static Pop CurPop()
    {
        PopBox box = Game.Instance.PopBox;
        Pop pop = new Pop();
        pop.day = Game.GameDataManager.Day;
        pop.title = box.transform.Find("titletext").GetComponent<Text>().text;
        pop.des = box.GetCurDes();
        return pop;
    }

    // 每个弹框点第一个按钮, 直到季度结束
    static List<Pop> ClickThrough()
    {
        List<Pop> pops = new List<Pop>();
        // The cap of 100 presses stops a test from looping forever if boxes keep appearing.
        // Otherwise the loop ends on the first pass where IsShowIng is false after a Run.
        for (int i = 0; i < 100 && Game.Instance.PopBox.IsShowIng(); i++)
        {
            pops.Add(CurPop());
            Game.Instance.PopBox.BtnClickEvent(0);
            TestGame.Run();
        }
        return pops;
    }

    static List<Pop> RunQuarter()
    {
        // Run is called once after NextClick, so ClickThrough's first IsShowIng check sees the
        // game after the quarter has started. The returned list is in the order the boxes were
        // shown.
        Game.Instance.FuncUI.NextClick();
        TestGame.Run();
        return ClickThrough();
    }

    static string DateStr(int day)
    {
        // Gives the date text that birthday messages embed: the month and day of the given game
        // day, filled into language string 20.
        TimeInfo t = GlobaleData.GetTimeInfo(day);
        return string.Format(LgManager.GetLgById(20), t.month, t.day);
    }

    static bool IsBill(Pop pop, int jidu)
    {
        // A box counts as the bill of quarter jidu only when its description holds language string
        // 36 filled with that quarter's name, so a bill for another quarter does not match.
        return pop.des.Contains(string.Format(LgManager.GetLgById(36), LgManager.GetJiDu(jidu)));
    }

    [Fact]
    public void QuarterWaitsForEachPopupAndEndsWithTheBill()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        int day = Game.GameDataManager.Day;
        int jidu = Game.GameDataManager.GetTimeInfo().jidu;
        int reports = Game.GameDataManager.ReportSize();
        // The autosave file must not exist for a new life. After the quarter ends it must record
        // day + 90.
        string path = UnityEngine.Application.persistentDataPath + "/sims_noencryption_001.xml";
        Assert.False(File.Exists(path));

        game.FuncUI.NextClick();
        TestGame.Run();
        TestGame.Run();
        // 出生当天弹框, 时间停住等点击
        Assert.True(Game.TurnBased.IsBegin);
        Assert.Equal(self.DateOfBirth, Game.GameDataManager.Day);
        Assert.Equal(LgManager.GetLgById(34), CurPop().title);

        List<Pop> pops = ClickThrough();
        Assert.False(Game.TurnBased.IsBegin);
        // A quarter is 90 days long. After the last box the day is start + 90, and the bill, the
        // last box in the list, appeared on start + 89. Exactly one bill for that quarter may
        // appear.
        Assert.Equal(day + 90, Game.GameDataManager.Day);
        Pop bill = pops[pops.Count - 1];
        Assert.True(IsBill(bill, jidu));
        Assert.Equal(day + 89, bill.day);
        Assert.Contains(LgManager.GetLgById(21), bill.des);
        Assert.Contains(LgManager.GetLgById(22), bill.des);
        Assert.Single(pops.FindAll(p => IsBill(p, jidu)));
        Assert.True(reports < Game.GameDataManager.ReportSize());
        // 季度末加上下一季度的时间标题, 自动存档
        TimeInfo now = Game.GameDataManager.GetTimeInfo();
        Assert.Equal(1, now.jiduday);
        List<ShowTextInfo> report = Game.GameDataManager.GetReportStr();
        Assert.Equal(1, report[report.Count - 1].style);
        Assert.Contains(LgManager.GetJiDu(now.jidu), report[report.Count - 1].showtext);
        Assert.Contains("day=\"" + (day + 90) + "\"", File.ReadAllText(path));
    }

    [Fact]
    public void OneMonthPartyComesThirtyDaysAfterBirth()
    {
        TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();

        // Two quarters (180 days) are run because the party, 30 days after the birth day, can fall
        // after the first quarter ends. The party must come after the birth box, and the player
        // must end with a positive deposit.
        List<Pop> pops = RunQuarter();
        pops.AddRange(RunQuarter());
        Pop birth = pops.Find(p => p.title == LgManager.GetLgById(34));
        Pop party = pops.Find(p => p.title == LgManager.GetLgById(35));
        Assert.Equal(self.DateOfBirth, birth.day);
        Assert.Equal(self.DateOfBirth + 30, party.day);
        Assert.True(pops.IndexOf(birth) < pops.IndexOf(party));
        Assert.True(0 < Game.GameDataManager.FamilyM.GetSelfDeposit());
    }

    [Fact]
    public void BirthdaysComeOnTheirDatesBeforeTheBill()
    {
        TestGame.NewLife();
        RunQuarter();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo father = self.Father();
        int day = Game.GameDataManager.Day;
        int jidu = Game.GameDataManager.GetTimeInfo().jidu;
        // 7岁生日在第10天, 爸爸生日在季度最后一天
        self.DateOfBirth = day + 9 - 7 * 360;
        father.DateOfBirth = day + 89 - 30 * 360;

        List<Pop> pops = RunQuarter();
        // Each birthday box is found by its exact event text, which contains the date from
        // DateStr. The father's box must come before the bill, although both fall on the quarter's
        // last day.
        Pop selfbirthday = pops.Find(p => p.des == string.Format(LgManager.GetEventDes(47), DateStr(day + 9)));
        Pop fatherbirthday = pops.Find(p => p.des == string.Format(LgManager.GetEventDes(6), DateStr(day + 89)));
        Assert.Equal(day + 9, selfbirthday.day);
        Assert.Equal(LgManager.GetLgById(41), selfbirthday.title);
        Assert.Equal(day + 89, fatherbirthday.day);
        Assert.True(pops.IndexOf(fatherbirthday) < pops.FindIndex(p => IsBill(p, jidu)));
    }

    [Fact]
    public void PlayerWhoDiesGetsTheDeathPopupThenTheBiography()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // With DateOfYuJiDead at 1 and PeoAttr_jk at 0, the player must be dead after one quarter.
        // A box must show event text 4 with name and age, and the death screen must be active.
        self.DateOfYuJiDead = 1;
        self.SetPeoAttr(PeoAttr.PeoAttr_jk, 0);

        List<Pop> pops = RunQuarter();
        Assert.True(self.IsDead());
        string des = string.Format(LgManager.GetEventDes(4), self.GetName(), self.Age());
        Assert.Contains(pops, p => p.des == des);
        Assert.True(game.DeathUI.gameObject.activeSelf);
    }

    [Fact]
    public void RelativeDeathSaysWhoAndTheMoneyInherited()
    {
        TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo father = self.Father();
        father.DateOfYuJiDead = 1;
        father.SetPeoAttr(PeoAttr.PeoAttr_jk, 0);
        // 10^19 is above long's maximum of about 9.22 × 10^18, so this deposit exists only as a
        // BigInteger. After the father's death his Deposit must read "0".
        father.SetInitDeposit(new BigInteger2.BigInteger("10000000000000000000", 10));  // 超出 long 的存款

        List<Pop> pops = RunQuarter();
        Assert.True(father.IsDead());
        Assert.Equal("0", father.Deposit.ToString());
        // 妈妈还在, 钱给了妈妈
        string chenghu = PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetParentsChengHu(self, father));
        // The expected text is event 48, filled with the player's term for the father, his name
        // and the amount "0" as formatted by MoneySplit.
        string des = string.Format(LgManager.GetEventDes(48), chenghu, father.GetName(), GlobaleData.MoneySplit("0"));
        Assert.Contains(pops, p => p.des == des);
    }

    // J22 玩家生孩子: 孩子的另一位亲人既不是配偶也不是恋人, 报告写他的名字
    [Fact]
    public void PlayerGivingBirthNamesTheChildsOtherParent()
    {
        TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // The player is 25 with Sex true, the side that MakeChild in FamilyJobsTests treats as the
        // mother. The pregnancy by other (Sex false) is due in 10 days, inside the quarter.
        // Afterwards a box must contain string 289 with other's name, and the player must no
        // longer be pregnant.
        self.DateOfBirth = Game.GameDataManager.Day - 25 * 360;
        self.Sex = true;
        PeopleInfo other = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        other.Sex = false;
        self.HuaiYunEvent(other, Game.GameDataManager.Day);
        self.HuaiYunEndTime = Game.GameDataManager.Day + 10;

        List<Pop> pops = RunQuarter();
        Assert.Contains(pops, p => p.des.Contains(string.Format(LgManager.GetLgById(289), other.GetName())));
        Assert.False(self.IsHuaiYun());
    }

    // 家人怀孕要到预产期的那个季度才生, 明年同一季度的预产期不会今年就生
    [Fact]
    public void RelativeGivesBirthInTheQuarterTheBabyIsDue()
    {
        TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo mother = self.Mother();
        int day = Game.GameDataManager.Day;
        mother.HuaiYunEvent(self.Father(), day);
        // A due date of day + 370 lands in the same quarter next year, so after one quarter the
        // mother must still be pregnant and have no new child. Moving the date to 10 days after
        // the new quarter's start must then produce a child.
        mother.HuaiYunEndTime = day + 360 + 10;
        int children = mother.GetChildrenNum();

        RunQuarter();
        Assert.True(mother.IsHuaiYun());
        Assert.Equal(children, mother.GetChildrenNum());
        mother.HuaiYunEndTime = Game.GameDataManager.Day + 10;
        RunQuarter();
        Assert.True(mother.GetChildrenNum() > children);
    }

    // 家人的恋人死了就不再向他求婚
    [Fact]
    public void RelativeDoesNotMarryADeadLover()
    {
        TestGame.NewLife();
        PeopleInfo mother = Game.GameDataManager.GetSelfInfo().Mother();
        int day = Game.GameDataManager.Day;
        // The father's death leaves the mother unmarried. She and lover are then made lovers with
        // affection 100 both ways before the lover dies on the same day.
        Game.GameDataManager.GetSelfInfo().Father().SetDead(day);
        PeopleInfo lover = Game.GameDataManager.PeopleM.GeneralPeopleInfo(false);
        Game.GameDataManager.FamilyM.BiaoBai(mother, lover);
        mother.AddCof(lover, 100);
        lover.AddCof(mother, 100);
        lover.SetDead(day);

        // A fixed seed makes the random draws of the 20 settlements on the same day repeat
        // identically on every run, so chance alone cannot decide the assertion.
        UnityEngine.Random.InitState(1);
        for (int i = 0; i < 20; i++)
        {
            mother.JiDuEndSettlement(day);
        }
        Assert.NotEqual(mother.PeoPleID, lover.SpouseID);
    }

    [Fact]
    public void EventPendingWhenSavedShowsAfterLoading()
    {
        Game game = TestGame.NewLife();
        PeopleInfo father = Game.GameDataManager.GetSelfInfo().Father();
        int fatherid = father.PeoPleID;
        int jidu = Game.GameDataManager.GetTimeInfo().jidu;
        father.DateOfYuJiDead = 1;
        father.SetPeoAttr(PeoAttr.PeoAttr_jk, 0);
        // The father's death is set up as in the inheritance test. Boxes are then answered until
        // the showing box is the bill of the starting quarter, with at most 100 presses.
        game.FuncUI.NextClick();
        TestGame.Run();
        for (int i = 0; i < 100 && !IsBill(CurPop(), jidu); i++)
        {
            game.PopBox.BtnClickEvent(0);
            TestGame.Run();
        }
        // 账单显示时存档, 爸爸去世的事件还没发生
        Assert.True(game.SaveGame());

        game = TestGame.Restart();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // After Restart, the player and the father are fetched again from GameDataManager, the
        // father by the id kept before saving, and the expected death text is built from these new
        // objects.
        father = Game.GameDataManager.PeopleM.GetPeopleInfo(fatherid);
        string chenghu = PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetParentsChengHu(self, father));
        string des = string.Format(LgManager.GetEventDes(48), chenghu, father.GetName(), GlobaleData.MoneySplit("0"));

        // The next quarter must show exactly one box, and it must be that death and inheritance
        // text.
        List<Pop> pops = RunQuarter();
        Assert.Single(pops);
        Assert.Equal(des, pops[0].des);
    }
}
