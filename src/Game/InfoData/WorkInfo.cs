/*
 * Models one job held by a person: its type, seed, level, a satisfaction counter (ldmyd) and start
 * day, with level and ldmyd stored offset by private constants and read back as differences. Wages
 * and job requirements are not stored but regenerated on demand. GetWagesByLevel and
 * GetWorkTermInfoList reseed UnityEngine.Random from Seed and Worktype, so the same job yields the
 * same numbers each time, then call GlobaleData.ResetRandSeed. GetWorkTerm, IsAllFuHe and
 * GetAddWorkLearnLvl build a requirement list and test its entries against a PeopleInfo through
 * IsFuHeTerm. JiDuEndSettlement pays the person, and Save and Open round-trip the fields as XML
 * attributes.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WorkInfo: CellDataInfo
{
    /// <summary>
    /// Starts with no job at visible level 0. IsListShow is true, so GetWorkTerm does not append
    /// the ldmyd segment.
    /// </summary>
    public WorkInfo()
    {
        Worktype = WorkType.WorkType_null;
        InitLevel();
        IsListShow = true;
    }

    public WorkType Worktype
    {
        get;set;
    }

    /// <summary>
    /// Combined with Worktype to seed UnityEngine.Random, so two jobs of the same type differ only
    /// through this value. Changing it changes both wages and requirements.
    /// </summary>
    public int Seed
    {
        get;set;
    }

    //等级
    private const int initlvl = 75329;
    /// <summary>
    /// Holds initlvl plus the visible level, and GetLevel subtracts the constant, so a fresh job
    /// reads 0. Save writes this raw value and Open reads it back unchanged, so both must use the
    /// same offset.
    /// </summary>
    private int level = 75329;
    public int GetLevel()
    {
        return level - initlvl;
    }
    void AddLvl()
    {
        level += 1;
    }
    void InitLevel()
    {
        level = initlvl;
    }
    /// <summary>
    /// Sets the visible level: SetUseLvl(3) stores initlvl + 3, so GetLevel returns 3.
    /// </summary>
    public void SetUseLvl(int lv)
    {
        level = lv + initlvl;
    }

    //满意度
    private const int initmyd = 3467;
    /// <summary>
    /// Uses the same offset scheme as level. ManYiDu returns ldmyd minus initmyd, ResetMyd brings
    /// it back to 0, and AddManYiDu moves it by the given amount without clamping.
    /// </summary>
    private int ldmyd = 3467;
    public int ManYiDu()
    {
        return ldmyd - initmyd;
    }
    void ResetMyd()
    {
        ldmyd = initmyd;
    }
    //开始工作的时间
    public int BeginWorkTime
    {
        get; set;
    }

    /// <summary>
    /// True for a freshly constructed job; CopyInfo clears it, which makes GetWorkTerm show ldmyd
    /// progress.
    /// </summary>
    public bool IsListShow
    {
        get; set;
    }

    /// <summary>
    /// Counts whole days since BeginWorkTime, and D2 pads the count to two digits. For curday 12
    /// and BeginWorkTime 7 the result is the text for id 150, a space, "05", then the text for id
    /// 122.
    /// </summary>
    public string GetEnteyTimeStr(int curday)
    {
        int d = curday - BeginWorkTime;
        return string.Format("{2} {0:D2}{1}", d, LgManager.GetLgById(122), LgManager.GetLgById(150));
    }

    /// <summary>
    /// The one-time jobs, workType_paobu through workType_majiang, are tested as a numeric range,
    /// so they must stay contiguous in WorkType. They show no level, while other jobs get the
    /// LgManager level text in parentheses.
    /// </summary>
    public override string GetName()
    {
        if (Worktype == WorkType.WorkType_null)
        {
            return "---";
        }
        //一次性工作
        if (WorkType.workType_paobu <= Worktype && Worktype <= WorkType.workType_majiang)
        {
            return PeopleInfoEnum.GetWorkType(Worktype);
        }

        string ls = LgManager.GetLvlStr(GetLevel());
        return string.Format("{0}({1})", PeopleInfoEnum.GetWorkType(Worktype), ls);
    }

    public string GetDes()
    {
        return PeopleInfoEnum.GetWorkDesType(Worktype);
    }

    /// <summary>
    /// Copies type, raw level and seed but keeps this object's ldmyd and BeginWorkTime. Clearing
    /// IsListShow makes GetWorkTerm show ldmyd progress for the copy.
    /// </summary>
    public void CopyInfo(WorkInfo other)
    {
        Worktype = other.Worktype;
        level = other.level;
        Seed = other.Seed;
        IsListShow = false;
    }

    public void AddManYiDu(int v)
    {
        ldmyd += v;
    }

    /// <summary>
    /// Fixed at 100. GetWorkTerm colors the ldmyd segment green once ManYiDu reaches this value.
    /// </summary>
    public int GetManYiDuMax()
    {
        int max = 100;
        return max;
    }

    /// <summary>
    /// Raising the level restarts ldmyd from 0.
    /// </summary>
    public void UpLvl()
    {
        AddLvl();
        ResetMyd();
    }

    //工资
    public long GetWages()
    {
        // Returns wages at the current visible level; GetWagesByLevel holds the formula.
        return GetWagesByLevel(GetLevel());
    }

    //结算工资，提升能力相关属性等
    public void JiDuEndSettlement(PeopleInfo peo,int day)
    {

        // Pays three times the per-level wage, billed as wages. With no job nothing is paid, but
        // the random growth below still runs.
        if (Worktype != WorkType.WorkType_null)
        {
            peo.AddMoney(3* GetWages(),BillType.BillType_wages);
        }

        // Only non-player people get random growth. Range(0, PeoAttr_count) can pick any attribute
        // index because the int maximum is exclusive. A 20% roll adds 2 to 6 to that attribute,
        // and a separate 50% roll adds 30 to 99 learn level.
        if (!peo.IsPlayer())
        {
            int attridx = UnityEngine.Random.Range(0, (int)PeoAttr.PeoAttr_count);
            if (UnityEngine.Random.Range(0, 100) < 20)
            {
                peo.AddPeoAttr((PeoAttr)attridx, UnityEngine.Random.Range(2, 7));
            }

            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                peo.AddLearnLevel(UnityEngine.Random.Range(30, 100));
            }
        }
    }

    //选择活动增加的知识
    public int GetAddWorkLearnLvl(PeopleInfo selfpeo)
    {
        // Reads the zhishi requirement of the current and next level; when a list has no such
        // term, the defaults 10 and 100 are used. Both calls reseed UnityEngine.Random.
        int lvl = GetLevel();
        List<WorkTermInfo> lst = new List<WorkTermInfo>();
        GetWorkTermInfoList(ref lst, Seed, Worktype, lvl);

        List<WorkTermInfo> nextlst = new List<WorkTermInfo>();
        GetWorkTermInfoList(ref nextlst, Seed, Worktype, lvl + 1);
        //上一级前置需求要求的知识
        int beforzhishi = 10;
        for (int i = 0; i < lst.Count; i++)
        {
            WorkTermInfo info = lst[i];
            if (info.worktermtype == WorkTermType.WorkTermType_zhishi)
            {
                beforzhishi = info.num;
                break;
            }
        }
        //下一级的前置需求要求的知识
        int aterzhishi = 100;
        for (int i = 0; i < nextlst.Count; i++)
        {
            WorkTermInfo info = nextlst[i];
            if (info.worktermtype == WorkTermType.WorkTermType_zhishi)
            {
                aterzhishi = info.num;
                break;
            }
        }

        // The gap is floored at 100. For example, requirements of 2000 and 2400 give 400, and with
        // realfac 0.1 the factor falls between 0.09 and 0.11, so addv lands near 36 to 44.
        int cha = aterzhishi - beforzhishi;
        cha = Mathf.Max(100,cha);

        float basefac = 0.01f;
        // realfac comes from GlobaleData.LinearFunc, given the level range 0 to GetWorkMaxLvl()-1,
        // the values 0.18 and basefac 0.01, and the current level.
        float realfac = GlobaleData.LinearFunc(0, PeopleInfoEnum.GetWorkMaxLvl() - 1, 0.18f, basefac, lvl);

        int addv = (int)(cha* UnityEngine.Random.Range(realfac * 0.9f, realfac * 1.1f));
        // The result is at least 10 and at most a random cap of 100 to 119, so the upper bound can
        // differ between calls.
        addv = Mathf.Max(10, addv);

        addv = Mathf.Min(UnityEngine.Random.Range(100, 120), addv);
        return addv;
    }

    //获得工作前置条件
    public string GetWorkTerm(PeopleInfo selfpeo,int lvl)
    {
        // With no requirements, the text for id 148 is returned instead of an empty string.
        List<WorkTermInfo> lst = new List<WorkTermInfo>();
        GetWorkTremList(ref lst, lvl);
        if (lst.Count == 0)
        {
            return LgManager.GetLgById(148);
        }
        string greencolor = GlobaleData.GetNormalColorHex();
        string redcolor = GlobaleData.GetRedColorHex();
        string retstr = string.Empty;
        for (int i = 0; i < lst.Count; i++)
        {
            WorkTermInfo info = lst[i];
            bool isfuhe = IsFuHeTerm(info, selfpeo);
            // Appends each term after a space, green if the person meets it and red otherwise.
            retstr = string.Format("{0} {1}",retstr, GetTermStr(isfuhe, info));
        }

        // Copied jobs (IsListShow false) also show ldmyd against GetManYiDuMax.
        if (!IsListShow)
        {
            int ymd = ManYiDu();
            int max = GetManYiDuMax();
            string fc = ymd >= max ? greencolor : redcolor;
            retstr = string.Format("{0}「<color={1}>{2}{3}/{4}</color>」", retstr, fc, PeopleInfoEnum.GetWorkTermType(WorkTermType.WorkTermType_manyidu), ymd, max);
        }

        return retstr;
    }

    /// <summary>
    /// Formats one term. Age shows its number with a trailing minus because IsFuHeTerm treats it as
    /// a maximum, and xueli shows the XueLiType name. Sport terms show only their name, and every
    /// other term shows its number with a plus as a minimum.
    /// </summary>
    static public string GetTermStr(bool isfuhe, WorkTermInfo info)
    {
        string greencolor = GlobaleData.GetNormalColorHex();
        string redcolor = GlobaleData.GetRedColorHex();
        string fc = isfuhe ? greencolor : redcolor;
        WorkTermType type = info.worktermtype;
        string ts = PeopleInfoEnum.GetWorkTermType(type);
        if (type == WorkTermType.WorkTermType_age)
        {
            return string.Format("「<color={0}>{1}{2}-</color>」 ", fc, ts, info.num);
        }
        else if (type == WorkTermType.WorkTermType_xueli)
        {
            return string.Format("「<color={0}>{1}{2}+</color>」 ", fc, ts, PeopleInfoEnum.GetXueLiType((XueLiType)info.num));
        }
        else if (WorkTermType.WorkTermType_yundong_FIRST <= type&& type <= WorkTermType.WorkTermType_yundong_LAST)
        {
            return string.Format("「<color={0}>{1}</color>」 ", fc, ts);
        }
        return string.Format("「<color={0}>{1}{2}+</color>」 ", fc, ts, info.num);
    }

    /// <summary>
    /// Terms below WorkTermType_xueli are cast straight to PeoAttr, so those WorkTermType values
    /// must match PeoAttr. Age passes when the person's age is at most num, while xueli and zhishi
    /// pass when the person's value is at least num, and manyidu always passes here. Any other type
    /// is read as a sport: its offset from yundong_FIRST becomes a YunDongType, and it passes only
    /// when the family's level for it reaches GetMaxLevel minus 1, ignoring num.
    /// </summary>
    static public bool IsFuHeTerm(WorkTermInfo info, PeopleInfo peoinfo)
    {
        WorkTermType type = info.worktermtype;
        int v = info.num;
        if (type < WorkTermType.WorkTermType_xueli)
        {
            int pv = (int)peoinfo.GetPeoAttr((PeoAttr)type);
            if (pv < v)
            {
                return false;
            }
        }
        else  if (type == WorkTermType.WorkTermType_age)
        {
            int pv = peoinfo.Age();
            if (v < pv)
            {
                return false;
            }
        }
        else if (type == WorkTermType.WorkTermType_xueli)
        {
            int pv = (int)peoinfo.XueLi;
            if (pv < v)
            {
                return false;
            }
        }
        else if (type == WorkTermType.WorkTermType_zhishi)
        {
            int pv = (int)peoinfo.GetLearnLevel();
            if (pv < v)
            {
                return false;
            }
        }
        else  if (type != WorkTermType.WorkTermType_manyidu)
        {
            YunDongType ytype = (YunDongType)(type - WorkTermType.WorkTermType_yundong_FIRST);
            YunDongInfo yinfo = Game.GameDataManager.FamilyM.GetYungDongInfo(ytype);
            int maxlvl = YunDongInfo.GetMaxLevel(ytype) - 1;
            if (maxlvl <= yinfo.Level)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stops at the first failing term, and an empty list counts as met. ldmyd is not part of this
    /// check.
    /// </summary>
    public bool IsAllFuHe(PeopleInfo peoinfo,int lvl)
    {
        List<WorkTermInfo> lst = new List<WorkTermInfo>();
        GetWorkTremList(ref lst, lvl);
        for (int i = 0; i < lst.Count; i++)
        {
            WorkTermInfo info = lst[i];
            if (!IsFuHeTerm(info, peoinfo))
            {
                return false;
            }
        }
        return true;
    }


    public long GetWagesByLevel(int lvl)
    {
        // Reseeding with Seed + Worktype makes baseval identical on every call for this job. The
        // int Range calls below exclude their maximum.
        UnityEngine.Random.InitState(Seed + (int)Worktype);
        long baseval = 1;
        long lvlup = 10;
        // A type with no case keeps baseval 1, which rounds down to 0 below, so it earns lvl * 10.
        // One-time jobs have a fixed base and no level growth.
        switch (Worktype)
        {
            case WorkType.WorkType_null:
                baseval = 0;
                lvlup = 0;
                break;
            case WorkType.WorkType_chushi:
                baseval = UnityEngine.Random.Range(3500, 4500);
                lvlup = 1000;
                break;
            case WorkType.WorkType_yibangongren:
                baseval = UnityEngine.Random.Range(3000, 4000);
                lvlup = 800;
                break;
            case WorkType.WorkType_xiaoxuelaoshi:
                baseval = UnityEngine.Random.Range(4000,  5000);
                lvlup = 1200;
                break;
            case WorkType.WorkType_chuzhonglaoshi:
                baseval = UnityEngine.Random.Range(5500, 6500);
                lvlup = 1500;
                break;
            case WorkType.WorkType_gaozhonglaoshi:
                baseval = UnityEngine.Random.Range(7000, 8000);
                lvlup = 2000;
                break;
            case WorkType.WorkType_daxuelaoshi:
                baseval = UnityEngine.Random.Range(8000, 9000);
                lvlup = 2500;
                break;
            case WorkType.WorkType_daxuejiaoshou:
                baseval = UnityEngine.Random.Range(10000, 12000);
                lvlup = 3500;
                break;
            case WorkType.WorkType_hushi:
                baseval = UnityEngine.Random.Range(3500, 4500);
                lvlup = 700;
                break;
            case WorkType.WorkType_yisheng:
                baseval = UnityEngine.Random.Range(5000, 6000);
                lvlup = 1100;
                break;
            case WorkType.WorkType_xiaoshourenyuan:
                baseval = UnityEngine.Random.Range(2800, 3500);
                lvlup = 500;
                break;
            case WorkType.WorkType_xiaoshoujingli:
                baseval = UnityEngine.Random.Range(4500, 5500);
                lvlup = 800;
                break;
            case WorkType.WorkType_bumenjingli:
                baseval = UnityEngine.Random.Range(6500, 7500);
                lvlup = 1200;
                break;
            case WorkType.WorkType_chengxuyuan:
                baseval = UnityEngine.Random.Range(7000, 8000);
                lvlup = 2000;
                break;
            case WorkType.WorkType_youxicehua:
                baseval = UnityEngine.Random.Range(5500, 7000);
                lvlup = 1500;
                break;
            case WorkType.WorkType_meigong:
                baseval = UnityEngine.Random.Range(5500, 6500);
                lvlup = 1400;
                break;
            case WorkType.WorkType_siji:
                baseval = UnityEngine.Random.Range(4500, 5500);
                lvlup = 700;
                break;
            case WorkType.WorkType_putonggongwuyuan:
                baseval = UnityEngine.Random.Range(3000, 4000);
                lvlup = 400;
                break;
            case WorkType.WorkType_qingjiegong:
                baseval = UnityEngine.Random.Range(1500,1850);
                lvlup = 200;
                break;
            case WorkType.WorkType_fuwuyuan:
                baseval = UnityEngine.Random.Range(2500, 3000);
                lvlup = 350;
                break;
            case WorkType.WorkType_kuaiji:
                baseval = UnityEngine.Random.Range(2800, 3000);
                lvlup = 600;
                break;
            case WorkType.WorkType_jingcha:
                baseval = UnityEngine.Random.Range(2500, 3000);
                lvlup = 800;
                break;
            case WorkType.workType_jianhuangshi:
                baseval = UnityEngine.Random.Range(2500, 3000);
                lvlup = 500;
                break;
            case WorkType.workType_zhubo:
                baseval = UnityEngine.Random.Range(2000, 3000);
                lvlup = 1300;
                break;
            case WorkType.workType_yanyuan:
                baseval = UnityEngine.Random.Range(3000, 4000);
                lvlup = 1000;
                break;
            case WorkType.workType_paobu:
                baseval = 150000;
                lvlup = 0;
                break;
            case WorkType.workType_xiangqi:
                baseval = 200000;
                lvlup = 0;
                break;
            case WorkType.workType_weiqi:
                baseval = 250000;
                lvlup = 0;
                break;
            case WorkType.workType_wushu:
                baseval = 230000;
                lvlup = 0;
                break;
            case WorkType.workType_pingpang:
                baseval = 150000;
                lvlup = 0;
                break;
            case WorkType.workType_yujia:
                baseval = 180000;
                lvlup = 0;
                break;
            case WorkType.workType_puke:
                baseval = 180000;
                lvlup = 0;
                break;
            case WorkType.workType_majiang:
                baseval = 180000;
                lvlup = 0;
                break;
        }

        // Rounds the base down to a multiple of 50 before adding growth.
        baseval = baseval / 50 * 50;

        GlobaleData.ResetRandSeed();
        // For example, a chushi base roll of 4123 becomes 4100, and level 2 gives 4100 + 2*1000 =
        // 6100.
        return baseval + lvl * lvlup;
    }

    /// <summary>
    /// Appends a new WorkTermInfo without clearing the list, so every caller here passes a new
    /// list.
    /// </summary>
    static public void AddTerm(WorkTermType type, int v, ref List<WorkTermInfo> termlist)
    {
        WorkTermInfo info = new WorkTermInfo(type, v);
        termlist.Add(info);
    }

    //获得工作前置条件
    static public void GetWorkTermInfoList(ref List<WorkTermInfo> termlist, int seed, WorkType type, int worklvl)
    {
        // This seed, seed + 99*(type+1), differs from the wage seed. The number and order of
        // Random.Range calls below fix every value, so inserting or reordering a call shifts all
        // later requirements for that type.
        UnityEngine.Random.InitState(seed + 99 * ((int)type + 1));

        int lvl = worklvl;

        int val = 0;

        int workmaxlvl = PeopleInfoEnum.GetWorkMaxLvl();
        float linefac = 3;
        // linefactor starts at 3 / GetWorkMaxLvl() and grows by lvl*0.05 once lvl reaches that
        // maximum. worklvlpro uses integer division, so lvl 7 with a school maximum of 5 gives 7/6
        // = 1. Together with XueLi_daxue these feed FamilyManager.GetLearnLvlByXueLi, which gives
        // the base for the zhishi term.
        float linefactor = linefac / workmaxlvl;
        int schoolmaxlvl = 1 + PeopleInfoEnum.GetSchoolMaxLvl();
        int worklvlpro = lvl / schoolmaxlvl;
        if (workmaxlvl <= lvl)
        {
            linefactor += lvl * 0.05f;
        }
        float modf = lvl * linefactor;
        int zhishiruxuelvl = FamilyManager.GetLearnLvlByXueLi(XueLiType.XueLi_daxue, worklvlpro, modf);
        float addfac = 0.5f;
        switch (type)
        {
            case WorkType.WorkType_null:
                {
                    addfac = 0f;
                }
                break;
            case WorkType.WorkType_chushi:
                {
                    // Each attribute requirement is a base roll plus a per-level slope. At lvl 3,
                    // Range(50,60) gives 50 to 59 and Range(2,5) gives 2 to 4, so the term is 56
                    // to 71. addfac scales the zhishi term built below.
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.2f;
                }
                break;
            case WorkType.WorkType_yibangongren:
                {
                    val = UnityEngine.Random.Range(40, 50) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.2f;
                }
                break;
            case WorkType.WorkType_xiaoxuelaoshi:
                {
                    val = UnityEngine.Random.Range(50, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    // The xueli requirement is a fixed XueLiType value rather than a roll.
                    AddTerm(WorkTermType.WorkTermType_xueli, 3, ref termlist);

                    addfac = 0.3f;
                }
                break;
            case WorkType.WorkType_chuzhonglaoshi:
                {
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(55, 65) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    AddTerm(WorkTermType.WorkTermType_xueli, 4, ref termlist);
                    addfac = 0.5f;
                }
                break;
            case WorkType.WorkType_gaozhonglaoshi:
                {
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    AddTerm(WorkTermType.WorkTermType_xueli, 5, ref termlist);
                    addfac = 0.8f;
                }
                break;
            case WorkType.WorkType_daxuelaoshi:
                {
                    val = UnityEngine.Random.Range(80, 90) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(80, 90) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    AddTerm(WorkTermType.WorkTermType_xueli, 5, ref termlist);
                    addfac = 1;
                }
                break;
            case WorkType.WorkType_daxuejiaoshou:
                {
                    val = UnityEngine.Random.Range(90, 100) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(90, 100) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_ms, val, ref termlist);
                    AddTerm(WorkTermType.WorkTermType_xueli, 5, ref termlist);
                    addfac = 1.3f;
                }
                break;
            case WorkType.WorkType_hushi:
                {
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_yz, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    addfac = 0.3f;
                }
                break;
            case WorkType.WorkType_yisheng:
                {
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    addfac = 0.63f;
                }
                break;
            case WorkType.WorkType_xiaoshourenyuan:
                {
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_qs, val, ref termlist);
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_yz, val, ref termlist);
                    addfac = 0.25f;
                }
                break;
            case WorkType.WorkType_xiaoshoujingli:
                {
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_qs, val, ref termlist);
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    addfac = 0.35f;
                }
                break;
            case WorkType.WorkType_bumenjingli:
                {
                    val = UnityEngine.Random.Range(80, 90) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_qs, val, ref termlist);
                    val = UnityEngine.Random.Range(40, 50) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_ms, val, ref termlist);
                    addfac = 0.4f;
                }

                break;
            case WorkType.WorkType_chengxuyuan:
                {
                    val = UnityEngine.Random.Range(90, 100) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    addfac = 0.7f;
                }
                break;
            case WorkType.WorkType_youxicehua:
                {
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    addfac = 0.6f;
                }
                break;
            case WorkType.WorkType_meigong:
                {
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    addfac = 0.6f;
                }
                break;
            case WorkType.WorkType_siji:
                {
                    val = UnityEngine.Random.Range(40, 50) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.26f;
                }
                break;
            case WorkType.WorkType_putonggongwuyuan:
                {
                    val = UnityEngine.Random.Range(40, 50) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.3f;
                }
                break;
            case WorkType.WorkType_qingjiegong:
                {
                    val = UnityEngine.Random.Range(10, 20) + UnityEngine.Random.Range(3, 6) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    addfac = 0.05f;
                }
                break;
            case WorkType.WorkType_fuwuyuan:
                {
                    val = UnityEngine.Random.Range(20, 30) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.1f;
                }
                break;
            case WorkType.WorkType_kuaiji:
                {
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    addfac = 0.3f;
                }
                break;
            case WorkType.WorkType_jingcha:
                {
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_zs, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_yz, val, ref termlist);
                    val = UnityEngine.Random.Range(60, 70) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    addfac = 0.4f;
                }
                break;
            case WorkType.workType_jianhuangshi:
                {
                    val = UnityEngine.Random.Range(40, 50) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_lx, val, ref termlist);
                    val = UnityEngine.Random.Range(50, 60) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_jk, val, ref termlist);
                    addfac = 0.27f;
                }
                break;
            case WorkType.workType_zhubo:
                {
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_yz, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_ms, val, ref termlist);
                    addfac = 0.3f;
                }
                break;
            case WorkType.workType_yanyuan:
                {
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_yz, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_ms, val, ref termlist);
                    val = UnityEngine.Random.Range(70, 80) + UnityEngine.Random.Range(2, 5) * lvl;
                    AddTerm(WorkTermType.WorkTermType_qs, val, ref termlist);
                    addfac = 0.5f;
                }
                break;
            default:
                break;
        }
        // One-time jobs get a single sport term with num 0 and no zhishi term. The mapping relies
        // on the one-time WorkType values and the sport WorkTermType values being in the same
        // order.
        if (WorkType.workType_paobu <= type && type <= WorkType.workType_majiang)
        {
            WorkTermType ytype = type - WorkType.workType_paobu + WorkTermType.WorkTermType_yundong_FIRST;
            AddTerm(ytype, 0, ref termlist);
        }
        else
        {
            // The zhishi term is the base times addfac, jittered by Range(-dlt, dlt) with dlt at
            // least 600, floored at 1000 and rounded down to 200. For example, base 20000 with
            // addfac 0.3 gives 6000 and dlt = max(600, 480) = 600, so val ends between 5400 and
            // 6599, and 6350 becomes 6200.
            val = (int)(zhishiruxuelvl * addfac);
            int dlt = (int)(val * 0.08f);
            dlt = Mathf.Max(600, dlt);
            val += UnityEngine.Random.Range(-dlt, dlt);

            val = Mathf.Max(val, 1000);
            val = val / 200 * 200;
            // Cleaners below level 5 get no zhishi term. For WorkType_null, addfac 0 gives 0
            // before jitter, and the 1000 floor still adds a term of 1000.
            if (type == WorkType.WorkType_qingjiegong && lvl < 5)
            {
                val = 0;
            }
            if (0 < val)
            {
                AddTerm(WorkTermType.WorkTermType_zhishi, val, ref termlist);
            }
        }

        // Runs only after every roll for the list has been made.
        GlobaleData.ResetRandSeed();
    }


    /// <summary>
    /// Builds the list from this job's Seed and Worktype.
    /// </summary>
    public void GetWorkTremList(ref List<WorkTermInfo> termlist, int lvl)
    {
        GetWorkTermInfoList(ref termlist, Seed, Worktype, lvl);
    }

    //Save
    public override string Save()
    {
        // Writes raw level and ldmyd with their offsets included; IsListShow is not stored.
        string str = string.Format("<work type=\"{0}\" seed=\"{1}\" lvl=\"{2}\" myd=\"{3}\" begintime=\"{4}\"></work>",
            (int)(Worktype), Seed, level, ldmyd,BeginWorkTime);
        return str;
    }
    //Load
    public override void Open(XmlElement peoElm)
    {
        // Each attribute must hold an integer, or int.Parse throws. IsListShow keeps its
        // constructor value of true.
        Worktype = (WorkType)int.Parse(peoElm.GetAttribute("type"));
        Seed = int.Parse(peoElm.GetAttribute("seed"));
        level = int.Parse(peoElm.GetAttribute("lvl"));
        ldmyd = int.Parse(peoElm.GetAttribute("myd"));
        BeginWorkTime = int.Parse(peoElm.GetAttribute("begintime"));
    }
}
