using System.Collections.Generic;
using System.Xml;
using BigInteger2;

public class FamilyManager
{
    public PeopleInfo SelfInfo { get; set; }

    public void Reset()
    {
    }

    public string Save()
    {
        return string.Empty;
    }

    public void Open(XmlElement elm)
    {
    }

    public void GeneralBaseInfo(int day)
    {
    }

    public PeopleInfo GetRootPeopleInfo()
    {
        return null;
    }

    public void ChangeSelfInfoKey(PeopleInfo info)
    {
    }

    public void DelOldPlayerData()
    {
    }

    public void JiDuBeginSettlement()
    {
    }

    public void JiDuEndSettlementt()
    {
    }

    public BigInteger GetSelfDeposit()
    {
        return null;
    }

    public BigInteger GetParentsDespit()
    {
        return null;
    }

    public long GetParentsMonthWages()
    {
        return 0;
    }

    public void AddSelfMoney(BigInteger money, BillType type)
    {
    }

    public void AddParentsMoney(BigInteger money, BillType type)
    {
    }

    public bool SelfDespotIsEnough(BigInteger money, bool tips)
    {
        return false;
    }

    public int GetTiLi()
    {
        return 0;
    }

    public bool IsCanClick(bool tips)
    {
        return false;
    }

    public int GetBrotherList(PeopleInfo info, ref List<CellDataInfo> datalist)
    {
        return 0;
    }

    public void GetGeneList(ref List<CellDataInfo> datalist)
    {
    }

    public GeneInfo GetGeneInfo(GeneType type)
    {
        return null;
    }

    public void AddGeneInfo(GeneInfo info)
    {
    }

    public void GetProduceList(ref List<CellDataInfo> datalist)
    {
    }

    public void AddProduceInfo(ProduceInfo info)
    {
    }

    public void GetWorkList(ref List<CellDataInfo> datalist)
    {
    }

    public void RefreshPlayerWorkList(int seed)
    {
    }

    public void GetYunDongList(ref List<CellDataInfo> datalist)
    {
    }

    public YunDongInfo GetYungDongInfo(YunDongType type)
    {
        return null;
    }

    public void AddYunDongInfo(YunDongInfo info)
    {
    }

    public void GetPlayerHavePetsList(ref List<CellDataInfo> datalist)
    {
    }

    public void GetShiChangPetsList(ref List<CellDataInfo> datalist)
    {
    }

    public void RefreshShiChangPetsgList()
    {
    }

    public void BuyPets(PetsInfo info)
    {
    }

    public void SellPets(PetsInfo info)
    {
    }

    public void GetLingYangList(ref List<CellDataInfo> datalist)
    {
    }

    public void RefreshLingYangList()
    {
    }

    public void RemoveLingYanChild(PeopleInfo info)
    {
    }

    public void BiaoBai(PeopleInfo self, PeopleInfo target)
    {
    }

    public bool GetIsHaveSign()
    {
        return false;
    }

    public void SetIsHaveSign(bool b)
    {
    }

    public int GetSignAddVipScore()
    {
        return 0;
    }

    public void AddVipExp(int exp, ref bool isuplvl)
    {
    }

    public long GetVipExp()
    {
        return 0;
    }

    public long GetCurLvlMaxVIPExp()
    {
        return 0;
    }

    public int GetVipLvl()
    {
        return 0;
    }

    public int GetPlayadsAddVipExp()
    {
        return 0;
    }

    public int GetTodayVipAdsSize()
    {
        return 0;
    }

    public void AddTodayVipAdsSize()
    {
    }

    public VIPBUffInfo GetVIPBuffInfo()
    {
        return null;
    }

    public static int GetVipPlayAdsLimit()
    {
        return 0;
    }

    public static int GetParentsList(ref List<PeopleInfo> datalist, PeopleInfo info, bool b)
    {
        return 0;
    }

    public static WorkInfo FindWork(PeopleInfo info, bool b)
    {
        return null;
    }

    public static PeopleInfo GeneralLover(PeopleInfo info)
    {
        return null;
    }

    public static float GetBirthChildRate(PeopleInfo self, PeopleInfo target, bool b)
    {
        return 0;
    }

    public static int GetLearnLvlByXueLi(XueLiType xueli, int lvl, float rate)
    {
        return 0;
    }

    public static bool IsHaveBirthWish(PeopleInfo self, PeopleInfo target, int day)
    {
        return false;
    }

    public static void JieHun(PeopleInfo self, PeopleInfo target, int day)
    {
    }

    public static void LiHun(PeopleInfo self, PeopleInfo target, ref string des)
    {
    }

    public static void FenShou(PeopleInfo self, PeopleInfo target)
    {
    }

    public static bool Qinmi(PeopleInfo self, PeopleInfo target, int day, bool b)
    {
        return false;
    }

    public static void LingYangChild(PeopleInfo self, PeopleInfo child)
    {
    }

    public static void SetInitDespot(PeopleInfo info)
    {
    }

    public static string RandomHaoGanDu(PeopleInfo target, PeopleInfo self, int dir, float maxpercent)
    {
        return string.Empty;
    }

    public static string RandomPeoAttr(PeopleInfo info, int dir, int num, List<PeoAttr> attrs = null, int b = 0)
    {
        return string.Empty;
    }

    public static string RandomPetsAttr(PetsInfo info, int num, int maxvalue)
    {
        return string.Empty;
    }
}
