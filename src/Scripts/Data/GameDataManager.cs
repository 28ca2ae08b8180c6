/*
 * Holds the running game's core state (a day counter, a run seed and a capped list of report
 * lines) and owns one manager each for events, achievements, people, pets and family, exposing
 * them and fanning quarter-start and quarter-end settlement out to them. Its list builders append
 * work activities, dating candidates, family-tree generations, school activities and school
 * choices into lists the caller passes in. A save writes an XML root header, then each manager's
 * serialized fragment, then a tail element carrying an MD5 of all preceding text. That text is
 * written either plainly or DES-encrypted and split into even and odd characters. Loading undoes
 * this, refuses a checksum mismatch, hands each child node to its manager by element name, and
 * then reloads the report list from its own file. BeginReport reads FamilyM.SelfInfo and that
 * person's parents, so the family must already exist, from NewGame or from a load.
 */
using System;
using UnityEngine;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from MonoBehaviour so that BeginReport can run its timed report sequence with
/// StartCoroutine; the coroutine stops if this object is disabled or destroyed.
/// </summary>
public class GameDataManager : MonoBehaviour,IGameManager
{
    /// <summary>
    /// Zero means no seed has been chosen yet: GetGameInitSeed picks one lazily, and both load
    /// methods overwrite it from the save header's gameinitseed attribute.
    /// </summary>
    private int gameinitseed = 0;//游戏开始输入的种子
    /// <summary>
    /// In this class each manager field is assigned only here, so Reset and the load methods change
    /// a manager's contents rather than replacing it, and references handed out by the properties
    /// below stay current.
    /// </summary>
    private GameEventManager gameEventM = new GameEventManager();
    private ChengJiuManager chengjiuM = new ChengJiuManager();
    private PeoPleManager peopleM = new PeoPleManager();
    private PetsManager petsM = new PetsManager();
    private FamilyManager familyM = new FamilyManager();
    /// <summary>
    /// Report lines shown to the player, each a text plus a style number (1 is used for period
    /// headings, 0 is the default). AddReport caps the list, SaveResportInfo writes it to its own
    /// file and OpenResportInfo rebuilds it.
    /// </summary>
    private List<ShowTextInfo> repotrStrList = new List<ShowTextInfo>();
    public GameDataManager()
    {

    }
    public void InitInfo()
    {
     
    }

    //游戏事件
    public  GameEventManager GameEventM {
        get { return gameEventM; }
    }
    //成就
    public ChengJiuManager ChengJiuM {
        get{ return chengjiuM;}
    }
    //NPC
    public PeoPleManager PeopleM {
        get{ return peopleM; }
    }
    //宠物
    public PetsManager PetsM {
        get { return petsM;}
    }

    //家族
    public FamilyManager FamilyM {
        get{ return familyM;}
    }

    /// <summary>
    /// Absolute day counter that GlobaleData.GetTimeInfo turns into a year and quarter; NewGame
    /// treats a year as 360 days and a quarter as 90. It is set only by NewGame, Reset and the
    /// loaders, and advanced by NextDay.
    /// </summary>
    public int Day
    {
        get;
        private set;
    }
    /// <summary>
    /// Only moves the counter by one; settlement is not run here but through the separate
    /// JiDuBeginSettlement and JiDuEndSettlementt calls.
    /// </summary>
    public void NextDay()
    {
        this.Day++;
    }
    //游戏种子, 从上次开始的种子随机
    public void ResetGameInitSeed()
    {
 
        // The first seed is drawn from [88, 10000000), because Unity's int Random.Range excludes
        // its maximum. Later seeds add a fresh draw from [99, 10000000) to parts of the previous
        // seed; for a previous seed of 1340 that adds 670 + 10 + 1 + 2 = 683 to the draw. Both
        // branches call GlobaleData.ResetRandSeed before drawing.
        if(gameinitseed == 0)
        {
            GlobaleData.ResetRandSeed();
            gameinitseed = UnityEngine.Random.Range(88, 10000000);
        }
        else
        { 
            GlobaleData.ResetRandSeed();
            gameinitseed = UnityEngine.Random.Range(99, 10000000) + gameinitseed / 2 + gameinitseed / 134 + gameinitseed / 767 + gameinitseed % 6;
        }
      
    }
    //获取种子
    public int GetGameInitSeed()
    {
        // Lazy initialisation, so that SaveFileHeader, which calls this, writes a chosen seed
        // rather than the unset marker 0.
        if(gameinitseed == 0)
        {
            //随机
            ResetGameInitSeed();
        }
        return gameinitseed;
    }
     //获取单位数据
    public PeopleInfo GetPeoPleInfo(int peokey)
    {
        return PeopleM.GetPeopleInfo(peokey);
    }
    public PeopleInfo GetSelfInfo()
    {
        // The player character is the family manager's SelfInfo; the date list, the school
        // activities and the opening report all start from it.
        return FamilyM.SelfInfo;
    }



    public bool IsGetCar(int index)
    {
       return false;
    }
    public void SetGetCar(int index)
    {
  
    }
    //获取宝马总数
    public int GetTotalCarSize()
    {
        return 1;
    }
    //获取海滩是否购买
    public bool IsGetShaTan(int index)
    {
       return false;
    }
    public void SetGetShaTan(int index)
    {
     
    }
    public int GetTotalShaTanSize()
    {
        return 1;
    }


