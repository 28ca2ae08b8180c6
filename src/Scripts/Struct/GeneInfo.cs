/*
 * Tracks one gene's unlock state, level and upgrade countdown, and derives upgrade cost, duration
 * and effect value from its level and gene type. It reads and writes itself as a single XML
 * element. UnLock must run before levels mean anything. BeginUpgrade starts the countdown, and
 * each JiDuEndSettlementt call takes 90 off it, raising the level once the countdown runs out.
 */
using System.Xml;
using UnityEngine;

public class GeneInfo : CellDataInfo
{
    public GeneType Genetype
    {
        get;
        set;
    }

    public bool IsUnLock
    {
        get;
        set;
    }

    /// <summary>
    /// Remaining upgrade time, which is positive while an upgrade is running and zero or less when
    /// idle.
    /// </summary>
    public int leaveTime;
    private const int initlvl = 2586;

    public GeneInfo()
    {
    }

    /// <summary>
    /// Stored with initlvl added, so GetLevel reports 0 right after UnLock and Save writes the
    /// offset value.
    /// </summary>
    private int level;

    public int GetLevel()
    {
        return level-initlvl;
    }

    private void AddLvl()
    {
        ++level;
    }

    private void InitLevel()
    {
        level = initlvl;
    }

    public void UnLock()
    {
        InitLevel();
        IsUnLock = true;
    }

    public void BeginUpgrade(float timerate)
    {
        int updateTime = GetUpGradeCD();
        // Example: a CD of 90 with a timerate of 0.5 gives 45, which is stored as 44, so one
        // settlement of 90 finishes it.
        updateTime = (int)(timerate * updateTime);
        updateTime = Mathf.Max(1, updateTime);
        leaveTime = updateTime-1;
    }

    public int GetUpGradeCD()
    {
        // Adds 90 for each step of four levels: levels 0 to 3 give 90 and level 8 gives 270. The
        // 1440 cap is reached from level 60.
        int time = (GetLevel() / 4 + 1) * 90;
        time = Mathf.Min(60 * 24, time);
        return time;
    }

    public long GetUpGradeCost()
    {
        long cost = (GetLevel() + 1) * 55000;
        // Gene types from hs to fzl in enum order cost the most per level, cs comes next and all
        // other types the least. For example, an hs-to-fzl gene at level 0 costs 125000.
        if (GeneType.GeneType_hs<=Genetype && Genetype<=GeneType.GeneType_fzl)
        {
            cost = (GetLevel() + 1) * 125000;
        }
        else if (Genetype == GeneType.GeneType_cs)
        {
            cost = (GetLevel() + 1) * 70000;
        }
        else
        {
            cost = (GetLevel() + 1) * 20000;
        }

        return cost;
    }

    public long GetUnLockCost()
    {
        long cost = 100000;
        if (GeneType.GeneType_hs <= Genetype && Genetype <= GeneType.GeneType_fzl)
        {
            cost = 80000;
        }
        else if (Genetype == GeneType.GeneType_cs)
        {
            cost = 120000;
        }
        else
        {
            cost = 40000;
        }

        return cost;
    }

    public int GetMaxGeneLvl()
    {
        return 99;
    }

    public void JiDuEndSettlementt()
    {
        if (leaveTime > 0)
        {
            // Each settlement removes 90. Reaching zero or below adds exactly one level and clears
            // the countdown, so any overshoot is dropped.
            leaveTime -= 90;
            if (leaveTime <=0)
            {
                AddLvl();
                leaveTime = 0;
            }
        }
    }

    public int GetUpgradeTime()
    {
        if (leaveTime <= 0) return 0;
        return leaveTime;
    }

    public bool IsUpgradeFinish()
    { 
        return leaveTime <= 0;
    }

    public override string GetName()
    {
        return PeopleInfoEnum.GetGeneInfoStruct(Genetype).name;
    }

    public string GetDes()
    {
        string strdes = PeopleInfoEnum.GetGeneInfoStruct(Genetype).des;
        string strshow = string.Format(strdes, GetEffectValue());
        return strshow;
    }

    public int GetEffectValue()
    {
        int value = GetLevel();
        if (GeneType.GeneType_hs <= Genetype && Genetype <= GeneType.GeneType_fzl)
        {
        }
        else if (Genetype==GeneType.GeneType_cs)
        {
        }
        else
        {
            // Only types outside both groups are doubled. Level 60 gives 120, which is then capped
            // to 99 by GetMaxGeneLvl.
            value *= 2;
        }

        value = Mathf.Min(GetMaxGeneLvl(), value);
        return value;
    }

    public override string Save()
    {
        // These attribute names must match the ones Open reads back.
        string attachinfo = string.Format("<gene type=\"{0}\" isunlock=\"{1}\" uptime=\"{2}\" leavetime=\"{3}\" lvl=\"{4}\"></gene>",
                            (int)Genetype, IsUnLock?1:0, 0, leaveTime, level //upgradetime 弃用
             );
        return attachinfo;
    }

    public override void Open(XmlElement peoElm)
    {
        Genetype = (GeneType)int.Parse(peoElm.GetAttribute("type"));
        IsUnLock = int.Parse(peoElm.GetAttribute("isunlock"))==1;
        // GetAttribute returns an empty string for a missing attribute, so int.Parse throws unless
        // type, isunlock, uptime and lvl are present. Only leavetime is optional.
        int uptime = int.Parse(peoElm.GetAttribute("uptime"));
        if (peoElm.HasAttribute("leavetime"))
        {
            leaveTime = int.Parse(peoElm.GetAttribute("leavetime"));
        }
        level = int.Parse(peoElm.GetAttribute("lvl")); 
        // A stored uptime above 720 counts as a finished upgrade: one level is added and the
        // countdown is cleared.
        if (uptime > 60*12)
        {
            AddLvl();
            leaveTime = 0;
        }
    }
}
