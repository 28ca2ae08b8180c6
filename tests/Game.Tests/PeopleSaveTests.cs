using System.Collections.Generic;
using System.Xml;
using Xunit;

// 人物存档: PeoPleManager.Save 写出的人物由 PeoPleManager.Open 原样读回
public class PeopleSaveTests
{
    [Fact]
    public void SavedPeopleComeBackWithNamesBirthAttributesDepositAndRelations()
    {
        TestGame.Start();
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        PeopleInfo father = pm.GeneralPeopleInfo();
        PeopleInfo self = pm.GeneralPeopleInfo();
        PeopleInfo wife = pm.GeneralPeopleInfo();
        PeopleInfo child = pm.GeneralPeopleInfo();
        self.SurnameId = 12;
        self.NameId = 34;
        self.Sex = true;
        self.DateOfBirth = 7215;
        self.SetPeoAttr(PeoAttr.PeoAttr_zs, 56);
        self.SetPeoAttr(PeoAttr.PeoAttr_xq, 7);
        self.SetInitDeposit(new BigInteger2.BigInteger(123456789012345L));
        self.FatherID = father.PeoPleID;
        self.SpouseID = wife.PeoPleID;
        self.AddSpouse(wife);
        self.AddChildren(child);
        self.AddCof(wife, 30);
        SchoolInfo school = new SchoolInfo();
        school.SchoolType = SchoolType.School_xiaoxue;
        school.Level = 2;
        self.GotoSchool(school, 7300);
        string xml = pm.Save();

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        PeoPleManager loaded = new PeoPleManager();
        loaded.Open(doc.DocumentElement);
        PeopleInfo back = loaded.GetPeopleInfo(self.PeoPleID);

        Assert.Equal(12, back.SurnameId);
        Assert.Equal(34, back.NameId);
        Assert.True(back.Sex);
        Assert.Equal(7215, back.DateOfBirth);
        Assert.Equal(self.DateOfYuJiDead, back.DateOfYuJiDead);
        Assert.Equal(self.GetPeoAttr(PeoAttr.PeoAttr_zs), back.GetPeoAttr(PeoAttr.PeoAttr_zs));
        Assert.Equal(self.GetPeoAttr(PeoAttr.PeoAttr_xq), back.GetPeoAttr(PeoAttr.PeoAttr_xq));
        Assert.Equal("123456789012345", back.Deposit.ToString());
        Assert.Equal(father.PeoPleID, back.FatherID);
        Assert.Equal(wife.PeoPleID, back.SpouseID);
        Assert.Equal(1, back.GetSpouseNum());
        Assert.Equal(1, back.GetChildrenNum());
        Assert.Equal(self.GetCof(wife), back.GetCof(wife));
        List<RecordInfo> before = new List<RecordInfo>();
        List<RecordInfo> records = new List<RecordInfo>();
        Assert.Equal(self.GetRecordInfo(ref before), back.GetRecordInfo(ref records));
        RecordInfo last = records[records.Count - 1];
        Assert.Equal(7300, last.data_0);
        Assert.Equal((int)SchoolType.School_xiaoxue, last.data_1);
        Assert.Equal(2, last.data_2);
        Assert.Equal(xml, loaded.Save());
    }
}