    //获取工作活动
    public void GetWorkActivityInfo(ref List<CellDataInfo> workactivitylist, WorkType worktype)
    {
        // Relies on enum order: every WorkType from work_youeryuanlaoshi through
        // work_daxueliyuanzhang inclusive gets only the activity_lizhi entry and returns early.
        // Entries are appended, so the caller's list is not cleared first.
        if (WorkType.work_youeryuanlaoshi <= worktype && worktype <= WorkType.work_daxueliyuanzhang)
        {
            WorkActivityInfo activity1 = new WorkActivityInfo();
            activity1.ActivityType = WorkActivityType.activity_lizhi;
            workactivitylist.Add(activity1);
            return;
        }
  

        // Adds every WorkActivityType from activity_chifan up to, but not including, max_value by
        // casting each integer. Values in that span must therefore all be real members, and enum
        // members before activity_chifan are never offered.
        for (int i = (int)WorkActivityType.activity_chifan; i < (int)WorkActivityType.max_value; i++)
        {
            WorkActivityInfo activity = new WorkActivityInfo();
            activity.ActivityType = (WorkActivityType)i;
            workactivitylist.Add(activity);
        }
          
    }
    public void GetYueHuiListInfo(ref List<CellDataInfo> peoplelist)
    {
        List<CellDataInfo> tempList = new List<CellDataInfo>();
        PeopleInfo self = GetSelfInfo();
        // Collects the player's opposite-sex contacts into a scratch list, so the spouse can be
        // placed first in the caller's list.
        self.GetOppositeSexList(ref tempList);

        //如果已经结婚, 那么第一个显示配偶
        PeopleInfo spouse = self.Spouse();
        if(spouse != null)
        {
            if(!spouse.IsDead())
            {
                // Insert(0) puts a living spouse ahead of anything already in the caller's list. A
                // dead spouse is not added here, and the ID check below keeps the spouse out of
                // the later entries, so a dead spouse does not appear at all.
                peoplelist.Insert(0, spouse);
            }
        }

        //再添加异性朋友
        for(int i = 0; i < tempList.Count; i ++)
        {
            PeopleInfo peoinfo = (PeopleInfo)tempList[i];
            // Null entries are skipped, and the spouse is excluded by ID so that a living spouse
            // is not listed twice.
            if(peoinfo != null && peoinfo.PeoPleID != self.SpouseID)
            {
                peoplelist.Add(peoinfo);
            }
        }

    }

    //测试产生一个家族
    public PeopleInfo TestJiaZu()
    {
        // Builds a random five-generation family for testing: 1 root, 8 children, 5 grandchildren
        // each, then 2–4 and then 1–4 children per person (Random.Range maxima are exclusive).
        // Every person gets each PeoAttr drawn from 100–159, is flagged as player family, has
        // DateOfYuJiDead set to 60 days from now, and is linked to the parent both by AddChildren
        // and by FatherID.
        GlobaleData.ResetRandSeed();
        int nowDay = this.Day;
        // Generates people through the global Game.GameDataManager instance's people manager
        // rather than through this object's PeopleM property.
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        PeopleInfo staticpeo = pm.GeneralPeopleInfo(true);
        for (int i = 0; i < (int)PeoAttr.max_count; i++)
        {
            PeoAttr attr = (PeoAttr)i;
            int begincap = UnityEngine.Random.Range(100, 160);
            staticpeo.SetPeoAttr(attr, begincap);
        }
        // jiange is the number of days per year used in the birth offsets, and shuixiong is the
        // root's age in years.
        int jiange = 360;
        int shuixiong = 100;
        staticpeo.Sex = false;
        staticpeo.SurnameId = PeopleName.RandomSurName();
        staticpeo.NameId = PeopleName.RandomName(staticpeo.Sex);
        // Offset -100 * 360 plus a random day within a year puts the root's birth about 100 years
        // before the current day.
        staticpeo.DateOfBirth = GlobaleData.GetDaysByOffset(nowDay, -shuixiong * jiange + PeopleInfoEnum.RandomBirthday());
        staticpeo.DateOfYuJiDead = nowDay + 60;
        staticpeo.IsPlayerFamily = true;

        for(int i = 0; i< 8; i ++)
        {
            PeopleInfo sonpeo = pm.GeneralPeopleInfo(true);
            for(int k = 0; k < (int)PeoAttr.max_count; k ++)
            {
                PeoAttr attr = (PeoAttr)k;
                int begincap = UnityEngine.Random.Range(100, 160);
                sonpeo.SetPeoAttr(attr, begincap);
            }
            sonpeo.Sex = UnityEngine.Random.Range(0, 2) == 1;
            sonpeo.SurnameId = staticpeo.SurnameId;
            sonpeo.NameId = PeopleName.RandomName(sonpeo.Sex);
            // Child i is born (100 - 23 - 2 * i) years before now: 77 years for i = 0 and 63 for i
            // = 7, so the children are two years apart and the eldest arrives when the root is
            // about 23.
            sonpeo.DateOfBirth = GlobaleData.GetDaysByOffset(nowDay, -(shuixiong -23 - 2 * i) * jiange + PeopleInfoEnum.RandomBirthday());
            sonpeo.DateOfYuJiDead = nowDay + 60;
            sonpeo.IsPlayerFamily = true;
            staticpeo.AddChildren(sonpeo);
            sonpeo.FatherID = staticpeo.PeoPleID;
            int serchildren = 5;
            for (int j = 0; j < serchildren; j ++)
            {
                PeopleInfo gsonpeo = pm.GeneralPeopleInfo(true);
                for (int k = 0; k < (int)PeoAttr.max_count; k++)
                {
                    PeoAttr attr = (PeoAttr)k;
                    int begincap = UnityEngine.Random.Range(100, 160);
                    gsonpeo.SetPeoAttr(attr, begincap);
                }
                gsonpeo.SurnameId = sonpeo.SurnameId;
                // Surname rule used in every generation: a child keeps the parent's surname unless
                // the parent's Sex is true, in which case a random surname is drawn.
                if (sonpeo.Sex)
                {
                    gsonpeo.SurnameId = PeopleName.RandomSurName();
                }
                gsonpeo.Sex = UnityEngine.Random.Range(0, 2) == 1;
                gsonpeo.NameId = PeopleName.RandomName(gsonpeo.Sex);
                // The offset comes from the parent's Age() minus 22 minus 2 * j. For a 77-year-old
                // son, grandchild 0 is born 55 years ago, that is when the son was 22, and each
                // later grandchild arrives two years after the previous one. The next two
                // generations use 20 instead of 22.
                gsonpeo.DateOfBirth = GlobaleData.GetDaysByOffset(nowDay, -(sonpeo.Age() - 22 - 2 * j) * jiange + PeopleInfoEnum.RandomBirthday());
                gsonpeo.DateOfYuJiDead = nowDay + 60;
                sonpeo.AddChildren(gsonpeo);
                gsonpeo.FatherID = sonpeo.PeoPleID;
                gsonpeo.IsPlayerFamily = true;
                int zsonchildren = UnityEngine.Random.Range(2, 5);
                for (int g = 0; g < zsonchildren; g ++)
                {
                    PeopleInfo zsonpeo = pm.GeneralPeopleInfo(true);
                    for (int k = 0; k < (int)PeoAttr.max_count; k++)
                    {
                        PeoAttr attr = (PeoAttr)k;
                        int begincap = UnityEngine.Random.Range(100, 160);
                        zsonpeo.SetPeoAttr(attr, begincap);
                    }
                    zsonpeo.Sex = UnityEngine.Random.Range(0, 2) == 1;
                    zsonpeo.SurnameId = gsonpeo.SurnameId;
                    if (gsonpeo.Sex)
                    {
                        zsonpeo.SurnameId = PeopleName.RandomSurName();
                    }
                    zsonpeo.NameId = PeopleName.RandomName(zsonpeo.Sex);
                    zsonpeo.DateOfBirth = GlobaleData.GetDaysByOffset(nowDay, -(gsonpeo.Age() - 20 - 2 * g) * jiange + PeopleInfoEnum.RandomBirthday());
                    zsonpeo.DateOfYuJiDead = nowDay + 60;
                    gsonpeo.AddChildren(zsonpeo);
                    zsonpeo.FatherID = gsonpeo.PeoPleID;
                    zsonpeo.IsPlayerFamily = true;
                    int zzsonchildren = UnityEngine.Random.Range(1, 5);
                    for (int m = 0; m < zzsonchildren; m++)
                    {
                        PeopleInfo zzsonpeo = pm.GeneralPeopleInfo(true);
                        for (int k = 0; k < (int)PeoAttr.max_count; k++)
                        {
                            PeoAttr attr = (PeoAttr)k;
                            int begincap = UnityEngine.Random.Range(100, 160);
                            zzsonpeo.SetPeoAttr(attr, begincap);
                        }
                        zzsonpeo.Sex = UnityEngine.Random.Range(0, 2) == 1;
                        zzsonpeo.SurnameId = zsonpeo.SurnameId;
                        if (zsonpeo.Sex)
                        {
                            zzsonpeo.SurnameId = PeopleName.RandomSurName();
                        }
                        zzsonpeo.NameId = PeopleName.RandomName(zzsonpeo.Sex);
                        zzsonpeo.DateOfBirth = GlobaleData.GetDaysByOffset(nowDay, -(zsonpeo.Age() - 20 - 2 * m) * jiange + PeopleInfoEnum.RandomBirthday());
                        zzsonpeo.DateOfYuJiDead = nowDay + 60;
                        zsonpeo.AddChildren(zzsonpeo);
                        zzsonpeo.FatherID = zsonpeo.PeoPleID;
                        zzsonpeo.IsPlayerFamily = true;
                    }
                }
            }
        }
        return staticpeo;
    }

