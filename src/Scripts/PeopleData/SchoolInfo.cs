/*
 * Keeps one person's school record: school type, level, start day, a study counter, a flag for
 * whether classmates were generated, and the people IDs of those classmates. MonthEndSettlement
 * drives the yearly flow: it applies one classroom study step through StudySettlement, rolls an
 * attribute gain, posts events for the player, and once the end day is reached graduates the
 * person through BiYe. GetStudentList creates classmates lazily through GeneralStudent, which
 * first deletes earlier ones through DelAllStudent. Tuition, required learn level and tutoring
 * price are derived from type and level, and Save and Open write and read the same XML attributes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// 学校记录对象
/// </summary>
public class SchoolInfo : CellDataInfo
{
    /// <summary>
    /// Holds people IDs, not PeopleInfo objects; GetStudentList resolves them through the people
    /// manager, and Save/Open persist them as the studentlist element.
    /// </summary>
    List<int> studentsList = new List<int>();//在校学生列表

    /// <summary>
    /// A fresh record has no school (School_null) and level 0, for which MonthEndSettlement does
    /// nothing beyond clearing StudyCount.
    /// </summary>
    public SchoolInfo()
    {
        SchoolType = SchoolType.School_null;
        Level = 0;
    }

    /// <summary>
    /// 学校类型
    /// </summary>
    public SchoolType SchoolType
    {
        get;
        set;
    }

    /// <summary>
    /// 学校等级
    /// </summary>
    public int Level
    {
        get;
        set;
    }

    /// <summary>
    /// 学习计数
    /// </summary>
    public int StudyCount
    {
        get;
        set;
    }

    /// <summary>
    /// 开学日期
    /// </summary>
    public int BeginDay
    {
        get;
        set;
    }

    /// <summary>
    /// 是否刷新过在校人数
    /// </summary>
    public bool IsHaveOpened
    {
        get;
        set;
    }

    public int GetEndDay()
    {
        int begin = BeginDay;
        // The end day is the start day plus the school-type length in days from PeopleInfoEnum;
        // MonthEndSettlement graduates the person once its day argument reaches this value.
        int count = PeopleInfoEnum.GetSchoolDay(this.SchoolType);
        return begin + count;
    }

    /// <summary>
    /// 取该学校能提供的学习值【课堂值】【质量值倍率】(学校类型，学校等级)
    /// </summary>
    public static void GetSchoolLearnRate(SchoolType type, int lvl, ref float ketangrate, ref float quality)
    {
        // These defaults stay for any type the switch does not list, such as School_null. Quality
        // rises 0.1 per level from 0.5 and is capped at 2.0, so level 3 gives 0.8 and level 15 or
        // higher gives 2.0.
        ketangrate = 0.5f;
        quality = 0.5f + lvl * 0.1f;
        quality = Mathf.Min(2.0f, quality);

        // ketangrate is the classroom share of a study step; StudySettlement gives the remaining 1
        // - ketangrate to self-study, so a daxue school leaves 0.05 for self-study.
        switch (type)
        {
            case SchoolType.School_youeryuan:
                ketangrate = 0.80f;
                break;
            case SchoolType.School_xiaoxue:
                ketangrate = 0.9f;
                break;
            case SchoolType.School_chuzhong:
                ketangrate = 0.92f;
                break;
            case SchoolType.School_gaozhong:
                ketangrate = 0.93f;
                break;
            case SchoolType.School_daxue:
                ketangrate = 0.95f;
                break;

        }
    }

    /// <summary>
    /// 重置临时数据
    /// </summary>
    public void ResetTempData()
    {
        StudyCount = 0;
    }

    /// <summary>
    /// 月底结算
    /// </summary>
    /// <param name="info"></param>
    /// <param name="day"></param>
    public void MonthEndSettlement(PeopleInfo info, int day)
    {
        // The counter is cleared at every month end, even when the person is not in any school.
        StudyCount = 0;
        if (SchoolType != SchoolType.School_null)
        {
            //1/先计算上课的部分
            float learnlevel = info.GetLearnLevel();
            // Learn level is read before and after the classroom step so the event can report the
            // gain; the int cast drops the fraction, so a gain of 0.9 is reported as 0.
            StudySettlement(info, 0, 1.0f);
            float learnlevelafter = info.GetLearnLevel();
            //添加素质
            int quality = 75 + this.Level * 5;
            string attrstr = FamilyManager.RandomPeoAttr(info, 1, quality);

            if (info.IsPlayer())
            {
                ReadBookEvent e = new ReadBookEvent();
                e.addlearnvalue = (int)(learnlevelafter - learnlevel);
                e.addattrstr = attrstr;
                e.isbiye = false;
                e.schooltype = this.SchoolType;
                e.Priority = EventPriority.medium;
                Game.GameDataManager.GameEventM.AddGameEvent(e);
            }

            //2//检测是否毕业
            if (GetEndDay() <= day)//毕业了
            {
                if (info.IsPlayer())
                {
                    ReadBookEvent e = new ReadBookEvent();
                    e.addlearnvalue = 0;
                    e.addattrstr = string.Empty;
                    e.isbiye = true;
                    e.schooltype = this.SchoolType;
                    Game.GameDataManager.GameEventM.AddGameEvent(e);
                }
                else if (info.IsPlayerChild())
                {
                    // A child of the player gets a ChildBiYeEvent aimed at its people ID; anyone
                    // who is neither player nor player's child graduates with no event.
                    ChildBiYeEvent e = new ChildBiYeEvent(day);
                    e.targetId = info.PeoPleID;
                    Game.GameDataManager.GameEventM.AddGameEvent(e);
                }

                // The events above are built first so they carry this school's type before BiYe
                // records the diploma and calls info.ResetSchoolInfo.
                BiYe(info);
            }
        }
    }

    /// <summary>
    ///  毕业
    /// </summary>
    public void BiYe(PeopleInfo info)
    {
        SchoolType type = this.SchoolType;
        // Each school type maps to the matching XueLi; for School_null or any unlisted type XueLi
        // is left as it was, but ResetSchoolInfo still runs.
        switch (type)
        {
            case SchoolType.School_youeryuan:
                info.XueLi = XueLiType.XueLi_youeryuan;
                break;
            case SchoolType.School_xiaoxue:
                info.XueLi = XueLiType.XueLi_xiaoxue;
                break;
            case SchoolType.School_chuzhong:
                info.XueLi = XueLiType.XueLi_chuzhong;
                break;
            case SchoolType.School_gaozhong:
                info.XueLi = XueLiType.XueLi_gaozhong;
                break;
            case SchoolType.School_daxue:
                info.XueLi = XueLiType.XueLi_daxue;
                break;
        }
        info.ResetSchoolInfo();
    }

    /// <summary>
    /// 删除学生
    /// </summary>
    /// <param name="info"></param>
    public void RemoveStudent(PeopleInfo info)
    {
        // Only the first matching ID is removed, and the person stays in the people manager,
        // unlike DelAllStudent.
        for (int i = 0; i < studentsList.Count; i++)
        {
            if (info.PeoPleID == studentsList[i])
            {
                studentsList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    ///退学 删除所有的
    /// </summary>
    public void DelAllStudent()
    {
        PeoPleManager pm = Game.GameDataManager.PeopleM;
        // Each classmate is removed from the people manager as well as from this list, so their
        // PeopleInfo records are gone afterwards.
        for (int i = 0; i < studentsList.Count; i++)
        {
            pm.RemovePeoPle(studentsList[i]);
        }

        studentsList.Clear();
    }

    /// <summary>
    /// 获取学生信息
    /// </summary>
    public void GetStudentList(ref  List<CellDataInfo> peolist, PeopleInfo targetinfo)
    {
        // Classmates are generated only once: after IsHaveOpened is set, a list that later becomes
        // empty is not refilled here. targetinfo is the template passed on to GeneralStudent.
        if (studentsList.Count == 0 && !IsHaveOpened)
        {
            //第一次读取,生成一些随机的学生数据
            GeneralStudent(targetinfo);
            IsHaveOpened = true;
        }

        PeoPleManager pm = Game.GameDataManager.PeopleM;
        for (int i = 0; i < studentsList.Count; i++)
        {
            PeopleInfo info = pm.GetPeopleInfo(studentsList[i]);
            // IDs whose person fails PeopleInfo.IsCanUse are skipped but remain in the list;
            // peolist is appended to and never cleared here.
            if (PeopleInfo.IsCanUse(info))
            {
                peolist.Add(info);
            }
        }
    }

    /// <summary>
    /// 同学的人的年龄
    /// </summary>
    /// <returns></returns>
    public int GetStudentAge()
    {
        // Age is the school start age plus the full lengths of all earlier stages plus a random
        // int offset inside this stage (upper bound exclusive). With a start age of 6, a 3-year
        // kindergarten and a 6-year primary school, a primary classmate is 9 to 15. The final else
        // also covers School_null.
        int agelimit = GlobaleData.GotoSchoolAgeLimit();
        int youerYear = PeopleInfoEnum.GetSchoolYearNum(SchoolType.School_youeryuan);
        int xiaoxueYear = PeopleInfoEnum.GetSchoolYearNum(SchoolType.School_xiaoxue);
        int chuzhongYear = PeopleInfoEnum.GetSchoolYearNum(SchoolType.School_chuzhong);
        int gaozhongYear = PeopleInfoEnum.GetSchoolYearNum(SchoolType.School_gaozhong);
        int daxueYear = PeopleInfoEnum.GetSchoolYearNum(SchoolType.School_daxue);

        int age = agelimit;
        if (this.SchoolType == SchoolType.School_youeryuan)
        {
            age = agelimit + UnityEngine.Random.Range(0, 2);
        }
        else if (this.SchoolType == SchoolType.School_xiaoxue)
        {
            age = agelimit + youerYear + UnityEngine.Random.Range(0, xiaoxueYear + 1);
        }
        else if (this.SchoolType == SchoolType.School_chuzhong)
        {
            age = agelimit + youerYear + xiaoxueYear + UnityEngine.Random.Range(0, chuzhongYear + 2);
        }
        else if (this.SchoolType == SchoolType.School_gaozhong)
        {
            age = agelimit + youerYear + xiaoxueYear + chuzhongYear + UnityEngine.Random.Range(0, gaozhongYear + 3);
        }
        else
        {
            age = agelimit + youerYear + xiaoxueYear + chuzhongYear + gaozhongYear + UnityEngine.Random.Range(0, daxueYear + 4);
        }

        return age;
    }

    /// <summary>
    /// 创建学生
    /// </summary>
    /// <param name="selfinfo"></param>
    public void GeneralStudent(PeopleInfo selfinfo)
    {
        int day = Game.GameDataManager.Day;
        // A year is counted as 360 days when turning a classmate's age into a birth date.
        int yeardays = 360;
        //先删除之前的数据
        DelAllStudent();
        // Int Range excludes its upper bound, so 3 to 5 classmates are created.
        int peoplenum = UnityEngine.Random.Range(3, 6);
        for (int i = 0; i < peoplenum; i++)
        {
            //随机出姓名 星座等信息
            PeopleInfo info = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
            info.Sex = !selfinfo.Sex;
            info.SurnameId = PeopleName.RandomSurName();
            info.NameId = PeopleName.RandomName(info.Sex);
            // Birth date is today moved back by age × 360 days, then shifted by a random birthday
            // offset.
            info.DateOfBirth = GlobaleData.GetDaysByOffset(day, -GetStudentAge() * yeardays + PeopleInfoEnum.RandomBirthday());
            info.PlaceType = selfinfo.PlaceType;
            info.AddCof(selfinfo, 0);
            // Classmates share this school's type and level through CopyInfo, and BeginDay is set
            // separately because CopyInfo does not copy it.
            info.GetSchoolInfo().CopyInfo(this);
            info.GetSchoolInfo().BeginDay = BeginDay;
            info.RandAddGene();

            //个体素质计算
            for (int t = 0; t < (int)PeoAttr.PeoAttr_count; t++)
            {
                PeoAttr type = (PeoAttr)t;

                float selfvalue = (float)selfinfo.GetPeoAttr(type);

                // Each attribute is drawn from 80% to 120% of selfinfo's value. A top above 150 is
                // cut to 150, with an 8 in 100 chance of 190 instead: a value of 140 gives 112 to
                // 150, or 112 to 190.
                float minv = selfvalue * 0.80f;
                float maxv = selfvalue * 1.20f;
                //上限150，小概率突破
                if (maxv > 150)
                {
                    maxv = UnityEngine.Mathf.Min(150, maxv);
                    if (UnityEngine.Random.Range(0, 100) < 8)
                    {
                        maxv = 190;
                    }
                }

                float attrvalue = UnityEngine.Random.Range(minv, maxv);

                info.SetPeoAttr(type, attrvalue);

                //个体学力计算
                float  playerlearnvalue = selfinfo.GetLearnLevel();
                // The learn level is drawn from 80% to 120% of selfinfo's, with at least 10 as the
                // base: a value of 5 counts as 10 and gives 8 to 12.
                playerlearnvalue = UnityEngine.Mathf.Max(10, playerlearnvalue);//至少有10个学力

                float minlearn = playerlearnvalue * 0.8f;
                float maxlearn = playerlearnvalue *1.2f;

                info.SetLearnLevel(UnityEngine.Random.Range(minlearn, maxlearn));
            }

            studentsList.Add(info.PeoPleID);
        }
    }

    /// <summary>
    /// 自学
    /// </summary>
    public void SelfStudy(PeopleInfo info, float extRate)
    {
        // Type 1 is the self-study part of a step, scaled by extRate.
        StudySettlement(info, 1, extRate);
    }

    /// <summary>
    /// 学习结算
    /// </summary>
    /// <param name="info"></param>
    /// <param name="type">0是上学课堂结算（固定量）  1上课外的1（浮动按时间）</param>
    private void StudySettlement(PeopleInfo info, int type, float extrate)
    {
        int schoolyear = PeopleInfoEnum.GetSchoolYearNum(this.SchoolType);
        // A stage's maximum learn value is split evenly over schoolyear × 4 steps. For example, 6
        // years with a maximum of 240 gives 24 steps of 10; with a classroom rate of 0.9 that is 9
        // for classroom and 1 for self-study.
        int totalCount = schoolyear * 4;//该阶段循环次数
        float ktrate = 0.0f;//课堂能提供的值
        // This starting quality is always overwritten by GetSchoolLearnRate.
        float quality = 0.5f;
        GetSchoolLearnRate(SchoolType, Level, ref ktrate, ref quality);
        float kwrate = 1.0f - ktrate; //课外值
        float maxv = PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType);//该阶段满
        float vperday = maxv / totalCount; //固定学满每次学
        float ktvperday = vperday * ktrate;//课堂的
        float kwvperday = vperday - ktvperday;//自学的

        float schoollevel = info.GetStudyLevel();
        if (type == 0)
        {
            // The classroom gain is the classroom part × quality × the person's study level,
            // varied ±10%; extrate only affects the self-study branch.
            float quarlity = ktvperday * quality * schoollevel;
            float courseadd = UnityEngine.Random.Range(quarlity * 0.9f, quarlity * 1.1f);//上课的随机
            info.AddLearnLevel(courseadd);
        }
        else
        {
            float poorquality = kwvperday * quality * schoollevel * extrate;//在学校附近的
            float courseadd = UnityEngine.Random.Range(poorquality * 0.9f, poorquality * 1.1f);
            info.AddLearnLevel(courseadd);
        }
    }

    /// <summary>
    /// 复制信息
    /// </summary>
    /// <param name="other"></param>
    public void CopyInfo(SchoolInfo other)
    {
        // Only type and level are copied; start day, counter, opened flag and classmates stay as
        // they are.
        this.SchoolType = other.SchoolType;
        this.Level = other.Level;
    }


    /// <summary>
    /// 学校等级字符串
    /// </summary>
    /// <returns></returns>
    public string GetLvlStr()
    {
        string str = PeopleInfoEnum.GetSchoolLvlStr(Level);
        return str;
    }



    /// <summary>
    /// 学校 等级 信息
    /// </summary>
    /// <returns></returns>
    public override string GetName()
    {
        return PeopleInfoEnum.GetSchoolNameStr(SchoolType, Level);
    }


    /// <summary>
    /// 更换学校需要的费用
    /// </summary>
    public long GetCost()
    {
        //什么类型的学校 N年一学期

        long basiccost = 800 * 1000; //学费基础原始值
        // Level is clamped into 0..GetSchoolMaxLvl() - 1 to index the tuition tables, where level
        // 0 costs 0. The result is the table value times the years of study: a chuzhong school at
        // level 2 lasting 3 years costs 90,000 × 3 = 270,000.
        int schoolyear = PeopleInfoEnum.GetSchoolYearNum(this.SchoolType);//学制
        int lastLvl = Level;
        int maxlvl = PeopleInfoEnum.GetSchoolMaxLvl() - 1;
        lastLvl = Mathf.Min(lastLvl, maxlvl);
        lastLvl = Mathf.Max(0, lastLvl);

        // For School_null or any unlisted type, basiccost keeps its default of 800,000 per year.
        switch (this.SchoolType)
        {
            //说起来 N万
            case SchoolType.School_youeryuan:
                {
                    int[] youerCost = new int[]
                    {
                        0,//0级为空
                        ( 5 * 1000),
                        ( 20 * 1000),
                        (50 * 1000),
                        (100 * 1000),
                        (500 * 1000),
                    };
                    basiccost = youerCost[lastLvl];
                }
                break;

            //说起来N万
            case SchoolType.School_xiaoxue:
                {
                    int[] xiaoXueCost = new int[]
                    {
                        0,//0级为空
                        (  10 * 1000),
                        (  50 * 1000),
                        ( 100 * 1000),
                        ( 200 * 1000),
                        ( 800 * 1000),
                    };
                    basiccost = xiaoXueCost[lastLvl];
                }
                break;

            //说起来N十万
            case SchoolType.School_chuzhong:
                {
                    int[] Cost = new int[]
                    {
                        0,//0级为空
                        (  30 * 1000),
                        (  90 * 1000),
                        ( 150 * 1000),
                        ( 350 * 1000),
                        ( 1000 * 1000),
                    };
                    basiccost = Cost[lastLvl];
                }
                break;

            //说起来N十万
            case SchoolType.School_gaozhong:
                {
                    int[] Cost = new int[]
                    {
                        0,//0级为空
                        (  50 * 1000),
                        ( 100 * 1000),
                        ( 200 * 1000),
                        ( 450 * 1000),
                        (2000 * 1000),
                    };
                    basiccost = Cost[lastLvl];
                }
                break;

            //说起来N十万
            case SchoolType.School_daxue:
                {
                    int[] Cost = new int[]
                    {
                        0,//0级为空
                        ( 100 * 1000),
                        ( 200 * 1000),
                        ( 400 * 1000),
                        ( 800 * 1000),
                        (5000 * 1000),
                    };
                    basiccost = Cost[lastLvl];
                }
                break;
        }

        long lastCosttemp = basiccost * schoolyear;
        return lastCosttemp;
    }

    /// <summary>
    /// 学校说明
    /// </summary>
    /// <returns></returns>
    public string GetDes()
    {
        return PeopleInfoEnum.GetSchoolLvlDestr(Level);
    }

    /// <summary>
    /// 需要学力值（简化值表示）
    /// </summary>
    public long NeedLearnLevel()
    {
        // The requirement is the sum of the maximum learn values of all earlier stages, so
        // kindergarten and primary school need 0.
        long sum = 0;
        switch (this.SchoolType)
        {
            case SchoolType.School_youeryuan:
                {
                    sum = 0;
                }
                break;
            case SchoolType.School_xiaoxue:
                {
                    sum = 0;
                }
                break;
            case SchoolType.School_chuzhong:
                {
                    sum += (PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_youeryuan) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_xiaoxue));
                }
                break;
            case SchoolType.School_gaozhong:
                {
                    sum += (PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_youeryuan) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_xiaoxue) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_chuzhong));
                }
                break;
            case SchoolType.School_daxue:
                {
                    sum += (PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_youeryuan) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_xiaoxue) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_chuzhong) +
                            PeopleInfoEnum.GetSchoolLearnLvlMax(SchoolType.School_gaozhong));
                }
                break;
        }
        // The sum is scaled by 0.18 per level and truncated: level 0 needs nothing, and level 3
        // needs 54% of the sum.
        sum = (long)(Level * 0.18f * sum);
        return sum;
    }

    /// <summary>
    /// 获取辅助学课价/天
    /// </summary>
    /// <returns></returns>
    public long GetFsxMoney(int df)
    {
        // Zero or negative df costs nothing. Otherwise the price is df × (1 + 0.5 × level) × 80,
        // so df 3 at level 2 costs 3 × 2 × 80 = 480.
        if (df <= 0)
        {
            return 0;
        }
        long price= (long)(df * ((Level * 0.5f) +1.0f) * 80f);
        return price;
    }



    /// <summary>
    /// 保存
    /// </summary>
    /// <returns></returns>
    public override string Save()
    {
        // The attribute fragment ends with ">" to close the opening tag, and IsHaveOpened is
        // written as 1 or 0; these attribute names must match the ones Open reads.
        string peoattr = string.Format(" type=\"{0}\" lvl=\"{1}\" studycount=\"{2}\" begintime=\"{3}\" isopen=\"{4}\" >", (int)SchoolType, Level, StudyCount, BeginDay, IsHaveOpened ? 1 : 0);
        string peoElm = PeopleInfo.ListToString("studentlist", studentsList);

        string writeStr = string.Format("<school {0}\n{1}\n</school>", peoattr, peoElm);
        return writeStr;
    }
    /// <summary>
    /// 读取
    /// </summary>
    /// <param name="peoElm"></param>
    public override void Open(XmlElement peoElm)
    {
        // GetAttribute returns an empty string for a missing attribute, and int.Parse then throws,
        // so every attribute written by Save must be present.
        SchoolType = (SchoolType)int.Parse(peoElm.GetAttribute("type"));
        Level = int.Parse(peoElm.GetAttribute("lvl"));
        StudyCount = int.Parse(peoElm.GetAttribute("studycount"));
        BeginDay = int.Parse(peoElm.GetAttribute("begintime"));
        IsHaveOpened = int.Parse(peoElm.GetAttribute("isopen")) == 1;

        // The list is cleared before loading so that reopening a record does not append to old
        // IDs.
        studentsList.Clear();
        PeopleInfo.StringToList(peoElm.SelectSingleNode("studentlist"), ref studentsList);
    }
}
