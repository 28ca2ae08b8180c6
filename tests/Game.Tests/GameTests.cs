using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// 启动, 新的人生, 存档读档, 季度, 设置 (通过 Game 和界面的公开方法)
public class GameTests
{
    [Fact]
    public void LoadingReachesFullAndShowsTip()
    {
        TestGame.Start();
        MainUI main = TestGame.Find<MainUI>();

        Assert.Equal("100%", TextAt(main, "processText"));
        Assert.True(main.transform.Find("gotogamebtn").gameObject.activeSelf);
        Assert.NotEqual(string.Empty, TextAt(main, "tipsText"));
    }

    [Fact]
    public void BeginWithoutSaveShowsNewRandomFamily()
    {
        Game game = TestGame.Start();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();

        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        Assert.True(Shown(game.NewLifeUI));
        Assert.Contains(self.GetName(), TextAt(game.NewLifeUI, "selnametext"));
        Assert.Contains(self.Father().GetName(), TextAt(game.NewLifeUI, "fathernametext"));
        Assert.Contains(self.Mother().GetName(), TextAt(game.NewLifeUI, "mothernametext"));
    }

    [Fact]
    public void RerollWatchesAdThenWaitsForCoolDown()
    {
        Game game = TestGame.Start();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();
        ChengJiuManager cj = Game.GameDataManager.ChengJiuM;
        int ads = cj.PlayAdsCount;

        PeopleInfo first = Game.GameDataManager.GetSelfInfo();
        game.NewLifeUI.BtnClick(0);
        TestGame.Run();
        PeopleInfo second = Game.GameDataManager.GetSelfInfo();
        Assert.NotSame(first, second);
        Assert.Equal(ads + 1, cj.PlayAdsCount);

        game.NewLifeUI.BtnClick(0);
        TestGame.Run();
        PeopleInfo third = Game.GameDataManager.GetSelfInfo();
        Assert.NotSame(second, third);

        // 第三次要等 15 秒
        game.NewLifeUI.BtnClick(0);
        Assert.Same(third, Game.GameDataManager.GetSelfInfo());
        Assert.True(Shown(game.LogTextUI));
        Assert.Equal(LgManager.GetLgById(454), LogText(game));
        Assert.Equal(GlobaleData.TimeToStr(game.NewLifeUI.GetLeaveTime()), TextAt(game.NewLifeUI, "cdtext"));
    }

    [Fact]
    public void StartingLifeShowsMainScreenAndBirthReport()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();

        Assert.False(Shown(game.NewLifeUI));
        Assert.False(Shown(TestGame.Find<MainUI>()));
        Assert.True(Shown(game.FuncUI));
        Assert.Contains(self.GetName(), TextAt(game.FuncUI, "nametext"));
        Assert.Contains(self.Age().ToString(), TextAt(game.FuncUI, "agetext"));
        Assert.Contains(GlobaleData.MoneySplit(self.Deposit.ToString()), TextAt(game.FuncUI, "selfDeposittext"));

        var report = Game.GameDataManager.GetReportStr();
        Assert.True(7 <= report.Count);
        Assert.Equal(1, report[0].style);
        Assert.Contains(self.GetName(), report[1].showtext);
    }

    [Fact]
    public void SavedLifeLoadsOnNextStart()
    {
        Game game = TestGame.NewLife();
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        string name = self.GetName();
        int day = Game.GameDataManager.Day;
        int reports = Game.GameDataManager.ReportSize();

        game.SetUI.SaveGameClick();
        Assert.Equal(LgManager.GetLgById(467), LogText(game));

        game = TestGame.Restart();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();

        Assert.True(Shown(game.FuncUI));
        Assert.False(Shown(game.NewLifeUI));
        Assert.Equal(name, Game.GameDataManager.GetSelfInfo().GetName());
        Assert.Equal(day, Game.GameDataManager.Day);
        Assert.Equal(reports, Game.GameDataManager.ReportSize());
        Assert.Contains(name, TextAt(game.FuncUI, "nametext"));
    }

    [Fact]
    public void NothingIsSavedBeforeLifeBegins()
    {
        Game game = TestGame.Start();
        TestGame.Find<MainUI>().Begin();
        TestGame.Run();

        game.SetUI.SaveGameClick();
        Assert.Equal(LgManager.GetLgById(468), LogText(game));
        UnityEngine.Application.Quit();
        Assert.False(File.Exists(UnityEngine.Application.persistentDataPath + "/sims_noencryption_001.xml"));
    }

    [Fact]
    public void NightModeChangesBackgroundColour()
    {
        Game game = TestGame.NewLife();
        Image bg = game.FuncUI.transform.Find("bgnode").GetComponent<Image>();
        Color day = bg.color;

        game.SetUI.Show();
        game.SetUI.NightModeClick();
        Assert.True(game.GetIsNightMode());
        Assert.NotEqual(day, bg.color);
        Assert.Equal(bg.color, game.PopBox.transform.Find("bgnode").GetComponent<Image>().color);

        game.SetUI.NightModeClick();
        Assert.Equal(day, bg.color);
    }

    [Fact]
    public void QuarterRunsNinetyDaysAndAutoSaves()
    {
        Game game = TestGame.NewLife();
        int day = Game.GameDataManager.Day;
        string path = UnityEngine.Application.persistentDataPath + "/sims_noencryption_001.xml";
        Assert.False(File.Exists(path));

        game.FuncUI.NextClick();
        TestGame.Run();
        while (game.PopBox.IsShowIng())
        {
            game.PopBox.BtnClickEvent(0);
            TestGame.Run();
        }

        Assert.False(Game.TurnBased.IsBegin);
        Assert.Equal(day + 90, Game.GameDataManager.Day);
        Assert.Equal(1, Game.GameDataManager.GetTimeInfo().jiduday);
        // 季度末加上下一季度的时间标题
        var report = Game.GameDataManager.GetReportStr();
        Assert.Equal(1, report[report.Count - 1].style);
        Assert.Contains(LgManager.GetJiDu(Game.GameDataManager.GetTimeInfo().jidu), report[report.Count - 1].showtext);
        Assert.True(File.Exists(path));
        Assert.Contains("day=\"" + (day + 90) + "\"", File.ReadAllText(path));
    }
}