    //获取家族树
    public void GetJiaZuList(ref List<CellDataInfo> datalist)
    {
        int layer = 1;
        // Builds the family tree one generation per JiaZuCellInfo, starting with the root at layer
        // 1. Each person's TempTreeFrontID records the parent's ID, and the root gets 0.
        PeopleInfo selfInfo = FamilyM.GetRootPeopleInfo();
  
        selfInfo.TempTreeFrontID = 0;
        JiaZuCellInfo jiazulayerInfo = new JiaZuCellInfo();
        jiazulayerInfo.Layer = layer;
        jiazulayerInfo.AddPeoPleInfo(selfInfo);
        datalist.Add(jiazulayerInfo);
  
        // Each pass reads the layer appended last, so earlier items in datalist do not matter. The
        // loop stops when a generation has no player-family children, or once 100 layers exist.
        while (layer < 100)
        {
            List<CellDataInfo> addLaryerPeoList = new List<CellDataInfo>();
            JiaZuCellInfo frontCellInfo = (JiaZuCellInfo)datalist[datalist.Count-1];
            List<PeopleInfo> temppeolist = new List<PeopleInfo>();
            frontCellInfo.GetPeopleList(ref temppeolist);
            
            //得到子女列表
            for(int i = 0; i < temppeolist.Count; i ++)
            {
                PeopleInfo frontpeo = temppeolist[i];
                List<CellDataInfo> peolist = new List<CellDataInfo>();
                frontpeo.GetChildrenList(ref peolist);
                for (int k = 0; k < peolist.Count; k++)
                {
                    PeopleInfo childinfo = (PeopleInfo)peolist[k];
                    // TempTreeFrontID is set on every child, including those filtered out below
                    // because they are not flagged IsPlayerFamily.
                    childinfo.TempTreeFrontID = frontpeo.PeoPleID;
                    if (childinfo.IsPlayerFamily)
                    {
                        addLaryerPeoList.Add(childinfo);
                    }
                }
            }

            if(0 < addLaryerPeoList.Count)
            {
                JiaZuCellInfo layerInfo = new JiaZuCellInfo();
                // Pre-increment, so the new layer is numbered one more than the layer it was built
                // from, and the loop bound moves with it.
                layerInfo.Layer = ++layer;
                layerInfo.AddPeoPleList(ref addLaryerPeoList);
                datalist.Add(layerInfo);
            }
            else
            {
                break;
            }
        }
    }


