/*
 * Holds one business's state: its type, whether it is unlocked, a level, and the game day on which
 * a running upgrade ends. The level is stored with an offset that GetLevel removes, so a fresh or
 * newly unlocked business reads as level 1. BeginUpgrade sets the end day from the level's
 * cooldown. The quarterly JiDuEndSettlementt pays profit to the player's own PeopleInfo, then
 * raises the level once that day is reached. Profit, upgrade cost and unlock cost all derive from
 * GetProfitMoney_int, and Save and Open persist the raw fields.
 */
using BigInteger2;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;


//工作单位信息

public class ProduceInfo : CellDataInfo
{

    /// <summary>
    /// Game day on which an upgrade finishes; 0 means no upgrade is running.
    /// </summary>
    private int upgradeEndTime;
    /// <summary>
    /// Offset removed by GetLevel; the raw level starts at 1480, so the visible level starts at 1.
    /// </summary>
    private const int initlvl = 1479;
    private int level;

    public ProduceInfo()
    {
        this.IsUnLock = false;
        this.InitLevel();

    }

    public ProduceType Producetype
    {
        get;
        set;
    }

    //获取解锁状态
    public bool IsUnLock
    {
        get;
        set;
    }

    //取得表示的等级
    public int GetLevel()
    {
        // Raw level minus the offset, e.g. 1480 gives 1.
        return this.level - initlvl;
    }

    //增加一级
    private void AddLvl()
    {
        // Called only from JiDuEndSettlementt, once an upgrade's end day is reached.
        this.level++;
    }

    //初始化等级为1
    private void InitLevel()
    {
        this.level = 1480;//level对应dayInfo.是1480才对应dayinfo的1
    }
    //重置等级，自动解锁。
    public void UnLock()
    {

        // Unlocking always resets the level to 1, even if the business had gained levels before.
        this.InitLevel();
        this.IsUnLock = true;
    }

    //开始升级
    public void BeginUpgrade(float timerate)
    {

        int day = GetUpGradeCD();
        // timerate scales the cooldown, and the result is at least one day. For example, a 180-day
        // cooldown at 0.5 gives 90 days, ending on today + 89 because the current day counts as
        // the first. Calling this again overwrites a running upgrade's end day.
        day = (int)(timerate * day);
        day = Mathf.Max(1, day);
        this.upgradeEndTime = Game.GameDataManager.Day + day - 1;
    }

    //获取升级到最大等级需要多少天
    public int MaxDay()
    {
        return GetCDByLvl(GetMaxGeneLvl());
    }

    //获取等级tlvl需要多少天
    public int GetCDByLvl(int lvl)
    {
        lvl = Mathf.Min(GetMaxGeneLvl(), lvl);

        // The cooldown grows by 180 days every 4 levels, with the level capped at 199. Levels 0 to
        // 3 need 180 days, level 9 needs 540 and the cap needs 9000.
        int ret = (lvl / 4 + 1) * 90 * 2;

        return ret;
    }

    //获取升级需要多少天
    public int GetUpGradeCD()
    {
        int templvl = GetLevel();
        //让月份的数量，随着等级增加
        int ret = GetCDByLvl( templvl); 

        return ret;
    }

    //获取产业最大等级，防止等级+1时，收入大于消耗
    public int GetMaxGeneLvl()
    {
        // 199 is the highest level used by cooldown and profit; higher levels reuse its values.
        return 200-1;
    }



    //获取升级消耗的费用,变小一点
    public long GetUpGradeCost()
    {
        int templvl = GetLevel();

        // Blends two figures: current profit times (1 + level/3), and the profit two levels up
        // times (2 + level/4), both with integer division. At level 1 these are profit(1) × 1 and
        // profit(3) × 2.
        long capital = this.GetProfitMoney_int(templvl) * (1 + templvl / 3);
        long nextcapital = this.GetProfitMoney_int(templvl + 2) * (2 + templvl / 4);//下次升到templvl+1时，赚的钱，应多于这一次赚的钱

        // Halves each figure and sums them, then rounds down to a multiple of 100, with a floor of
        // 1000.
        long capitaltmp = (capital / 2 + nextcapital / 2 )/ 100 * 100 ;

        capitaltmp = (long)Mathf.Max(1000, capitaltmp);


        return capitaltmp;
    }
    //当前等级赚多少钱
    public BigInteger GetProfitMoney()
    {
        int templvl = GetLevel();
        return this.GetProfitMoney_int(templvl);
    }
    //解锁费用
    public BigInteger GetUnLockCost()
    {
        
        // Based on level-2 profit, multiplied by 9 for type 0 up to 18 for type 9; any other type
        // uses 8.
        long prift = GetProfitMoney_int(2);
        int rate = 8;
        switch (this.Producetype)
        {
            case ProduceType.ProduceType_0: rate = 9; break;
            case ProduceType.ProduceType_1: rate = 10; break;
            case ProduceType.ProduceType_2: rate = 11; break;
            case ProduceType.ProduceType_3: rate = 12; break;
            case ProduceType.ProduceType_4: rate = 13; break;
            case ProduceType.ProduceType_5: rate = 14; break;
            case ProduceType.ProduceType_6: rate = 15; break;
            case ProduceType.ProduceType_7: rate =16; break;
            case ProduceType.ProduceType_8: rate = 17; break;
            case ProduceType.ProduceType_9: rate = 18; break;
        }
        return new BigInteger(prift *rate);


    }




