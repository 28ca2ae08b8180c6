/*
 * Holds the player's family state for one life: the player and family-root ids, this quarter's
 * tili, the gene, produce and sport lists, the job offers, and id lists for market pets, owned
 * pets and adoptable children. The VIP, sign-in and daily ad counters survive Reset.
 * GeneralBaseInfo builds a new family. Reset and DelOldPlayerData clear the per-life parts and
 * delete the generated pets and people from PetsManager and PeoPleManager. Job, market and
 * adoption lists are refilled on demand when empty. Save writes XML; Open reads it back and merges
 * entries by type into the default lists. Static helpers handle marriage, divorce, pregnancy odds,
 * job search and random stat changes.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using BigInteger2;

//家族: 玩家 父母兄弟 家族基因 产业 运动 宠物 领养 VIP 签到
public class FamilyManager
{
    /// <summary>
    /// The player's PeoPleID. Open turns it back into SelfInfo, and ChangeSelfInfoKey moves it to
    /// an heir.
    /// </summary>
    private int selfkey = 0;//玩家id
    /// <summary>
    /// Set to the father's id when a new life starts. It is kept when an heir takes over, so the
    /// family tree keeps its root.
    /// </summary>
    private int rootkey = 0;//家族树根id
    /// <summary>
    /// Refilled to GetMaxTiLi at each quarter start and whenever the player changes. AddTiLi
    /// changes it with no bounds.
    /// </summary>
    private int tili = 0;//本季度体力

    /// <summary>
    /// After InitListInfo it has one entry for each GeneType from 0 to 16, seventeen in all. Open
    /// replaces these by type.
    /// </summary>
    private List<GeneInfo> genelist = new List<GeneInfo>();//家族基因
    /// <summary>
    /// One entry for each ProduceType 0..9. Produce settles first at the end of each quarter.
    /// </summary>
    private List<ProduceInfo> producelist = new List<ProduceInfo>();//家族产业
    private List<YunDongInfo> yundonglist = new List<YunDongInfo>();//玩家运动
    private List<WorkInfo> worklist = new List<WorkInfo>();//招聘工作列表
    /// <summary>
    /// These ids point into PetsManager. RemovePets deletes those pets there before the list is
    /// cleared.
    /// </summary>
    private List<int> shichangpetslist = new List<int>();//宠物市场 宠物id
    private List<int> mypetslist = new List<int>();//玩家的宠物id
    private List<int> lingyanglist = new List<int>();//可以领养的孩子id

    //VIP 签到 (不随人生重置)
    private int viplvl = 0;
    /// <summary>
    /// Experience inside the current level. The threshold is subtracted on each level-up, so this
    /// value never holds the running total.
    /// </summary>
    private long vipexp = 0;
    /// <summary>
    /// A day stored as year*10000 + month*100 + day. 0 means not signed in.
    /// </summary>
    private int signday = 0;//签到的日期
    private int adsday = 0;//看广告的日期
    /// <summary>
    /// Counts only while adsday equals today. The getter reports 0 for an older day instead of
    /// resetting it.
    /// </summary>
    private int adssize = 0;//当天看VIP广告的次数

    /// <summary>
    /// Only fills the default lists. No people exist yet, so SelfInfo stays null until
    /// GeneralBaseInfo or Open.
    /// </summary>
    public FamilyManager()
    {
        InitListInfo();
    }

    /// <summary>
    /// Null between Reset and the next GeneralBaseInfo or Open. IsCanClick checks for that.
    /// </summary>
    public PeopleInfo SelfInfo
    {
        get;
        private set;
    }

    //返回标题 清除这一世的数据
    public void Reset()
    {
        // Managed pets and people are deleted before the lists are rebuilt, so none are left
        // without an owner. The VIP and sign-in fields are left alone.
        RemovePets(shichangpetslist);
        RemovePets(mypetslist);
        RemovePeople(lingyanglist);
        InitListInfo();
    }

    /// <summary>
    /// Does not touch the pet or adoption id lists. Callers that need those cleared go through
    /// Reset or DelOldPlayerData.
    /// </summary>
    private void InitListInfo()
    {
        SelfInfo = null;
        selfkey = 0;
        rootkey = 0;
        tili = 0;
        worklist.Clear();

        genelist.Clear();
        // The bound is inclusive, so this yields 17 gene entries, ordered by GeneType value.
        for (int i = (int)GeneType.GeneType_qs; i <= (int)GeneType.GeneType_birth_8; i++)
        {
            GeneInfo info = new GeneInfo();
            info.Genetype = (GeneType)i;
            genelist.Add(info);
        }

        producelist.Clear();
        for (int i = (int)ProduceType.ProduceType_0; i <= (int)ProduceType.ProduceType_9; i++)
        {
            ProduceInfo info = new ProduceInfo();
            info.Producetype = (ProduceType)i;
            producelist.Add(info);
        }

        InitYunDongList();
    }

    private void InitYunDongList()
    {
        yundonglist.Clear();
        // Eight sport entries, YunDongType 0..7, each a fresh object with default progress.
        for (int i = (int)YunDongType.YunDongType_paobu; i <= (int)YunDongType.YunDongType_majiang; i++)
        {
            YunDongInfo info = new YunDongInfo();
            info.YundongType = (YunDongType)i;
            yundonglist.Add(info);
        }
    }

    /// <summary>
    /// Each id is removed from PetsManager first, then the list is emptied, so no id is kept whose
    /// pet is gone.
    /// </summary>
    private void RemovePets(List<int> idlist)
    {
        PetsManager pm = Game.GameDataManager.PetsM;
        for (int i = 0; i < idlist.Count; i++)
        {
            pm.RemovePets(idlist[i]);
        }
        idlist.Clear();
    }

    private void RemovePeople(List<int> idlist)
    {
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        for (int i = 0; i < idlist.Count; i++)
        {
            pm.RemovePeoPle(idlist[i]);
        }
        idlist.Clear();
    }

    #region 新的人生
    //产生玩家一家: 父亲 母亲 哥哥姐姐 玩家在birthday出生
    public void GeneralBaseInfo(int birthday)
    {
        // Reset runs first, so the previous life's market pets, owned pets and adoption candidates
        // are removed before new people are made.
        Reset();
        PeoPleManager pm = Game.GameDataManager.PeopleM;

        // The normal draw is truncated to an int and then clamped. Father's age is kept in [20,
        // 45] and mother's in [20, 42].
        int fatherage = Mathf.Max(20, Mathf.Min(45, (int)GlobaleData.NormalRand(28, 4)));
        int motherage = Mathf.Max(20, Mathf.Min(42, (int)GlobaleData.NormalRand(26, 3.5f)));

        PeopleInfo father = pm.GeneralPeopleInfo(true);
        // Places the father's birth (fatherage+1)*360 days before the player's, then shifts it by
        // RandomBirthday. For fatherage 28 that moves it 10440 days back before the shift.
        RandomPeoInfo(father, false, GlobaleData.GetDaysByOffset(birthday, -(fatherage + 1) * 360 + PeopleInfoEnum.RandomBirthday()));
        PeopleInfo mother = pm.GeneralPeopleInfo(true);
        RandomPeoInfo(mother, true, GlobaleData.GetDaysByOffset(birthday, -(motherage + 1) * 360 + PeopleInfoEnum.RandomBirthday()));
        father.IsPlayerFamily = true;
        mother.IsPlayerFamily = true;

        // ismust true makes FindWork fall back to a cleaner job when none of its ten random tries
        // fits.
        FindWork(father, true);
        FindWork(mother, true);
        // Savings depend on wages, so this must follow FindWork.
        SetInitDespot(father);
        SetInitDespot(mother);

        //哥哥姐姐
        int firstbirth = birthday;
        int brothernum = 0;
        // rd is 0..99. 85..99 gives two older siblings (15%), 50..84 gives one (35%), and the rest
        // give none.
        int rd = Random.Range(0, 100);
        if (85 <= rd)
        {
            brothernum = 2;
        }
        else if (50 <= rd)
        {
            brothernum = 1;
        }
        for (int i = 0; i < brothernum; i++)
        {
            // Each older sibling is born 1..3 years plus 0..359 days before the previous eldest.
            int brotherbirth = firstbirth - Random.Range(1, 4) * 360 - Random.Range(0, 360);
            // Stops when the mother would be under 20 at that birth. That sibling and any later
            // ones are skipped.
            if (brotherbirth < mother.DateOfBirth + 20 * 360)
            {
                break;
            }
            PeopleInfo brother = mother.DirBirthChild(father, brotherbirth);
            // Their age in 360-day years at the player's birth decides which schools they have
            // finished.
            SetXueLiByAge(brother, (birthday - brotherbirth) / 360);
            // firstbirth tracks the eldest child. The next sibling is placed earlier still, and
            // the marriage date is based on it.
            firstbirth = brotherbirth;
        }

        // Marriage falls 180..1079 days before the eldest child. It is then pushed no earlier than
        // the day the younger parent turns adult.
        int marryday = firstbirth - Random.Range(180, 3 * 360);
        marryday = Mathf.Max(marryday, Mathf.Max(father.DateOfBirth, mother.DateOfBirth) + GlobaleData.GetAdultAge() * 360);
        JieHun(father, mother, marryday);

        //玩家
        PeopleInfo self = mother.DirBirthChild(father, birthday);
        SelfInfo = self;
        selfkey = self.PeoPleID;
        rootkey = father.PeoPleID;
        // Depends on viplvl, which Reset leaves unchanged.
        tili = GetMaxTiLi();
    }

    //随机一个成年人: 姓名 学历 知识 属性
    private static void RandomPeoInfo(PeopleInfo info, bool sex, int birthday)
    {
        // sex true is female here: the mother is created with true.
        info.Sex = sex;
        info.SurnameId = PeopleName.RandomSurName();
        info.NameId = PeopleName.RandomName(sex);
        info.DateOfBirth = birthday;
        info.PlaceType = PeopleInfoEnum.RandomPlace();
        info.IsFinishLearn = true;

        XueLiType xueli = XueLiType.XueLi_daxue;
        // random is 0..99. Below 5 gives no schooling, 5..9 kindergarten, 10..24 primary, 25..54
        // junior middle, 55..79 high school, and 80..99 university (20%).
        int random = Random.Range(0, 100);
        if (random < 5)
        {
            xueli = XueLiType.XueLi_null;
        }
        else if (random < 10)
        {
            xueli = XueLiType.XueLi_youeryuan;
        }
        else if (random < 25)
        {
            xueli = XueLiType.XueLi_xiaoxue;
        }
        else if (random < 55)
        {
            xueli = XueLiType.XueLi_chuzhong;
        }
        else if (random < 80)
        {
            xueli = XueLiType.XueLi_gaozhong;
        }
        info.XueLi = xueli;
        // The school level is drawn from 0..3 and learning efficiency from 0.3..0.8, then both go
        // into GetLearnLvlByXueLi.
        info.SetLearnLevel(GetLearnLvlByXueLi(xueli, Random.Range(0, 4), Random.Range(0.3f, 0.8f)));

        for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
        {
            // Each of the seven attributes gets 60..159. The int Range excludes its upper bound.
            info.SetPeoAttr((PeoAttr)i, Random.Range(60, 160));
        }
        info.RandAddGene();
    }

    //按年龄设置已读完的学历
    private static void SetXueLiByAge(PeopleInfo info, int age)
    {
        // year starts at the kindergarten age and adds each school's length in turn. Every stage
        // whose end age is at most age counts as finished. XueLiType is the school index plus one,
        // because XueLi_null takes value 0.
        int year = GlobaleData.GotoSchoolAgeLimit();
        XueLiType xueli = XueLiType.XueLi_null;
        for (int i = (int)SchoolType.School_youeryuan; i <= (int)SchoolType.School_daxue; i++)
        {
            year += PeopleInfoEnum.GetSchoolYearNum((SchoolType)i);
            if (year <= age)
            {
                xueli = (XueLiType)(i + 1);
            }
        }
        info.XueLi = xueli;
        // Siblings and adoptees use school level 1 and efficiency 0.5..0.9.
        info.SetLearnLevel(GetLearnLvlByXueLi(xueli, 1, Random.Range(0.5f, 0.9f)));
    }

    public PeopleInfo GetRootPeopleInfo()
    {
        // Falls back to the player when the root id no longer resolves to a person.
        PeopleInfo root = Game.GameDataManager.GetPeoPleInfo(rootkey);
        if (root == null)
        {
            return SelfInfo;
        }
        return root;
    }

    //删除旧玩家自己的数据 (运动 招聘 领养 宠物市场), 家族的基因 产业 宠物留下
    public void DelOldPlayerData()
    {
        // The sports list, job offers, adoption candidates and market pets are cleared. Genes,
        // produce and owned pets stay with the family, and selfkey waits for ChangeSelfInfoKey.
        InitYunDongList();
        worklist.Clear();
        RemovePeople(lingyanglist);
        RemovePets(shichangpetslist);
    }

    //继承: 子女成为玩家
    public void ChangeSelfInfoKey(PeopleInfo info)
    {
        // rootkey is left unchanged, and tili is refilled for the new player.
        SelfInfo = info;
        selfkey = info.PeoPleID;
        tili = GetMaxTiLi();
    }
    #endregion

    #region 季度结算
    //季度开始 体力恢复
    public void JiDuBeginSettlement()
    {
        tili = GetMaxTiLi();
    }

    //季度结束 产业收益 基因研究
    public void JiDuEndSettlementt()
    {
        // Each produce entry settles before any gene entry.
        for (int i = 0; i < producelist.Count; i++)
        {
            producelist[i].JiDuEndSettlementt();
        }
        for (int i = 0; i < genelist.Count; i++)
        {
            genelist[i].JiDuEndSettlementt();
        }
    }
    #endregion

    #region 金钱
    public BigInteger GetSelfDeposit()
    {
        return SelfInfo.Deposit;
    }

    //父母的存款
    public BigInteger GetParentsDespit()
    {
        // Starts from 0, so with no living parents the sum is 0.
        BigInteger total = 0;
        List<PeopleInfo> parentslist = new List<PeopleInfo>();
        GetParentsList(ref parentslist, SelfInfo, true);
        for (int i = 0; i < parentslist.Count; i++)
        {
            total += parentslist[i].Deposit;
        }
        return total;
    }

    //父母的月工资
    public long GetParentsMonthWages()
    {
        long total = 0;
        List<PeopleInfo> parentslist = new List<PeopleInfo>();
        GetParentsList(ref parentslist, SelfInfo, true);
        for (int i = 0; i < parentslist.Count; i++)
        {
            total += parentslist[i].GetWages();
        }
        return total;
    }

    public void AddSelfMoney(BigInteger money, BillType type)
    {
        SelfInfo.AddMoney(money, type);
    }

    //父母平分
    public void AddParentsMoney(BigInteger money, BillType type)
    {
        List<PeopleInfo> parentslist = new List<PeopleInfo>();
        // The count comes from a fresh list, so it equals the number of living parents. BigInteger
        // division truncates, so 101 to two parents gives each 50. With no living parents nothing
        // is paid and no division happens.
        int count = GetParentsList(ref parentslist, SelfInfo, true);
        for (int i = 0; i < count; i++)
        {
            parentslist[i].AddMoney(money / count, type);
        }
    }

    public bool SelfDespotIsEnough(BigInteger money, bool tips)
    {
        // A deposit exactly equal to the cost counts as enough.
        if (money <= SelfInfo.Deposit)
        {
            return true;
        }
        if (tips)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(301), LogType.LogType_error);
        }
        return false;
    }
    #endregion

    #region 体力
    public int GetTiLi()
    {
        return tili;
    }

    public void AddTiLi(int value)
    {
        tili += value;
    }

    private int GetMaxTiLi()
    {
        // 100 plus 5 per VIP level: level 0 gives 100 and level 10 gives 150.
        return 100 + GetVIPBuffInfo().addtilivalue;
    }

    //现在能不能操作: 时间流逝中 或者 已经死了 不能
    public bool IsCanClick(bool tips)
    {
        // Running time is checked first, so its message wins over the dead-player message when
        // both apply.
        if (Game.TurnBased.IsBegin)
        {
            if (tips)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(454), LogType.LogType_error);
            }
            return false;
        }
        if (SelfInfo == null || SelfInfo.IsDead())
        {
            if (tips)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(284), LogType.LogType_error);
            }
            return false;
        }
        return true;
    }
    #endregion

    #region 列表
    //兄弟姐妹
    public int GetBrotherList(PeopleInfo info, ref List<CellDataInfo> datalist)
    {
        // Children of both parents are gathered, which includes half-siblings. The same child may
        // appear twice when both parents list it.
        List<CellDataInfo> childlist = new List<CellDataInfo>();
        PeopleInfo father = info.Father();
        if (father != null)
        {
            father.GetChildrenList(ref childlist, true);
        }
        PeopleInfo mother = info.Mother();
        if (mother != null)
        {
            mother.GetChildrenList(ref childlist, true);
        }

        List<int> idlist = new List<int>();
        // The person's own id is seeded first, so they are never listed as their own sibling. A
        // child found under both parents is added once.
        idlist.Add(info.PeoPleID);
        for (int i = 0; i < childlist.Count; i++)
        {
            PeopleInfo peo = (PeopleInfo)childlist[i];
            if (!idlist.Contains(peo.PeoPleID))
            {
                idlist.Add(peo.PeoPleID);
                datalist.Add(peo);
            }
        }
        // The number of siblings appended by this call, excluding the seeded self id. Items
        // already in datalist stay.
        return idlist.Count - 1;
    }

    public void GetGeneList(ref List<CellDataInfo> datalist)
    {
        for (int i = 0; i < genelist.Count; i++)
        {
            datalist.Add(genelist[i]);
        }
    }

    //已经解锁的基因, 没有解锁返回null
    public GeneInfo GetGeneInfo(GeneType type)
    {
        for (int i = 0; i < genelist.Count; i++)
        {
            // A gene that exists but is still locked also returns null.
            if (genelist[i].Genetype == type && genelist[i].IsUnLock)
            {
                return genelist[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Replaces the entry of the same type in place, keeping its list position. An unknown type is
    /// appended.
    /// </summary>
    public void AddGeneInfo(GeneInfo info)
    {
        for (int i = 0; i < genelist.Count; i++)
        {
            if (genelist[i].Genetype == info.Genetype)
            {
                genelist[i] = info;
                return;
            }
        }
        genelist.Add(info);
    }

    public void GetProduceList(ref List<CellDataInfo> datalist)
    {
        for (int i = 0; i < producelist.Count; i++)
        {
            datalist.Add(producelist[i]);
        }
    }

    public void AddProduceInfo(ProduceInfo info)
    {
        for (int i = 0; i < producelist.Count; i++)
        {
            if (producelist[i].Producetype == info.Producetype)
            {
                producelist[i] = info;
                return;
            }
        }
        producelist.Add(info);
    }

    public void GetWorkList(ref List<CellDataInfo> datalist)
    {
        if (worklist.Count == 0)
        {
            // Offers are built on first view from the player's current job level.
            RefreshPlayerWorkList(SelfInfo.GetWorkInfo().GetLevel());
        }
        for (int i = 0; i < worklist.Count; i++)
        {
            datalist.Add(worklist[i]);
        }
    }

    //刷新招聘列表, 等级在lvl附近
    public void RefreshPlayerWorkList(int lvl)
    {
        // Always makes ten offers. Each draw is retried up to ten times to avoid a type already
        // offered, so duplicates are still possible.
        worklist.Clear();
        List<WorkType> typelist = new List<WorkType>();
        for (int i = 0; i < 10; i++)
        {
            WorkType type = PeopleInfoEnum.RandomWorkType(SelfInfo.Sex);
            for (int k = 0; k < 10 && typelist.Contains(type); k++)
            {
                type = PeopleInfoEnum.RandomWorkType(SelfInfo.Sex);
            }
            typelist.Add(type);

            WorkInfo info = new WorkInfo();
            info.Worktype = type;
            info.Seed = Random.Range(1, 100000);
            // Sports jobs get no level. Other jobs get a level in [max(0,lvl-1), lvl+1]: lvl 0
            // gives 0 or 1, and lvl 3 gives 2..4.
            if (type < WorkType.workType_paobu)
            {
                info.SetUseLvl(Random.Range(Mathf.Max(0, lvl - 1), lvl + 2));
            }
            worklist.Add(info);
        }
    }

    public void GetYunDongList(ref List<CellDataInfo> datalist)
    {
        for (int i = 0; i < yundonglist.Count; i++)
        {
            datalist.Add(yundonglist[i]);
        }
    }

    public YunDongInfo GetYungDongInfo(YunDongType type)
    {
        for (int i = 0; i < yundonglist.Count; i++)
        {
            if (yundonglist[i].YundongType == type)
            {
                return yundonglist[i];
            }
        }
        return null;
    }

    public void AddYunDongInfo(YunDongInfo info)
    {
        // An existing entry is filled from the new one, so references held elsewhere stay valid.
        // Passing the stored object itself changes nothing.
        YunDongInfo old = GetYungDongInfo(info.YundongType);
        if (old == null)
        {
            yundonglist.Add(info);
        }
        else if (old != info)
        {
            old.CopyInfo(info);
        }
    }

    public void GetPlayerHavePetsList(ref List<CellDataInfo> datalist)
    {
        PetsManager pm = Game.GameDataManager.PetsM;
        for (int i = 0; i < mypetslist.Count; i++)
        {
            PetsInfo info = pm.GetPetsInfo(mypetslist[i]);
            if (info != null)
            {
                datalist.Add(info);
            }
        }
    }

    public void GetShiChangPetsList(ref List<CellDataInfo> datalist)
    {
        if (shichangpetslist.Count == 0)
        {
            RefreshShiChangPetsgList();
        }
        PetsManager pm = Game.GameDataManager.PetsM;
        for (int i = 0; i < shichangpetslist.Count; i++)
        {
            PetsInfo info = pm.GetPetsInfo(shichangpetslist[i]);
            if (info != null)
            {
                datalist.Add(info);
            }
        }
    }

    //刷新宠物市场
    public void RefreshShiChangPetsgList()
    {
        // The previous market pets are deleted from PetsManager before new ones are made.
        RemovePets(shichangpetslist);
        PetsManager pm = Game.GameDataManager.PetsM;
        int day = Game.GameDataManager.Day;
        // Six pets with any of the twenty types and random sex. Each is 30..719 days old and has
        // four attributes of 10..69.
        for (int i = 0; i < 6; i++)
        {
            PetsInfo info = pm.GeneralPetsInfo(false);
            info.Petstype = (PetsType)Random.Range((int)PetsType.PetsType_tianyuanquan, (int)PetsType.PetsType_zhu + 1);
            info.Sex = Random.Range(0, 2) == 1;
            info.DateOfBirth = day - Random.Range(30, 720);
            info.SetPetsAttr(PetsAttr.PetsAttr_zs, Random.Range(10, 70));
            info.SetPetsAttr(PetsAttr.PetsAttr_yz, Random.Range(10, 70));
            info.SetPetsAttr(PetsAttr.PetsAttr_jk, Random.Range(10, 70));
            info.SetPetsAttr(PetsAttr.PetsAttr_xq, Random.Range(10, 70));
            shichangpetslist.Add(info.PetsId);
        }
    }

    //买宠物 钱由界面扣
    public void BuyPets(PetsInfo info)
    {
        // Only moves the id and activates the pet. The price has to be taken by the caller.
        shichangpetslist.Remove(info.PetsId);
        mypetslist.Add(info.PetsId);
        info.IsActive = true;
    }

    //卖掉 炼化 死亡 都从玩家宠物里删掉
    public void SellPets(PetsInfo info)
    {
        // The pet is also deleted from PetsManager, so its id must not be used again.
        mypetslist.Remove(info.PetsId);
        Game.GameDataManager.PetsM.RemovePets(info);
    }

    public void GetLingYangList(ref List<CellDataInfo> datalist)
    {
        if (lingyanglist.Count == 0)
        {
            RefreshLingYangList();
        }
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        for (int i = 0; i < lingyanglist.Count; i++)
        {
            PeopleInfo info = pm.GetPeopleInfo(lingyanglist[i]);
            if (info != null)
            {
                datalist.Add(info);
            }
        }
    }

    //刷新可以领养的孩子
    public void RefreshLingYangList()
    {
        RemovePeople(lingyanglist);
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        int day = Game.GameDataManager.Day;
        // Four children aged 0..10 with attributes 20..119. Their schooling is set from age, as
        // for siblings.
        for (int i = 0; i < 4; i++)
        {
            PeopleInfo info = pm.GeneralPeopleInfo(false);
            int age = Random.Range(0, 11);
            info.Sex = Random.Range(0, 2) == 1;
            info.SurnameId = PeopleName.RandomSurName();
            info.NameId = PeopleName.RandomName(info.Sex);
            info.DateOfBirth = GlobaleData.GetDaysByOffset(day, -(age + 1) * 360 + PeopleInfoEnum.RandomBirthday());
            info.PlaceType = PeopleInfoEnum.RandomPlace();
            for (int k = 0; k < (int)PeoAttr.PeoAttr_count; k++)
            {
                info.SetPeoAttr((PeoAttr)k, Random.Range(20, 120));
            }
            SetXueLiByAge(info, age);
            info.RandAddGene();
            lingyanglist.Add(info.PeoPleID);
        }
    }

    public void RemoveLingYanChild(PeopleInfo info)
    {
        // Only unlists the child. The person stays in PeoPleManager, so a later Reset will not
        // delete an adopted child.
        lingyanglist.Remove(info.PeoPleID);
    }
    #endregion

    #region VIP 签到
    //今天 (网络时间的日期)
    private int GetToday()
    {
        System.DateTime today = Game.Instance.NetWorkTime.GetToday();
        // Encodes the local date as one int: month 3, day 7 of year Y gives Y*10000 + 307.
        return today.Year * 10000 + today.Month * 100 + today.Day;
    }

    public bool GetIsHaveSign()
    {
        return signday == GetToday();
    }

    public void SetIsHaveSign(bool b)
    {
        // false stores 0, which never equals an encoded date.
        signday = b ? GetToday() : 0;
    }

    public int GetSignAddVipScore()
    {
        return 10;
    }

    /// <summary>
    /// Levels up while below level 10 and the pooled exp reaches the threshold. At level 0 with 90
    /// exp, adding 20 gives 110, so level 1 with 10 left over. At the top level exp is capped at
    /// that level's threshold. isuplvl is true if any level was gained.
    /// </summary>
    public void AddVipExp(int exp, ref bool isuplvl)
    {
        isuplvl = false;
        vipexp += exp;
        while (viplvl < GetMaxVipLvl() && GetCurLvlMaxVIPExp() <= vipexp)
        {
            vipexp -= GetCurLvlMaxVIPExp();
            viplvl++;
            isuplvl = true;
        }
        if (GetMaxVipLvl() <= viplvl)
        {
            vipexp = System.Math.Min(vipexp, GetCurLvlMaxVIPExp());
        }
    }

    public long GetVipExp()
    {
        return vipexp;
    }

    //当前等级升级需要的经验
    public long GetCurLvlMaxVIPExp()
    {
        // (level+1)^2 * 100: level 0 needs 100, level 1 needs 400, and level 9 needs 10000.
        return (viplvl + 1) * (viplvl + 1) * 100;
    }

    public int GetVipLvl()
    {
        return viplvl;
    }

    private int GetMaxVipLvl()
    {
        return 10;
    }

    public int GetPlayadsAddVipExp()
    {
        return 20;
    }

    public int GetTodayVipAdsSize()
    {
        if (adsday != GetToday())
        {
            return 0;
        }
        return adssize;
    }

    public void AddTodayVipAdsSize()
    {
        // A new day resets the counter before this ad is counted, so the first ad of a day gives
        // 1.
        int today = GetToday();
        if (adsday != today)
        {
            adsday = today;
            adssize = 0;
        }
        adssize++;
    }

    //VIP加成 随等级增加
    public VIPBUffInfo GetVIPBuffInfo()
    {
        // Every buff is a multiple or integer fraction of viplvl. At level 5 the values are
        // huaiyun 10, yundong 10, tiaoguoads 2, manshuxing 15, addtili 25, petDujie 10, petlianhua
        // 15 and petpeiban 1.
        VIPBUffInfo info = new VIPBUffInfo();
        info.huaiyunvalue = viplvl * 2;
        info.yundongvalue = viplvl * 2;
        info.tiaoguoadsvalue = viplvl / 2;
        info.manshuxingvalue = viplvl * 3;
        info.addtilivalue = viplvl * 5;
        info.petDujievalue = viplvl * 2;
        info.petlianhuavalue = viplvl * 3;
        info.petpeibanvalue = viplvl / 3;
        return info;
    }

    public static int GetVipPlayAdsLimit()
    {
        return 5;
    }
    #endregion

    #region 关系
    //父母 isalive 只要活着的
    public static int GetParentsList(ref List<PeopleInfo> datalist, PeopleInfo info, bool isalive)
    {
        // Appends to datalist and returns its total count, not just the parents added. Callers
        // that use the count need an empty list.
        PeopleInfo father = info.Father();
        if (father != null && (!isalive || !father.IsDead()))
        {
            datalist.Add(father);
        }
        PeopleInfo mother = info.Mother();
        if (mother != null && (!isalive || !mother.IsDead()))
        {
            datalist.Add(mother);
        }
        return datalist.Count;
    }

    //找工作 ismust 一定要找到(新人生的父母)
    public static WorkInfo FindWork(PeopleInfo info, bool ismust)
    {
        // Ten random tries. For each, the level climbs while the person meets every requirement of
        // the next level, up to maxlvl-1. The best-paid fitting job is kept.
        WorkInfo best = null;
        int maxlvl = PeopleInfoEnum.GetWorkMaxLvl();
        for (int i = 0; i < 10; i++)
        {
            WorkInfo work = new WorkInfo();
            work.Worktype = PeopleInfoEnum.RandomWorkType(info.Sex);
            if (WorkType.workType_paobu <= work.Worktype)
            {
                // Sports job types and those after them are skipped entirely.
                continue;//运动员要玩家的运动等级
            }
            work.Seed = Random.Range(1, 100000);
            int lvl = -1;
            while (lvl + 1 < maxlvl && work.IsAllFuHe(info, lvl + 1))
            {
                lvl++;
            }
            // -1 means the person does not meet even level 0 of that job.
            if (lvl < 0)
            {
                continue;
            }
            work.SetUseLvl(lvl);
            if (best == null || best.GetWages() < work.GetWages())
            {
                best = work;
            }
        }

        // With no fit, null is returned unless ismust is set. In that case a cleaner job with no
        // level set is used.
        if (best == null)
        {
            if (!ismust)
            {
                return null;
            }
            best = new WorkInfo();
            best.Worktype = WorkType.WorkType_qingjiegong;
            best.Seed = Random.Range(1, 100000);
        }

        WorkInfo curwork = info.GetWorkInfo();
        // A person who already has a job keeps it when it pays at least as much, and null is
        // returned.
        if (curwork.Worktype != WorkType.WorkType_null && best.GetWages() <= curwork.GetWages())
        {
            return null;
        }
        // Copied into the person's own WorkInfo, so existing references stay valid. The start day
        // is today.
        curwork.CopyInfo(best);
        curwork.BeginWorkTime = Game.GameDataManager.Day;
        return curwork;
    }

    //产生一个异性情侣
    public static PeopleInfo GeneralLover(PeopleInfo info)
    {
        int adultday = GlobaleData.GetAdultAge() * 360;
        // Born within three years either side of the person's birth, then capped so the lover is
        // at least 18 today.
        int birthday = info.DateOfBirth + Random.Range(-3 * 360, 3 * 360);
        birthday = Mathf.Min(birthday, Game.GameDataManager.Day - adultday);

        PeopleInfo lover = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        RandomPeoInfo(lover, !info.Sex, birthday);
        FindWork(lover, false);
        SetInitDespot(lover);

        // The link is made both ways: lovers, opposite-sex lists, and a starting affection of
        // 50..69 from each side.
        info.AddLovers(lover);
        lover.AddLovers(info);
        info.AddOppositeSex(lover);
        lover.AddOppositeSex(info);
        info.AddCof(lover, Random.Range(50, 70));
        lover.AddCof(info, Random.Range(50, 70));
        return lover;
    }

    //怀孕概率 0-1, isplayer 加上VIP加成
    public static float GetBirthChildRate(PeopleInfo self, PeopleInfo target, bool isplayer)
    {
        // Returns 0 for the same sex, a dead partner, a woman already pregnant, or a woman aged
        // outside 16..50.
        if (self.Sex == target.Sex || self.IsDead() || target.IsDead())
        {
            return 0;
        }
        PeopleInfo girl = self.Sex ? self : target;
        if (girl.IsHuaiYun())
        {
            return 0;
        }
        int age = girl.Age();
        if (age < 16 || 50 < age)
        {
            return 0;
        }
        // The base rate falls linearly from 0.3 at 16 to 0.02 at 50. Age 33 gives 0.16.
        float rate = GlobaleData.LinearFunc(16, 50, 0.3f, 0.02f, age);
        float jk = Mathf.Max(0, girl.GetPeoAttr(PeoAttr.PeoAttr_jk));
        // Health scales the rate by 0.5..1 over 0..300. At health 150 age 33 gives 0.12, and VIP
        // level 5 then adds 0.10 for 0.22. The result is capped at 1.
        rate *= 0.5f + 0.5f * jk / GlobaleData.PeoAttrMax();
        if (isplayer)
        {
            rate += Game.GameDataManager.FamilyM.GetVIPBuffInfo().huaiyunvalue / 100f;
        }
        return Mathf.Min(1, rate);
    }

    //由学历得到学习等级 lvl学校等级 rate学习效率
    public static int GetLearnLvlByXueLi(XueLiType xueli, int lvl, float rate)
    {
        float total = 0;
        // Covers the schools below xueli, since XueLiType is the school index plus one.
        // XueLi_xiaoxue sums kindergarten and primary, and XueLi_null gives 0.
        for (int i = (int)SchoolType.School_youeryuan; i < (int)xueli; i++)
        {
            SchoolType type = (SchoolType)i;
            float ketangrate = 0;
            float quality = 0;
            SchoolInfo.GetSchoolLearnRate(type, lvl, ref ketangrate, ref quality);
            total += PeopleInfoEnum.GetSchoolLearnLvlMax(type) * ketangrate * quality;
        }
        return (int)(total * rate);
    }

    //夫妻想不想要孩子
    public static bool IsHaveBirthWish(PeopleInfo self, PeopleInfo target, int day)
    {
        PeopleInfo girl = self.Sex ? self : target;
        if (self.Sex == target.Sex || girl.IsHuaiYun())
        {
            return false;
        }
        // The woman's age on the given day must be 18..45.
        int age = girl.Age2(day);
        if (age < GlobaleData.GetAdultAge() || 45 < age)
        {
            return false;
        }
        int childnum = self.GetChildrenNum();
        // The chance is (4 - children)*15%: 60% with none, 15% with three, and never with four or
        // more. Children are counted from self.
        return Random.Range(0, 100) < (4 - childnum) * 15;
    }

    //结婚 day为0是今天
    public static void JieHun(PeopleInfo self, PeopleInfo target, int day)
    {
        // 0 means today. GeneralBaseInfo passes an earlier day for the parents' marriage.
        if (day == 0)
        {
            day = Game.GameDataManager.Day;
        }
        self.SpouseID = target.PeoPleID;
        target.SpouseID = self.PeoPleID;
        self.AddSpouse(target);
        target.AddSpouse(self);
        self.MarryTime = day;
        target.MarryTime = day;
        // Lover links are removed and the spouse links are set both ways.
        self.RemoveLover(target.PeoPleID);
        target.RemoveLover(self.PeoPleID);
        target.IsActive = true;
    }

    //离婚 提出离婚的一方把一半存款分给对方, des是分财产的说明
    public static void LiHun(PeopleInfo self, PeopleInfo target, ref string des)
    {
        self.SpouseID = 0;
        target.SpouseID = 0;

        // Half of the initiator's deposit, truncated: 1001 gives 500. des is only written when
        // something is handed over.
        BigInteger give = self.Deposit / 2;
        if (0 < give)
        {
            self.AddMoney(-give, BillType.BillType_dailylife);
            target.AddMoney(give, BillType.BillType_othershouru);
            string name = string.Format("{0} {1}", LgManager.GetSpouseChengHu2(self.Sex), target.GetName());
            des = string.Format(LgManager.GetLgById(198), name, GlobaleData.MoneySplit(give.ToString()));
        }
    }

    //分手
    public static void FenShou(PeopleInfo self, PeopleInfo target)
    {
        self.RemoveLover(target.PeoPleID);
        target.RemoveLover(self.PeoPleID);
    }

    //亲密 返回是否怀孕; isplayer 玩家自己决定要不要孩子, NPC直接怀上
    public static bool Qinmi(PeopleInfo self, PeopleInfo target, int day, bool isplayer)
    {
        float rate = GetBirthChildRate(self, target, isplayer);
        // For an NPC the pregnancy starts here. For the player only the roll is returned, and the
        // caller decides.
        bool huaiyun = Random.Range(0f, 1f) < rate;
        if (huaiyun && !isplayer)
        {
            PeopleInfo girl = self.Sex ? self : target;
            PeopleInfo boy = self.Sex ? target : self;
            girl.HuaiYunEvent(boy, day);
        }
        return huaiyun;
    }

    //表白成功 成为情侣
    public void BiaoBai(PeopleInfo self, PeopleInfo target)
    {
        self.AddLovers(target);
        target.AddLovers(self);
        target.IsActive = true;
    }

    //领养
    public static void LingYangChild(PeopleInfo self, PeopleInfo child)
    {
        PeopleInfo spouse = self.Spouse();
        // A spouse that fails IsCanUse is treated as absent, so the child then gets only one
        // parent id.
        if (!PeopleInfo.IsCanUse(spouse))
        {
            spouse = null;
        }
        child.IsActive = true;
        child.IsPlayerFamily = true;
        // The child takes the adopter's surname. The parent ids follow the adopter's sex, with the
        // spouse filling the other slot.
        child.SurnameId = self.SurnameId;
        child.FollowID = 0;
        if (self.Sex)
        {
            child.MotherID = self.PeoPleID;
            child.FatherID = spouse == null ? 0 : spouse.PeoPleID;
        }
        else
        {
            child.FatherID = self.PeoPleID;
            child.MotherID = spouse == null ? 0 : spouse.PeoPleID;
        }
        self.AddChildren(child);
        self.AddCof(child, Random.Range(10, 50));
        if (spouse != null)
        {
            spouse.AddChildren(child);
            spouse.AddCof(child, Random.Range(10, 50));
        }
    }

    //初始存款: 工作年数攒下的钱
    public static void SetInitDespot(PeopleInfo info)
    {
        // Base savings are 1000..9999, plus wages*12 per year worked past 18 times 0.05..0.3. At
        // age 30 with wages 5000 and factor 0.1 that adds 72000.
        long money = Random.Range(1000, 10000);
        int workyears = info.Age() - GlobaleData.GetWorkAge();
        if (0 < workyears)
        {
            money += (long)(info.GetWages() * 12 * workyears * Random.Range(0.05f, 0.3f));
        }
        info.SetInitDeposit(money);
    }

    //好感度变化 target对self, dir正负
    public static string RandomHaoGanDu(PeopleInfo target, PeopleInfo self, int dir, float maxpercent)
    {
        // The change is 1..floor(maxpercent/10), signed by dir. maxpercent 30 gives 1..3.
        int value = dir * Random.Range(1, (int)(maxpercent / 10) + 1);
        target.AddCof(self, value);
        return LgManager.AddHaoGanduStr(value);
    }

    //属性随机变化: 每个属性(或attrs里的每一项)有num%的几率变化1-2点, dir正负, type 1 是子女的
    public static string RandomPeoAttr(PeopleInfo info, int dir, int num, List<PeoAttr> attrs = null, int type = 0)
    {
        // A null or empty attrs means all seven attributes. Duplicate entries roll separately and
        // merge into one change record.
        List<PeoAttr> randlist = attrs;
        if (randlist == null || randlist.Count == 0)
        {
            randlist = new List<PeoAttr>();
            for (int i = 0; i < (int)PeoAttr.PeoAttr_count; i++)
            {
                randlist.Add((PeoAttr)i);
            }
        }

        List<PeoAttrInfo> changelist = new List<PeoAttrInfo>();
        for (int i = 0; i < randlist.Count; i++)
        {
            // num is a percent: 100 changes every attribute and 0 none.
            if (num <= Random.Range(0, 100))
            {
                continue;
            }
            PeoAttr attr = randlist[i];
            // The int Range gives 1 or 2.
            float value = Random.Range(1, 3);
            if (dir < 0)
            {
                // A decrease never takes more than the current value, so it doesn't drop below 0.
                // At 0 the change becomes 0 and is skipped.
                value = -Mathf.Min(value, Mathf.Max(0, info.GetPeoAttr(attr)));
            }
            if (value == 0)
            {
                continue;
            }
            PeoAttrInfo change = changelist.Find((PeoAttrInfo a) => a.peoAttr == attr);
            if (change == null)
            {
                changelist.Add(new PeoAttrInfo(attr, value));
            }
            else
            {
                change.num += value;
            }
            info.AddPeoAttr(attr, value);
        }

        if (changelist.Count == 0)
        {
            return string.Empty;
        }
        return PeopleInfoEnum.PeoAttrChange(changelist, type);
    }

    //宠物属性随机变化: 每个属性有rate%的几率增加1-num点
    public static string RandomPetsAttr(PetsInfo info, int num, int rate)
    {
        List<PetsAttrInfo> changelist = new List<PetsAttrInfo>();
        // Each of the four pet attributes has a rate% chance to gain 1..num.
        for (int i = (int)PetsAttr.PetsAttr_zs; i <= (int)PetsAttr.PetsAttr_xq; i++)
        {
            if (rate <= Random.Range(0, 100))
            {
                continue;
            }
            PetsAttrInfo change = new PetsAttrInfo();
            change.petsAttr = (PetsAttr)i;
            change.num = Random.Range(1, num + 1);
            info.AddPetsAttr(change);
            changelist.Add(change);
        }

        if (changelist.Count == 0)
        {
            return string.Empty;
        }
        return PeopleInfoEnum.PetsAttrChange(changelist);
    }
    #endregion

    #region 存档
    public string Save()
    {
        // Attribute names here must match those Open reads back.
        string str = string.Format("<family self=\"{0}\" root=\"{1}\" tili=\"{2}\" viplvl=\"{3}\" vipexp=\"{4}\" signday=\"{5}\" adsday=\"{6}\" adssize=\"{7}\">",
            selfkey, rootkey, tili, viplvl, vipexp, signday, adsday, adssize);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(str);
        sb.Append("\n<genelist>");
        for (int i = 0; i < genelist.Count; i++)
        {
            sb.Append("\n");
            sb.Append(genelist[i].Save());
        }
        sb.Append("\n</genelist>\n<producelist>");
        for (int i = 0; i < producelist.Count; i++)
        {
            sb.Append("\n");
            sb.Append(producelist[i].Save());
        }
        sb.Append("\n</producelist>\n<yundonglist>");
        for (int i = 0; i < yundonglist.Count; i++)
        {
            sb.Append("\n");
            sb.Append(yundonglist[i].Save());
        }
        sb.Append("\n</yundonglist>\n<worklist>");
        for (int i = 0; i < worklist.Count; i++)
        {
            sb.Append("\n");
            sb.Append(worklist[i].Save());
        }
        sb.Append("\n</worklist>\n");
        sb.Append(PeopleInfo.ListToString("shichangpets", shichangpetslist));
        sb.Append("\n");
        sb.Append(PeopleInfo.ListToString("mypets", mypetslist));
        sb.Append("\n");
        sb.Append(PeopleInfo.ListToString("lingyanglist", lingyanglist));
        sb.Append("\n</family>");
        return sb.ToString();
    }

    public void Open(XmlElement elm)
    {
        // int.Parse throws when an attribute is missing, because GetAttribute then returns an
        // empty string.
        selfkey = int.Parse(elm.GetAttribute("self"));
        rootkey = int.Parse(elm.GetAttribute("root"));
        tili = int.Parse(elm.GetAttribute("tili"));
        viplvl = int.Parse(elm.GetAttribute("viplvl"));
        vipexp = long.Parse(elm.GetAttribute("vipexp"));
        signday = int.Parse(elm.GetAttribute("signday"));
        adsday = int.Parse(elm.GetAttribute("adsday"));
        adssize = int.Parse(elm.GetAttribute("adssize"));
        // Needs the people to be loaded before this call so the saved id resolves.
        SelfInfo = Game.GameDataManager.GetPeoPleInfo(selfkey);

        // Loaded entries replace the constructor's defaults by type through AddGeneInfo. The same
        // happens for produce and sports below.
        foreach (XmlElement node in elm.SelectSingleNode("genelist").ChildNodes)
        {
            GeneInfo info = new GeneInfo();
            info.Open(node);
            AddGeneInfo(info);
        }
        foreach (XmlElement node in elm.SelectSingleNode("producelist").ChildNodes)
        {
            ProduceInfo info = new ProduceInfo();
            info.Open(node);
            AddProduceInfo(info);
        }
        foreach (XmlElement node in elm.SelectSingleNode("yundonglist").ChildNodes)
        {
            YunDongInfo info = new YunDongInfo();
            info.Open(node);
            AddYunDongInfo(info);
        }
        // Job offers are replaced wholesale, not merged.
        worklist.Clear();
        foreach (XmlElement node in elm.SelectSingleNode("worklist").ChildNodes)
        {
            WorkInfo info = new WorkInfo();
            info.Open(node);
            worklist.Add(info);
        }
        PeopleInfo.StringToList(elm.SelectSingleNode("shichangpets"), ref shichangpetslist);
        PeopleInfo.StringToList(elm.SelectSingleNode("mypets"), ref mypetslist);
        PeopleInfo.StringToList(elm.SelectSingleNode("lingyanglist"), ref lingyanglist);
    }
    #endregion
}