    //添加某一个活动
    private void AddActivityList(SchoolActivityType type, ref List<CellDataInfo> activitylist)
    {
        SchoolActivityInfo activity = new SchoolActivityInfo();
        activity.SchoolactivityType = type;
        activitylist.Add(activity);
    }
    //获取学校活动列表
    public void GetSchoolActivityList(SchoolInfo schoolInfo, ref List<CellDataInfo> activitylist)
    {
        PeopleInfo selfInfo = GetSelfInfo();
        // Study always comes first, followed by one of two dating activities chosen by the
        // player's Sex. The items for the school type follow in the order they are added.
        AddActivityList(SchoolActivityType.activity_study, ref activitylist);
        if (selfInfo.Sex)
        {
            AddActivityList(SchoolActivityType.activity_paoshuaige, ref activitylist);
        }
        else
        {
            AddActivityList(SchoolActivityType.activity_paomeizi, ref activitylist);
        }

        if (schoolInfo.SchoolType == SchoolType.School_youeryuan)
        {
            AddActivityList(SchoolActivityType.activity_paiyipai, ref activitylist);
            AddActivityList(SchoolActivityType.activity_dahuilang, ref activitylist);
            AddActivityList(SchoolActivityType.activity_dunluobo, ref activitylist);
            AddActivityList(SchoolActivityType.activity_laoyinxiaoji, ref activitylist);
            AddActivityList(SchoolActivityType.activity_mutouren, ref activitylist);
            AddActivityList(SchoolActivityType.activity_zuomicang, ref activitylist);
            AddActivityList(SchoolActivityType.activity_diushoujuan, ref activitylist);
            AddActivityList(SchoolActivityType.activity_changge, ref activitylist);
        }
        else if (schoolInfo.SchoolType == SchoolType.School_xiaoxue)
        {
            AddActivityList(SchoolActivityType.activity_tiaosheng, ref activitylist);
            AddActivityList(SchoolActivityType.activity_raokouling, ref activitylist);
            AddActivityList(SchoolActivityType.activity_caimiyu, ref activitylist);
            AddActivityList(SchoolActivityType.activity_tijianzi, ref activitylist);
            AddActivityList(SchoolActivityType.activity_dadanzu, ref activitylist);
            AddActivityList(SchoolActivityType.activity_changge, ref activitylist);
        }
        else
        {
            // Every school type other than kindergarten and primary school, including any added
            // later, gets this last set.
            AddActivityList(SchoolActivityType.activity_changge, ref activitylist);
            AddActivityList(SchoolActivityType.activity_lanqiu, ref activitylist);
            AddActivityList(SchoolActivityType.activity_zuqiu, ref activitylist);
            AddActivityList(SchoolActivityType.activity_yumaoqiu, ref activitylist);
        }

    }

    //获取学校列表
    public void GetSchoolInfo(PeopleInfo peoInfo, ref List<CellDataInfo> schoolist)
    {
     
        // Maps the highest education level reached to the next school type. Any other level, such
        // as having finished daxue, leaves School_null, and nothing is added.
        XueLiType curschoollevl = peoInfo.XueLi;
        SchoolType nextSchoolType = SchoolType.School_null;
        if(curschoollevl == XueLiType.XueLi_null)
        {
            nextSchoolType = SchoolType.School_youeryuan;
        }
        else if(curschoollevl == XueLiType.XueLi_youeryuan)
        {
            nextSchoolType = SchoolType.School_xiaoxue;
        }
        else if(curschoollevl == XueLiType.XueLi_xiaoxue)
        {
            nextSchoolType = SchoolType.School_chuzhong;
        }
        else if(curschoollevl == XueLiType.XueLi_chuzhong)
        {
            nextSchoolType = SchoolType.School_gaozhong;
        }
        else if(curschoollevl == XueLiType.XueLi_gaozhong)
        {
            nextSchoolType = SchoolType.School_daxue;
        }
        if (nextSchoolType != SchoolType.School_null)
        {
            // Offers one SchoolInfo of the next type for each level from 0 to GetSchoolMaxLvl() -
            // 1, appended to the caller's list.
            for (int i = 0; i < PeopleInfoEnum.GetSchoolMaxLvl(); i++)
            {
                SchoolInfo schoolinfo = new SchoolInfo();
                schoolinfo.SchoolType = nextSchoolType;
                schoolinfo.Level = i;
                schoolist.Add(schoolinfo);
            }
  
        }
    }

    //添加时间报告
    public void AddTimeReport()
    {
        TimeInfo timeinfo = GetTimeInfo();
        // Language entry 433 is a format that takes the year and the localized quarter name; the
        // heading is prefixed with a diamond marker and given style 1.
        var jiduFormat = LgManager.GetLgById(433);
        var jiduStr = string.Format(jiduFormat, timeinfo.year, LgManager.GetJiDu(timeinfo.jidu));
        var title = string.Format("♢  {0}",jiduStr);
        AddReport(title, 1);
    }
    public void AddNextMonthReport()
    {
        // Same heading as AddTimeReport, but for Day + 1, so it names the period containing the
        // next day; it differs from the current one only when today is the last day of a quarter.
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(Day + 1);
        var jiduFormat = LgManager.GetLgById(433);
        var jiduStr = string.Format(jiduFormat, timeinfo.year, LgManager.GetJiDu(timeinfo.jidu));
        var title = string.Format("♢  {0}",jiduStr);
        AddReport(title, 1);
    }

    public void AddReport(string str, int style = 0)
    {
        int maxcount = 200;
        // The list is trimmed only once it holds more than 200 entries, and then the oldest 50 are
        // dropped. At 200 entries a call adds one to make 201; the next call cuts that to 151 and
        // appends, leaving 152, so the list never exceeds 201.
        if (maxcount < repotrStrList.Count)
        {
            repotrStrList.RemoveRange(0, 50);
        }
 
        ShowTextInfo temp = new ShowTextInfo();
        temp.showtext = str;
        temp.style = style;
        repotrStrList.Add(temp);
        // Each new line asks Game.Instance to refresh the display immediately.
        Game.Instance.UpdateInfo();
    }
    public List<ShowTextInfo> GetReportStr()
    {
        return repotrStrList;
    }



