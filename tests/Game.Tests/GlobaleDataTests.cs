/*
 * Checks two shared helpers: the 360-day calendar behind birth quarters, months and ages, and the
 * round trip of the achievement file. Decode and Encode rebuild the file format inside the test:
 * DES with the game's file key, with the characters stored as even positions followed by odd
 * positions. This lets the test edit one saved value in plain text and check that the edited file
 * is refused.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class GlobaleDataTests
{
    // 日历: 生日的季度、月份和年龄都按 360 天一年、90 天一季度算，第1天是1月1日
    [Fact]
    public void BirthQuarterAndAgeAcrossQuarterAndYearEnd()
    {
        // Days 90, 91, 360 and 361 sit on either side of a quarter end and a year end.
        PeopleInfo q1end = new PeopleInfo();
        q1end.DateOfBirth = 90;
        PeopleInfo q2begin = new PeopleInfo();
        q2begin.DateOfBirth = 91;
        PeopleInfo yearend = new PeopleInfo();
        yearend.DateOfBirth = 360;
        PeopleInfo yearbegin = new PeopleInfo();
        yearbegin.DateOfBirth = 361;

        Assert.True(q1end.IsThisJiDuBirth(1));
        // The months are consistent with 30 days each: day 90 is month 3, day 91 is month 4 in
        // quarter 2, and day 361 wraps to month 1 of quarter 1.
        Assert.Equal(3, q1end.BirthMonth());
        Assert.True(q2begin.IsThisJiDuBirth(2));
        Assert.Equal(4, q2begin.BirthMonth());
        Assert.True(yearend.IsThisJiDuBirth(4));
        Assert.Equal(12, yearend.BirthMonth());
        Assert.True(yearbegin.IsThisJiDuBirth(1));
        Assert.Equal(1, yearbegin.BirthMonth());

        // Age2 takes the current day: a person born on day 360 is 0 on day 719 and 1 on day 720,
        // after exactly 360 days.
        Assert.Equal(0, yearend.Age2(360 + 359));
        Assert.Equal(1, yearend.Age2(360 + 360));
    }

    // 成就存档: DES 加密、交错字符、MD5 尾巴；改过的存档不读
    [Fact]
    public void AchievementFileReadsBackAndRefusesEdits()
    {
        TestGame.Start();
        ChengJiuManager cj = Game.GameDataManager.ChengJiuM;
        cj.WorkCount += 3;
        cj.MarryCount += 2;
        // Save writes the file, and a new manager reads it back with the same counts.
        cj.Save();

        ChengJiuManager back = new ChengJiuManager();
        back.Open();
        Assert.Equal(cj.WorkCount, back.WorkCount);
        Assert.Equal(cj.MarryCount, back.MarryCount);

        string path = Application.persistentDataPath + "/sims_chengjiu.xml";
        string plain = Decode(File.ReadAllText(path));
        // Decoding has to give readable text that contains a fixed marker.
        Assert.Contains("官方QQ群", plain);
        // WorkCount is changed in the plain text and encoded again, so Open has to refuse the file
        // and leave WorkCount at its default value.
        plain = plain.Replace("WorkCount=\"" + cj.WorkCount + "\"", "WorkCount=\"99999\"");
        File.WriteAllText(path, Encode(plain));

        ChengJiuManager edited = new ChengJiuManager();
        edited.Open();
        Assert.Equal(edited.GetDefaultValue(), edited.WorkCount);
    }

    // 存档文件: Base64 (长度为偶数) 的偶数位在前、奇数位在后
    static string Decode(string file)
    {
        // Pairs are taken from the two halves: e.g. ACEBDF with half 3 gives AB, CD, EF. An odd
        // length would drop the last character, hence the even-length rule.
        int half = file.Length / 2;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < half; i++)
        {
            sb.Append(file[i]).Append(file[i + half]);
        }
        return StrHadle.DecryptDES(sb.ToString(), GlobaleData.GetFileKey());
    }

    static string Encode(string plain)
    {
        string s = StrHadle.EncryptDES(plain, GlobaleData.GetFileKey());
        StringBuilder even = new StringBuilder();
        StringBuilder odd = new StringBuilder();
        // Even indexes go to one builder and odd indexes to the other, the reverse of Decode:
        // ABCDEF becomes ACE followed by BDF.
        for (int i = 0; i < s.Length; i++)
        {
            (i % 2 == 0 ? even : odd).Append(s[i]);
        }
        return even.ToString() + odd.ToString();
    }
}
