/*
 * Runs the game from start-up through the public Game and screen methods: loading, the new-life
 * screen with its rerolls, the first main screen, and save and load. TestGame.Start boots to the
 * main menu. MainUI.Begin followed by TestGame.Run reaches the new-life screen, NewLife jumps
 * straight to a started life, and Restart boots the game again so the saved life can be loaded.
 * Person flattens one person's saved fields into a string, so a life can be compared before saving
 * and after loading.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;
using static TestGame;

// 启动, 新的人生, 存档读档 (通过 Game 和界面的公开方法)
public class GameTests
{
    [Fact]
    public void LoadingReachesFullAndShowsTip()
    {
        // Start finishes loading, so the progress text reads 100% and the go-to-game button is
        // active.
        TestGame.Start();
        MainUI main = TestGame.Find<MainUI>();

        Assert.Equal("100%", TextAt(main, "processText"));
        Assert.True(main.transform.Find("gotogamebtn").gameObject.activeSelf);
        Assert.NotEqual(string.Empty, TextAt(main, "tipsText"));
    }

    [Fact]
    public void RerollWatchesAdThenWaitsForCoolDown()
    {
        Game game = TestGame.Start();
        // Begin and then Run reach the new-life screen with a rolled family.
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();
        ChengJiuManager cj = Game.GameDataManager.ChengJiuM;
        // The ad count is read before rerolling; the first reroll plays an ad and raises it by
        // one.
        int ads = cj.PlayAdsCount;

        PeopleInfo first = Game.GameDataManager.GetSelfInfo();
        // Button 0 rerolls the family, and Run lets it finish.
        game.NewLifeUI.BtnClick(0);
        TestGame.Run();
        PeopleInfo second = Game.GameDataManager.GetSelfInfo();
        Assert.NotSame(first, second);
        Assert.Equal(ads + 1, cj.PlayAdsCount);

        // The second reroll also gives a different person.
        game.NewLifeUI.BtnClick(0);
        TestGame.Run();
        PeopleInfo third = Game.GameDataManager.GetSelfInfo();
        Assert.NotSame(second, third);

        // 第三次要等 15 秒
        game.NewLifeUI.BtnClick(0);
        // The refused reroll keeps the same person and logs text 454.
        Assert.Same(third, Game.GameDataManager.GetSelfInfo());
        Assert.True(Shown(game.LogTextUI));
        Assert.Equal(LgManager.GetLgById(454), LogText(game));
        // The cool-down text shows the remaining time formatted by TimeToStr.
        Assert.Equal(GlobaleData.TimeToStr(game.NewLifeUI.GetLeaveTime()), TextAt(game.NewLifeUI, "cdtext"));
    }

    // 没有存档: 开始后显示随机的一家人; 确定后是婴儿, 父母成年 结婚 有工作, 从出生的季度开始, 显示主界面和出生报告
    [Fact]
    public void StartingLifeShowsMainScreenAndBirthReport()
    {
        Game game = TestGame.Start();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo father = self.Father();
        PeopleInfo mother = self.Mother();
        Assert.True(Shown(game.NewLifeUI));
        Assert.Contains(self.GetName(), TextAt(game.NewLifeUI, "selnametext"));
        Assert.Contains(father.GetName(), TextAt(game.NewLifeUI, "fathernametext"));
        Assert.Contains(mother.GetName(), TextAt(game.NewLifeUI, "mothernametext"));

        // Button 1 accepts the family and starts the life.
        game.NewLifeUI.BtnClick(1);
        TestGame.Run();
        Assert.False(Shown(game.NewLifeUI));
        Assert.False(Shown(TestGame.Find<MainUI>()));
        Assert.True(Shown(game.FuncUI));
        Assert.Contains(self.GetName(), TextAt(game.FuncUI, "nametext"));
        Assert.Contains(self.Age().ToString(), TextAt(game.FuncUI, "agetext"));
        Assert.Contains(GlobaleData.MoneySplit(self.Deposit.ToString()), TextAt(game.FuncUI, "selfDeposittext"));

        var report = Game.GameDataManager.GetReportStr();
        // The birth report has at least seven lines; the first has style 1 and the second names
        // the child.
        Assert.True(7 <= report.Count);
        Assert.Equal(1, report[0].style);
        Assert.Contains(self.GetName(), report[1].showtext);

        FamilyManager fm = Game.GameDataManager.FamilyM;
        Assert.Equal(0, self.Age());
        Assert.False(father.Sex);
        Assert.True(mother.Sex);
        Assert.True(GlobaleData.GetAdultAge() <= father.Age() && GlobaleData.GetAdultAge() <= mother.Age());
        Assert.Same(mother, father.Spouse());
        Assert.Same(father, mother.Spouse());
        Assert.True(0 < father.GetWages() && 0 < mother.GetWages());
        // Parents' monthly wages are the sum of both wages, and the parents' deposit is the sum of
        // both deposits.
        Assert.Equal(father.GetWages() + mother.GetWages(), fm.GetParentsMonthWages());
        Assert.Equal(father.Deposit + mother.Deposit, fm.GetParentsDespit());
        // The father is the root of the family tree.
        Assert.Same(father, fm.GetRootPeopleInfo());
        Assert.True(self.IsPlayerFamily && father.IsPlayerFamily && mother.IsPlayerFamily);
        List<CellDataInfo> brothers = new List<CellDataInfo>();
        // Every listed sibling was born before the player and belongs to the player's family.
        fm.GetBrotherList(self, ref brothers);
        foreach (PeopleInfo brother in brothers)
        {
            Assert.True(brother.DateOfBirth < self.DateOfBirth);
            Assert.True(brother.IsPlayerFamily);
        }

        // 新的人生从出生季度开始，年份是 GetBeginYear
        TimeInfo now = Game.GameDataManager.GetTimeInfo();
        // The player's birth day falls in the starting year and quarter.
        TimeInfo birth = self.GetBirthInfo();
        Assert.Equal(GlobaleData.GetBeginYear(), now.year);
        Assert.Equal(now.year, birth.year);
        Assert.Equal(now.jidu, birth.jidu);
    }

    // 存档里的一个人: 名字 性别 生日 寿命 存款 父亲 配偶 子女 属性 和 other 的亲密度 上学记录
    static string Person(PeopleInfo p, PeopleInfo other)
    {
        // Collects names, sex, dates, deposit, family ids, spouse and child counts and the
        // closeness to other, in a fixed order.
        List<object> all = new List<object> { p.SurnameId, p.NameId, p.Sex, p.DateOfBirth, p.DateOfYuJiDead, p.Deposit, p.FatherID, p.SpouseID, p.GetSpouseNum(), p.GetChildrenNum(), p.GetCof(other) };
        for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
        {
            // Every attribute from 0 up to PeoAttr_count is appended, so all attributes take part
            // in the comparison.
            all.Add(p.GetPeoAttr((PeoAttr)i));
        }
        List<RecordInfo> records = new List<RecordInfo>();
        p.GetRecordInfo(ref records);
        foreach (RecordInfo r in records)
        {
            // Each record becomes type:data0:data1:data2.
            all.Add((int)r.recordtype + ":" + r.data_0 + ":" + r.data_1 + ":" + r.data_2);
        }
        // Joined with commas, so two strings match only if every field, attribute and record
        // matches in order.
        return string.Join(",", all);
    }

    // 存档后重启: 人物 家族 (体力 签到 VIP 基因 宠物) 和时间原样读回; 换了一天签到重新计
    [Fact]
    public void SavedLifeLoadsOnNextStart()
    {
        Game game = TestGame.NewLife();
        FamilyManager fm = Game.GameDataManager.FamilyM;
        PeopleInfo self = fm.SelfInfo;
        PeopleInfo father = self.Father();
        PeopleInfo mother = self.Mother();
        // A deposit far beyond int range checks that large sums come back unchanged.
        self.AddMoney(123456789012345L, BillType.BillType_othershouru);
        self.AddCof(father, 30);
        SchoolInfo school = new SchoolInfo();
        school.SchoolType = SchoolType.School_xiaoxue;
        school.Level = 2;
        self.GotoSchool(school, Game.GameDataManager.Day);
        // Stamina, sign flag, VIP exp, an unlocked gene and a bought pet cover the family state
        // checked after loading.
        fm.AddTiLi(-30);
        fm.SetIsHaveSign(true);
        bool up = false;
        // 150 VIP exp is enough to reach VIP level 1, which is checked after the load.
        fm.AddVipExp(150, ref up);
        List<CellDataInfo> genes = new List<CellDataInfo>();
        fm.GetGeneList(ref genes);
        ((GeneInfo)genes[3]).UnLock();
        List<CellDataInfo> market = new List<CellDataInfo>();
        fm.GetShiChangPetsList(ref market);
        fm.BuyPets((PetsInfo)market[0]);
        List<CellDataInfo> lists = new List<CellDataInfo>();
        fm.GetWorkList(ref lists);
        fm.GetLingYangList(ref lists);
        // Snapshots of three people, the family XML, the people XML, the day and the report count
        // are taken before saving.
        string[] people = { Person(self, father), Person(father, mother), Person(mother, self) };
        string family = fm.Save();
        string peoplexml = Game.GameDataManager.PeopleM.Save();
        int day = Game.GameDataManager.Day;
        int reports = Game.GameDataManager.ReportSize();

        // Opens the settings screen and saves, which logs text 467.
        game.FuncUI.SetClick();
        game.SetUI.SaveGameClick();
        Assert.Equal(LgManager.GetLgById(467), LogText(game));

        // After the restart, Begin loads the save instead of showing the new-life screen.
        game = TestGame.Restart();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();

        Assert.True(Shown(game.FuncUI));
        Assert.False(Shown(game.NewLifeUI));
        FamilyManager back = Game.GameDataManager.FamilyM;
        Assert.NotSame(fm, back);
        self = back.SelfInfo;
        // Each person string must match exactly, and both managers must save the same XML again.
        Assert.Equal(people, new string[] { Person(self, self.Father()), Person(self.Father(), self.Mother()), Person(self.Mother(), self) });
        Assert.Equal(peoplexml, Game.GameDataManager.PeopleM.Save());
        Assert.Equal(family, back.Save());
        Assert.Equal(fm.GetRootPeopleInfo().PeoPleID, back.GetRootPeopleInfo().PeoPleID);
        Assert.True(back.GetIsHaveSign());
        Assert.Equal(1, back.GetVipLvl());
        Assert.NotNull(back.GetGeneInfo((GeneType)3));
        List<CellDataInfo> pets = new List<CellDataInfo>();
        back.GetPlayerHavePetsList(ref pets);
        Assert.Equal(((PetsInfo)market[0]).PetsId, ((PetsInfo)pets[0]).PetsId);
        Assert.Equal(day, Game.GameDataManager.Day);
        Assert.Equal(reports, Game.GameDataManager.ReportSize());
        Assert.Contains(self.GetName(), TextAt(game.FuncUI, "nametext"));

        // 换了一天, 签到重新计
        XmlDocument doc = new XmlDocument();
        // Rewrites the sign day in the saved family XML to an earlier day and opens it again, so
        // the sign flag must reset.
        doc.LoadXml(Regex.Replace(family, "signday=\"\\d+\"", "signday=\"20000101\""));
        back.Open(doc.DocumentElement);
        Assert.False(back.GetIsHaveSign());
    }

    [Fact]
    public void NothingIsSavedBeforeLifeBegins()
    {
        Game game = TestGame.Start();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();

        // Saving before a life has started logs text 468.
        game.SetUI.SaveGameClick();
        Assert.Equal(LgManager.GetLgById(468), LogText(game));
        UnityEngine.Application.Quit();
        // After quitting, no save file may exist in the persistent data path.
        Assert.False(File.Exists(UnityEngine.Application.persistentDataPath + "/sims_noencryption_001.xml"));
    }
}