    //返回标题
    public void Reset()
    {
        // Used when returning to the title: it clears family, events, report lines and people, and
        // sets Day to 1. gameinitseed is kept, so the next ResetGameInitSeed derives the new seed
        // from it.
        FamilyM.Reset();
        GameEventM.RemoveAllEvent();
        Day = 1;
        repotrStrList.Clear();
        PeopleM.Reset();
    }

    //获取成就列表
    public int GetChengJiuList(List<CellDataInfo> infoList)
    {
        return ChengJiuM.GetChengJiuList(infoList);
    }
    //获取当前时间信息
    public TimeInfo GetTimeInfo() {
        return GlobaleData.GetTimeInfo(Day);
    }

    //开始新游戏
    public void NewGame()
    {
        // The seed is chosen before anything is generated, and the people manager is cleared
        // before the family manager fills it again.
        ResetGameInitSeed();
        PeopleM.Reset();
        // atday is the last day before the start year; for start year 5 it is 4 * 360 = 1440.
        int atday = (GlobaleData.GetBeginYear() - 1) * 360;
        int realday = PeopleInfoEnum.RandomBirthday();
        var timeinfo = GlobaleData.GetTimeInfo(realday);
        // Day becomes the first day of the quarter that contains the random birthday. If realday
        // is 200 and GetTimeInfo puts it in quarter 3, Day = 1440 + 180 + 1 = 1621 and birthday =
        // 1640, so play starts at the start of the birth quarter.
        Day = atday + (timeinfo.jidu - 1) * 90 + 1;
        int birthday = atday + realday;
    
        Debug.Log("new game : 玩家出生日期:" + LgManager.GetTimeInfo(birthday)
            + " game day:" + LgManager.GetTimeInfo(Day));
        GameEventM.InitInfo();
        // The family is generated around the computed birthday, and the turn system is then marked
        // as not yet begun.
        FamilyM.GeneralBaseInfo(birthday);
        Game.TurnBased.IsBegin = false;
    }

    //获取日志多少条
    public int ReportSize()
    {
        return repotrStrList.Count;
    }
    public void BeginReport()
    {
        
        // Runs on this MonoBehaviour, so the lines appear over several seconds rather than in one
        // frame.
        StartCoroutine(AddInitReport());
    }
    private IEnumerator AddInitReport()
    {
        // Needs FamilyM.SelfInfo, that person's Father() and Mother(), and both parents' work info
        // to exist, because all are dereferenced without null checks.
        PeopleInfo selfinfo = FamilyM.SelfInfo;
        PeopleInfo fatherinfo = selfinfo.Father();
        PeopleInfo motherinfo = selfinfo.Mother();
        WorkInfo fatherwork = fatherinfo.GetWorkInfo();
        WorkInfo matherwork = motherinfo.GetWorkInfo();
  
        string bitthdaystr_self = LgManager.GetTimeInfo(selfinfo.DateOfBirth);
        string bitthdaystr_father = LgManager.GetTimeInfo(fatherinfo.DateOfBirth);
        string bitthdaystr_mother = LgManager.GetTimeInfo(motherinfo.DateOfBirth);
        var selfbithday = LgManager.GetEventDes(0);
        var fatherbithday = LgManager.GetEventDes(1);
        var motherbithday = LgManager.GetEventDes(2);
        var brochengh = LgManager.GetEventDes(3);

        // All texts are formatted before the first line is shown. Event descriptions 0, 1, 2, 3
        // and 5 are format strings whose placeholders take the argument order used here.
        string selfbitrhstr = string.Format(selfbithday, bitthdaystr_self, selfinfo.GetName(), LgManager.GetSex2(selfinfo.Sex), selfinfo.GetPlaceName(), selfinfo.GetXingZuoName());
        string fatherstr = string.Format(fatherbithday, fatherinfo.GetName(), bitthdaystr_father, fatherinfo.GetPlaceName(), fatherinfo.Age(),fatherinfo.GetWorkTypeName() , GlobaleData.MoneySplit(fatherwork.GetWages().ToString()));
        string motherstr = string.Format(motherbithday, motherinfo.GetName(), bitthdaystr_mother, motherinfo.GetPlaceName(), motherinfo.Age(), motherinfo.GetWorkTypeName(), GlobaleData.MoneySplit(matherwork.GetWages().ToString()));
        // The marriage line uses the father's MarryTime.
        var marrytimestr = string.Format(LgManager.GetLgById(298), LgManager.GetTimeInfo(fatherinfo.MarryTime));
        string dubaititle = string.Format(LgManager.GetEventDes(5), selfinfo.GetXingZuoName());
        string dubaides = PeopleInfoEnum.GetXingZuoDes(selfinfo.GetXingZuo());
        string brotherstr = string.Empty;
        List<CellDataInfo> childrenlist = new List<CellDataInfo>();
        fatherinfo.GetChildrenList(ref childrenlist);
        // Siblings are the father's children other than the player, each labeled with a form of
        // address chosen by GetBrotherChengHu.
        for (int i = 0; i < childrenlist.Count; i++)
        {
            PeopleInfo child = (PeopleInfo)childrenlist[i];
            if (child.PeoPleID != selfinfo.PeoPleID)
            {
                //判断称呼
                ChengHuType chenghu = PeopleInfoEnum.GetBrotherChengHu(selfinfo, child);
                if (brotherstr != string.Empty)
                {
                    brotherstr = string.Format("{0}\n", brotherstr);
                }
                string bitthday = LgManager.GetTimeInfo(child.DateOfBirth);
                string str = string.Format(brochengh, PeopleInfoEnum.GetChengHu(chenghu), child.GetName(), bitthday, child.Age());
                // The first sibling yields a newline followed by the entry; each later sibling
                // first adds a newline and then another newline and its entry. With two siblings
                // the text is a newline, A, a newline, a newline, then B, so entries are separated
                // by blank lines.
                brotherstr = string.Format("{0}\n{1}", brotherstr, str);
            }
        }
        // The function UI is disabled for the whole sequence and re-enabled only after the last
        // line: 7 waits of 0.5 s (3.5 s), or 8 waits (4 s) when there are siblings.
        Game.Instance.FuncUI.SetUIState(false);
        yield return new WaitForSeconds(0.5f);
        AddTimeReport();
        yield return new WaitForSeconds(0.5f);
        AddReport(selfbitrhstr);
        yield return new WaitForSeconds(0.5f);
        AddReport(fatherstr);
        yield return new WaitForSeconds(0.5f);
        AddReport(motherstr);
        yield return new WaitForSeconds(0.5f);
        AddReport(marrytimestr);
        yield return new WaitForSeconds(0.5f);

        // With no siblings, that line and its wait are skipped.
        if (brotherstr != string.Empty)
        {
            AddReport(brotherstr);
            yield return new WaitForSeconds(0.5f);
        }
        AddReport(dubaititle);
        yield return new WaitForSeconds(0.5f);
        AddReport(dubaides);
        yield return new WaitForSeconds(0.5f);
        Game.Instance.FuncUI.SetUIState(true);
    }
    //重置每月信息, 用于一开始进来时候进行初始化, 保证某些值的正常显示
    public void ResetMonthInfo()
    {

    }
    //每个季度开始结算
    public void JiDuBeginSettlement()
    {
        TimeInfo timeinfo = GetTimeInfo();
        Debug.Log("季度初结算： " + timeinfo.totalDay);
        // Quarter-start order: family, then people, then events. Quarter-end order below: family,
        // then people and pets with the same captured day, then a UI refresh.
        FamilyM.JiDuBeginSettlement();
        PeopleM.JiDuBeginSettlement();
        GameEventM.JiDuBeginSettlementt();
    }
    //每个季度结束时结算
    public void JiDuEndSettlementt()
    {
        int curday = Day;
        TimeInfo timeinfo = GetTimeInfo();
        Debug.Log("季度底结算： " + timeinfo.totalDay);
        FamilyM.JiDuEndSettlementt();

        PeopleM.JiDuEndSettlement(curday);
        PetsM.JiDuEndSettlement(curday);

        Game.Instance.UpdateInfo();
    }