    //季度末进行收益结算
    public void JiDuEndSettlementt()
    {
        //收入
        if (IsUnLock)
        {
            // Income goes to the player's own PeopleInfo, only when the business is unlocked and
            // PeopleInfo.IsCanUse accepts that info.
            PeopleInfo info = Game.GameDataManager.GetSelfInfo();
            if (PeopleInfo.IsCanUse(info))
            {
                BigInteger money = this.GetProfitMoney();
                // Any nonzero end day counts as upgrading here, including one already reached,
                // because the payout is decided before the level-up below. The quarter in which an
                // upgrade ends therefore pays 1× at the old level.
                if (0 < this.upgradeEndTime)
                {
                    info.AddMoney(money, BillType.BillType_othershouru); //如果在升级，只获得基础收入
                }
                else
                {
                    info.AddMoney(money * 3, BillType.BillType_othershouru); //不在升级，获得3倍收入
                }

            }

        }

        //检测是否要升级了
        if (0 < this.upgradeEndTime)
        {
            int day = Game.GameDataManager.Day;
            int over = this.upgradeEndTime - day;
            // Once the end day is reached, the level rises by one and the timer clears, so each
            // upgrade adds exactly one level.
            if (over <= 0)
            {
                this.AddLvl();
                this.upgradeEndTime = 0;
            }
        }
    }


    //取得升级剩余时间；
    public int GetUpgradeTime()
    {
        int day = Game.GameDataManager.Day;
        int over = this.upgradeEndTime - day;
        // Also returns 0 when no upgrade is running, since the end day is then 0.
        if (over <= 0)
        {
            return 0;
        }

        return over;
    }

    //取得升级状态是否完成了
    public bool IsUpgradeFinish()
    {
        int day = Game.GameDataManager.Day;
        int over = this.upgradeEndTime - day;
        // True both when an upgrade has reached its end day and when none is running.
        if (over <= 0)
        {
            return true;
        }
        return false;
    }



    //获取名字
    public override string GetName()
    {
       
        return PeopleInfoEnum.GetProduceName(this.Producetype);

    }

    //每秒赚多少钱
    public long GetPerSecondsProfit()
    {
        return 0;
    }

    //获取图标
    public string GetIconFile()
    {
        switch (this.Producetype)
        {
            case ProduceType.ProduceType_0:
                return "produce/dangao";
            case ProduceType.ProduceType_1:
                return "produce/chaoshi";
            case ProduceType.ProduceType_2:
                return "produce/fuzhuang";
            case ProduceType.ProduceType_3:
                return "produce/game";
            case ProduceType.ProduceType_4:
                return "produce/hotel";
            case ProduceType.ProduceType_5:
                return "produce/yiyuan";
            case ProduceType.ProduceType_6:
                return "produce/xuexiao";
            case ProduceType.ProduceType_7:
                return "produce/paoche";
            case ProduceType.ProduceType_8:
                return "produce/meikuang";
            case ProduceType.ProduceType_9:
                return "produce/shiyou";
            default: 
                return "produce/dangao"; 
            

        }
    }

    //获取产业templvl赚多少钱
    public long GetProfitMoney_int(int templvl)
    {

        //每天赚多少钱
        int basemoney = 5;
        int addmoney = 5;
        // Per-type base and step; unlisted types use 5 and 5.
        switch (Producetype)
        {
            case ProduceType.ProduceType_0: basemoney= 1000;
                addmoney = 800;
                break;
            case ProduceType.ProduceType_1:
                basemoney = 1200;
                addmoney = 1200;
                break;
            case ProduceType.ProduceType_2:
                basemoney = 1500;
                addmoney = 1550;
                break;
            case ProduceType.ProduceType_3:
                basemoney = 1800;
                addmoney = 1750;
                break;
            case ProduceType.ProduceType_4:
                basemoney = 2100;
                addmoney = 1950;
                break;
            case ProduceType.ProduceType_5:
                basemoney = 2500;
                addmoney = 2100;
                break;
            case ProduceType.ProduceType_6:
                basemoney = 500;
                addmoney = 2300;
                break;
            case ProduceType.ProduceType_7:
                basemoney = 2800;
                addmoney = 2500;
                break;
            case ProduceType.ProduceType_8:
                basemoney = 3200;
                addmoney = 2800;
                break;
            case ProduceType.ProduceType_9:
                basemoney = 3500;
                addmoney = 3300;
                break;
        }
        long lvl2money= basemoney + addmoney;

       int maxgenlvl =  GetMaxGeneLvl();
        templvl = Mathf.Min(maxgenlvl, templvl);

        // GlobaleData.LinearFunc gets the points (1, base) and (2, base + step) and the level
        // capped at 199; the result is truncated to long.
        long ret = (long)GlobaleData.LinearFunc(1f, 2f, basemoney, lvl2money, templvl);

        return ret;
    }