    private string GetFilePath(int index) {
        // Path of the encrypted save under Application.persistentDataPath.
        string path = string.Format("{0}{1}{2}{3}",
            Application.persistentDataPath,
            "/sims_",
            1,
            ".xml");
        return path;
    }

    //未加密存档的文件路径
    private string GetFilePath_noEncryption(int index)
    {
        string path = string.Format("{0}{1}{2}{3}",
          Application.persistentDataPath,
          "/sims_noencryption_00",
          1,
          ".xml");
        return path;
    }
    //读取未加密的存档
    public bool OpenFile_noEncryption()
    {
        // Achievements are loaded first, so they are loaded even when the save is missing or fails
        // the checksum.
        ChengJiuM.Open();
        string path = GetFilePath_noEncryption(0);
        if (System.IO.File.Exists(path))
        {
            string filedata = File.ReadAllText(path);
            int offset = GlobaleData.GetFileOffset();
            Debug.Log("存档数据:" + filedata);
            // Removes the last GetFileOffset() characters. That count must equal what
            // SaveFile_noEncryption appends after the hashed text (a newline, the tail element, a
            // newline and the closing root tag), or the MD5 will not cover the same text that was
            // hashed on save.
            string filedatawithoutcode = filedata.Substring(0, filedata.Length - offset);
            //产生MD5 : 调用系统类库里的MD5加密方法
            var crypt = System.Security.Cryptography.MD5.Create();
            string realcode = StrHadle.GetMD5Hash(crypt, filedatawithoutcode);
           
            //解析校验码
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, XmlDocument fetches no external DTDs or entities that the document
            // references.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(filedata);
            // The tail element is the root's last child, and its time attribute holds the saved
            // MD5 string.
            XmlNode tailnode = xmldoc.SelectSingleNode("kakaku").LastChild;
            string readcode = ((XmlElement)tailnode).Attributes["time"].Value;
            if (readcode.Equals(realcode))
            {
                Debug.Log("存档合法 code = " + readcode);
            }
            else
            {
                Debug.Log("存档被修改过");
                // A mismatch returns before Day, the seed or any manager is touched.
                return false;
            }

            XmlNode rootNode = xmldoc.SelectSingleNode("kakaku");
            Day = int.Parse(((XmlElement)rootNode).Attributes["day"].Value);
            gameinitseed = int.Parse(((XmlElement)rootNode).Attributes["gameinitseed"].Value);
            XmlNodeList nodeslist = xmldoc.SelectSingleNode("kakaku").ChildNodes;
            // The default XmlDocument drops whitespace-only text, so the blank lines between
            // fragments produce no nodes. The tail element reaches the final branch and is only
            // logged.
            foreach (XmlElement node in nodeslist)
            {
                var nodeName = node.Name;
                if (nodeName == "pm")
                {
                    PeopleM.Open(node);
                }
                else if (nodeName == "petsm")
                {
                    PetsM.Open(node);
                }
                else if (nodeName == "family")
                {
                    FamilyM.Open(node);
                }
                else if (nodeName == "gameeventlist")
                {
                    GameEventM.Open(node);
                }
                else
                {
                    Debug.Log("other node :" + node.Name);
                }

            }
            Debug.Log("读取存档成功");
            // The report list is reloaded only after a successful load.
            OpenResportInfo();

            return true;
        }
        else
        {
            Debug.Log("File not exists");
        }
        return false;
    }
    public bool OpenFile(int index)
    {
        ChengJiuM.Open();
        //兼容老的未加密类型
        string noEncryptionPath = GetFilePath_noEncryption(0);
        // A plain save takes precedence: when that file exists, the encrypted one is not read.
        if (System.IO.File.Exists(noEncryptionPath))
        {
            return OpenFile_noEncryption();
        }

        string path = GetFilePath(index);
        if (System.IO.File.Exists(path))
        {
            string fileDataTemp = File.ReadAllText(path);
            int len = fileDataTemp.Length;
            int halflen = len / 2;
            StringBuilder sb = new StringBuilder();

            // Undoes the split done in SaveFile, which wrote the even-index characters first and
            // then the odd-index ones. "acebdf" with halflen 3 is rebuilt pair by pair as a-b,
            // c-d, e-f, giving "abcdef".
            for (int i = 0; i < halflen; i++)
            {
                sb.Append(fileDataTemp[i]);
                sb.Append(fileDataTemp[i + halflen]);
            }

            if(len % 2 != 0)
            {
                sb.Append(fileDataTemp[halflen]);
            }
            string filedataBySortout = sb.ToString();


            //解密文件
            string filekey = GlobaleData.GetFileKey();
            int offset = GlobaleData.GetFileOffset();
            // After the characters are reordered, the text is decrypted with the shared file key,
            // and the same checksum and dispatch steps as in the plain load follow.
            string filedata = StrHadle.DecryptDES(filedataBySortout, filekey);
            Debug.Log("存档数据:" + filedata);

            string filedatawithoutcode = filedata.Substring(0, filedata.Length - offset);
            //产生MD5 : 调用系统类库里的MD5加密方法
            var crypt = System.Security.Cryptography.MD5.Create();
            string realcode = StrHadle.GetMD5Hash(crypt, filedatawithoutcode);
            //解析校验码
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(filedata);
            XmlNode tailnode = xmldoc.SelectSingleNode("kakaku").LastChild;
            string readcode = ((XmlElement)tailnode).Attributes["time"].Value;
            if (readcode.Equals(realcode))
            {
                Debug.Log("存档合法 code = " + readcode);
            }
            else
            {
                Debug.Log("存档被修改过");
                return false;
            }

            XmlNode rootNode = xmldoc.SelectSingleNode("kakaku");
            Day = int.Parse(((XmlElement)rootNode).Attributes["day"].Value);
            gameinitseed =  int.Parse(((XmlElement)rootNode).Attributes["gameinitseed"].Value);
            XmlNodeList nodeslist = xmldoc.SelectSingleNode("kakaku").ChildNodes;
            foreach (XmlElement node in nodeslist)
            {
                var nodeName = node.Name;
                if (nodeName == "pm")
                {
                    PeopleM.Open(node);
                }
                else if(nodeName == "petsm")
                {
                    PetsM.Open(node);
                }
                else if(nodeName == "family")
                {
                    FamilyM.Open(node);
                }
                else if(nodeName == "gameeventlist")
                {
                    GameEventM.Open(node);
                }
                else
                {
                    Debug.Log("other node :" + node.Name);
                }
               
            }
            Debug.Log("读取存档成功");
            OpenResportInfo();

            return true;
        }
        else {
            Debug.Log("File not exists");
        }
        return false;

    }
    
    //删除某一个文件
    public void DeleteFile(int index) {
        string path = GetFilePath(index);
        if (System.IO.File.Exists(path))
        { 
            // Removes the encrypted save; SaveFile_noEncryption calls this first, so that save
            // leaves only the plain file.
            System.IO.File.Delete(path);
        }
    }

    //保存成就
    public void SaveChengJiu()
    {
        ChengJiuM.Save();
    }

    //保存文件
    public void SaveGame() {

        // A full save writes the plain file (timed and logged), then achievements, then the report
        // list, each to its own file.
        System.Diagnostics.Stopwatch stop = new System.Diagnostics.Stopwatch();
        stop.Start();
        SaveFile_noEncryption();
        stop.Stop();
        Debug.Log(string.Format("保存 SaveFile 时间: {0} ms", stop.ElapsedMilliseconds));
        SaveChengJiu();
        SaveResportInfo();
    }

    //保存文件
    public void SaveFile_noEncryption()
    {
        DeleteFile(0);
        string path = GetFilePath_noEncryption(0);
        Debug.Log("save path:" + path);
        string fileheader = SaveFileHeader();
        string peoplestr = PeopleM.Save();
        string petsstr = PetsM.Save();
        string familystr = FamilyM.Save();
        string gameeventstr = GameEventM.Save();
   
        // The root header is left open here, and fragments are separated by blank lines. Only this
        // text is hashed; the tail and the closing tag come after it.
        string filedatawithoutcode = string.Format("{0}\n\n{1}\n\n{2}\n\n{3}\n\n{4}",
              fileheader, peoplestr, petsstr, familystr, gameeventstr);

        string filekey = GlobaleData.GetFileKey();

        //产生MD5 : 调用系统类库里的MD5加密方法
        var crypt = System.Security.Cryptography.MD5.Create();
        string code = StrHadle.GetMD5Hash(crypt, filedatawithoutcode);
        // The hash is stored in an attribute named time on the tail element, which is where both
        // loaders look for it.
        string tail = string.Format("<tail  time=\"{0}\"/>", code);
        string timewjwithcode = string.Format("{0}\n{1}\n</kakaku>", filedatawithoutcode, tail);
        File.WriteAllText(path, timewjwithcode);

    }