    //判断name获取任务是否符合我
    public bool IsAllFuHe(PeopleInfo info)
    {

        // True only when the person meets every unlock term; a type with no terms always passes.
        List<WorkTermInfo> listterm = new List<WorkTermInfo>();
        GetUnLockTerms(ref listterm);

        for (int i = 0; i < listterm.Count; i++)
        {
            WorkTermInfo term = listterm[i];
            if (!WorkInfo.IsFuHeTerm(term, info))
            {
                return false;
            }
        }

        return true;
    }

    //获取解锁条件,用于市民上访列表
    public void GetUnLockTerms(ref List<WorkTermInfo> termlist)
    {
        // Appends to the given list without clearing it. Each listed type adds a zs and a qs term,
        // and types 4 and 9 also add a yz term; unlisted types add nothing.
        switch (Producetype)
        {
            case ProduceType.ProduceType_0://蛋糕店
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 160, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 170, ref termlist);
                break;
            case ProduceType.ProduceType_1://超市
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 160, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 195, ref termlist);
                break;
            case ProduceType.ProduceType_2://服装厂

                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 170, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 200, ref termlist);
                break;
            case ProduceType.ProduceType_3://游戏机制造

                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 180, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 210, ref termlist);
                break;
            case ProduceType.ProduceType_4:// 连锁酒店
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 190, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 218, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_yz,  200, ref termlist);
                break;
            case ProduceType.ProduceType_5:// 医院
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 200, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 228, ref termlist);
                break;
            case ProduceType.ProduceType_6://学校
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs,210, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 238, ref termlist);
                break;
            case ProduceType.ProduceType_7://铁路
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 220, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 245, ref termlist);
                break;
            case ProduceType.ProduceType_8://煤矿
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs,230, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 250, ref termlist);
                break;
            case ProduceType.ProduceType_9://石油
                WorkInfo.AddTerm(WorkTermType.WorkTermType_zs, 250, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_qs, 250, ref termlist);
                WorkInfo.AddTerm(WorkTermType.WorkTermType_yz, 250, ref termlist);
                break;
           
        }
    }

    public string GetTermString(PeopleInfo targetinfo)
    {
        List<WorkTermInfo> tl = new List<WorkTermInfo>();
        GetUnLockTerms(ref tl);

        // No terms gives localized string 148 instead of an empty result.
        if (tl.Count == 0) {
                           return LgManager.GetLgById(148); // "暂无";
                       }

        string ret = string.Empty;
        for (int i = 0; i < tl.Count; i++) {
                           WorkTermInfo term = tl[i];
                           bool isFuhe = WorkInfo.IsFuHeTerm(term, targetinfo);

                           // Each term is appended after a space, so the result starts with a
                           // space. GetTermStr is told whether targetinfo meets that term.
                           ret = string.Format("{0} {1}", ret, WorkInfo.GetTermStr(isFuhe, term));
                           }

        return ret;
    }

    public override string Save()
    {
        // lvl is written raw, offset included, and Open reads it back unchanged.
        string singlexml = string.Format("<produce type=\"{0}\" isunlock=\"{1}\" uptime=\"{2}\" lvl=\"{3}\"></produce>",
            (int)this.Producetype, this.IsUnLock ? 1 : 0, this.upgradeEndTime, this.level);
        return singlexml;
    }

    public override void Open(XmlElement peoElm)
    {
        // Fields are set directly, so loading neither resets the level nor recomputes anything.
        // All four attributes must be present and numeric, or Parse throws.
        this.Producetype = (ProduceType)int.Parse(peoElm.GetAttribute("type"));
        this.IsUnLock = int.Parse(peoElm.GetAttribute("isunlock")) == 1;
        this.level = int.Parse(peoElm.GetAttribute("lvl"));
        this.upgradeEndTime = int.Parse(peoElm.GetAttribute("uptime"));
    }
}