    //加密结构
    // 1.缓存文件（完全打乱顺序）
    // 2.编码文件
    public void SaveFile(int index)
    {

        string path = GetFilePath(index);
        Debug.Log("save path:" + path);
        string fileheader = SaveFileHeader();
        string peoplestr = PeopleM.Save();
        string petsstr = PetsM.Save();
        string familystr = FamilyM.Save();
        string gameeventstr = GameEventM.Save();

      

        string filedatawithoutcode = string.Format("{0}\n\n{1}\n\n{2}\n\n{3}\n\n{4}",
               fileheader, peoplestr, petsstr, familystr, gameeventstr);

        System.Diagnostics.Stopwatch stop = new System.Diagnostics.Stopwatch();
        stop.Start();
        string filekey = GlobaleData.GetFileKey();
       
        //产生MD5 : 调用系统类库里的MD5加密方法
        var crypt = System.Security.Cryptography.MD5.Create();
        string code = StrHadle.GetMD5Hash(crypt, filedatawithoutcode);
        string tail = string.Format("<tail  time=\"{0}\"/>", code);
        string timewjwithcode = string.Format("{0}\n{1}\n</kakaku>", filedatawithoutcode, tail);

        // The whole document, tail included, is DES-encrypted with GlobaleData.GetFileKey before
        // the characters are reordered.
        string filedata = StrHadle.EncryptDES(timewjwithcode, filekey);

        int len = filedata.Length;
        stop.Stop();

        Debug.Log(string.Format("存档加密时间: {0} ms ", stop.ElapsedMilliseconds));
        stop.Reset();

        stop.Start();
        StringBuilder sbfirst = new StringBuilder();
        StringBuilder sbseconde = new StringBuilder();
        // Writes characters 0, 2, 4, … followed by 1, 3, 5, …; "abcdef" is stored as "acebdf",
        // which OpenFile reassembles.
        for (int i = 0; i < len; i+= 2)
        {
            sbfirst.Append(filedata[i]);
        }
         
        for (int i = 1; i < len; i += 2)
        {
            sbseconde.Append(filedata[i]);
        }
        stop.Stop();

        Debug.Log(string.Format("存档打乱时间: {0} ms ", stop.ElapsedMilliseconds));
        File.WriteAllText(path, sbfirst.ToString() + sbseconde.ToString());
    }
    private string SaveFileHeader()
    {
        // Opening root tag. The loaders read back its day and gameinitseed attributes, and calling
        // GetGameInitSeed here makes sure a seed exists before it is written.
        string fileheader = string.Format("<kakaku  官方QQ群=\"{0}\" 郑重声明=\"为了避免存档失效，请勿随意修改存档\" version=\"{1}\" day=\"{2}\" gameinitseed=\"{3}\" >",
            GlobaleData.GetQQString(), GlobaleData.GetGameVersion(), Day, GetGameInitSeed());
        return fileheader;
    }
    private string SaveFileTail()
    {
        string tail = string.Format("<tail/>");
        return tail;
    }


    //保存游戏全局选项信息
    public void SaveGameBaseInfo()
    {
        string path = GetBaseDataPath();
        string header = string.Format("<kakaku>");

        string mengxin = string.Empty;

        string tail = "<tail/>";
        string timewjwithcode = string.Format("{0}\n{1}\n{2}</kakaku>"
            , header, mengxin, tail);
        Debug.Log(" --------path = " + path);
        File.WriteAllText(path, timewjwithcode);
    }
    public void OpenGameBaseInfo()
    {
        string path = GetBaseDataPath();
        if (System.IO.File.Exists(path))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);

           
        }
    }
    private string GetBaseDataPath()
    {
        string path = string.Format("{0}{1}{2}",
            Application.persistentDataPath,
            "/simsbase",
            ".xml");
        return path;
    }
    //日志记录
    public void SaveResportInfo()
    {
        System.Diagnostics.Stopwatch stop = new System.Diagnostics.Stopwatch();
        stop.Start();
        string path = GetResportPath();
        string header = string.Format("<kakaku 官方QQ群=\"{0}\" 郑重声明=\"为了避免文件失效，请勿随意修改\">",
            GlobaleData.GetQQString());

        string tail = "<tail/>";
        string ReportResult = string.Empty;
        // Records are written from oldest to newest. With fewer than 7 lines, none are written,
        // but the file is still overwritten with an empty recordlist.
        int maxResultSize = repotrStrList.Count;

        //少于7条时不保存
        if(maxResultSize < 7)
        {
            maxResultSize = 0;
        }

        for (int i = 0; i < maxResultSize; i++)
        {
            // Each text goes through InputUI.DelSpecialStr before being placed inside the s
            // attribute of its record.
            string showtext = InputUI.DelSpecialStr(repotrStrList[i].showtext);
            ReportResult = string.Format("{0}\n<r t=\"{1}\" s=\"{2}\"></r>", ReportResult, repotrStrList[i].style, showtext);
        }
        string recordlist = string.Format("<recordlist>{0}\n</recordlist>"
        , ReportResult);
        string timewjwithcode = string.Format("{0}\n{1}\n{2}</kakaku>"
            , header, recordlist, tail);
        // The timing stops before the write, so the logged time covers only building the text.
        stop.Stop();
        Debug.Log(string.Format("保存记录时间: {0} ms ; count = {1}", stop.ElapsedMilliseconds, maxResultSize));
        File.WriteAllText(path, timewjwithcode);

    }
    //读取记录
    public void OpenResportInfo()
    {
        // The list is cleared first, so when the file is missing the report list ends up empty.
        repotrStrList.Clear();
        string path = GetResportPath();
        if(System.IO.File.Exists(path))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            XmlNodeList recordlist = xmldoc.SelectSingleNode("kakaku").SelectSingleNode("recordlist").ChildNodes;
          
            foreach (XmlElement node in recordlist)
            {
                ShowTextInfo temp = new ShowTextInfo();
                // t holds the style as an integer and s holds the text; records are appended in
                // file order, which restores the saved order.
                temp.style = int.Parse(node.GetAttribute("t"));
                temp.showtext = node.GetAttribute("s");
                repotrStrList.Add(temp);
            }
        }

    }
    //获取记录的文件路径
    private string GetResportPath()
    {
        // The report list has its own file beside the save, written by SaveResportInfo and read by
        // OpenResportInfo.
        string path = string.Format("{0}{1}{2}",
            Application.persistentDataPath,
            "/simsresport_1",
            ".xml");
        return path;
    }
}
