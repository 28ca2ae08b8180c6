/*
 * Builds a period summary pop-up. Update first calls the game data manager's JiDuEndSettlementt,
 * then merges bill lists into one temporary dictionary keyed by bill type. If the player is under
 * adult age, it merges every parent's bills; otherwise it merges the player's own and a living
 * spouse's. It shows expense, income and remainder lines under a heading for timeInfo.jidu. The
 * event ends only on button 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class JiDuSettlement: GameEvent
{
    public JiDuSettlement(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        // Both constructors set low priority, in addition to the no-end-day setting the other
        // events share.
        Priority = EventPriority.low;
        EventType = GameEventType.event_jidusettle;
    }

    public JiDuSettlement() : base()
    {
        EndDay = -1;
        Priority = EventPriority.low;
        EventType = GameEventType.event_jidusettle;
    }

    /// <summary>
    /// Sums money per bill type without changing the BillInfo objects owned by a person's list. The
    /// first entry of a type is copied into a new BillInfo, and later entries replace it with a new
    /// BillInfo that holds the running sum. For example, wages of 3000 and 2000 from two parents
    /// give one wages entry of 5000.
    /// </summary>
    private void AddBillInfo(ref Dictionary<BillType, BillInfo> billlist, BillInfo addinfo)
    {
        BillInfo info;
        BillType type = addinfo.billtype;
        long money = addinfo.money;
        if (billlist.TryGetValue(type, out info) == false)
        {
            info = new BillInfo();
            info.billtype = type;
            info.money = money;
            billlist.Add(info.billtype, info);
        }
        else
        {
            BillInfo newinfo = new BillInfo();
            newinfo.billtype = type;
            newinfo.money = info.money + money;
            billlist[type] = newinfo;
        }
    }

    /// <summary>
    /// Returns 0 for a bill type that no merged list contained, so a missing type adds nothing to a
    /// total.
    /// </summary>
    private long GetBillInfo(ref Dictionary<BillType, BillInfo> billlist, BillType type)
    {
        BillInfo info;
        if (billlist.TryGetValue(type, out info))
        {
            return info.money;
        }
        return 0;
    }

    public override bool Update(int day)
    {
        TimeInfo timeInfo = GlobaleData.GetTimeInfo(BeginDay);
        base.Update(day);

        // The settlement call runs before any bill list is read.
        Game.GameDataManager.JiDuEndSettlementt();

        FamilyManager familyM = Game.GameDataManager.FamilyM;
        //子女的时候显示父母的月收入，月支出
        PeopleInfo selfInfo = familyM.SelfInfo;
        int adultAge = GlobaleData.GetAdultAge();
        int nowAge = selfInfo.Age();
        Dictionary<BillType, BillInfo> alltempBillInfoList = new Dictionary<BillType, BillInfo>();
        long total = 0;
        long totalin = 0;
        long shengyu = 0;
        int zhichuLgId = 0;
        int shouruLgId = 0;
        int shengyuLgId = 0;
        string str_nomoney = string.Empty;

        // Below adult age, bills come from all parents (GetParentsList with false), but the extra
        // text 257 is added only when the list with true comes back empty.
        if (nowAge < adultAge)
        {
            List<PeopleInfo> parentsList = new List<PeopleInfo>();
            FamilyManager.GetParentsList(ref parentsList, selfInfo, false);
            for (int i = 0; i < parentsList.Count; ++i)
            {
                Dictionary<BillType, BillInfo> parentbilllist = parentsList[i].GetBillinfoList();
                foreach (BillInfo billinfo in parentbilllist.Values)
                {
                    AddBillInfo(ref alltempBillInfoList, billinfo);
                }
            }
            zhichuLgId = 21;
            shouruLgId = 22;
            shengyuLgId = 26;

            List<PeopleInfo> ableparentsList = new List<PeopleInfo>();
            FamilyManager.GetParentsList(ref ableparentsList, selfInfo, true);

            if (ableparentsList.Count == 0)
            {
                str_nomoney = LgManager.GetLgById(257);
            }
        }
        else
        {
            // A spouse's bills count only when the spouse exists and is not dead.
            PeopleInfo spouse = selfInfo.Spouse();
            if (spouse != null && !spouse.IsDead())
            {
                Dictionary<BillType, BillInfo> spousebilllist = spouse.GetBillinfoList();
                foreach (BillInfo billinfo in spousebilllist.Values)
                {
                    AddBillInfo(ref alltempBillInfoList, billinfo);
                }
            }
            Dictionary<BillType, BillInfo> selfbilllist = selfInfo.GetBillinfoList();
            foreach (BillInfo billinfo in selfbilllist.Values)
            {
                AddBillInfo(ref alltempBillInfoList, billinfo);
            }
            zhichuLgId = 24;
            shouruLgId = 23;
            shengyuLgId = 25;
        }
        // Only six bill types count. Expense is dailylife + xuefei + naifen, income is wages +
        // bonus + othershouru, and every other type is ignored.
        total += GetBillInfo(ref alltempBillInfoList, BillType.BillType_dailylife);
        total += GetBillInfo(ref alltempBillInfoList, BillType.BillType_xuefei);
        total += GetBillInfo(ref alltempBillInfoList, BillType.BillType_naifen);
        totalin += GetBillInfo(ref alltempBillInfoList, BillType.BillType_wages);
        totalin += GetBillInfo(ref alltempBillInfoList, BillType.BillType_bonus);
        totalin += GetBillInfo(ref alltempBillInfoList, BillType.BillType_othershouru);
        // The remainder can be negative; for example, income 5000 and expense 6200 give -1200.
        shengyu = (totalin - total);

        string total_billinfo = LgManager.GetKeyValue(LgManager.GetLgById(zhichuLgId), GlobaleData.MoneySplit(total.ToString()));
        string totalin_billinfo = LgManager.GetKeyValue(LgManager.GetLgById(shouruLgId), GlobaleData.MoneySplit(totalin.ToString()));
        string shengyu_billinfo = LgManager.GetKeyValue(LgManager.GetLgById(shengyuLgId), GlobaleData.MoneySplit(shengyu.ToString()));
        string desFromat = string.Format(LgManager.GetLgById(36), LgManager.GetJiDu(timeInfo.jidu));
        // The fifth line is str_nomoney, which stays empty for adults and for minors who have a
        // parent returned by the true list.
        string des = string.Format(">>> {0} <<<\n{1}\n{2}\n{3}\n{4}", desFromat, total_billinfo, totalin_billinfo, shengyu_billinfo, str_nomoney);

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = string.Empty;
        info.des = des;
        info.isReport = false;
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);
        return true;
    }

    private int BoxClick(int type)
    {
        // Types other than 0 keep the box open and leave the event unfinished.
        if (type == 0)
        {
            IsDone = true;
            Game.Instance.UpdateInfo();
            return BOX_RET_RE.BOX_RET_Close;
        }        
        return BOX_RET_RE.BOX_RET_NOClose;

    }

    private void OpenMonthZhangDan()
    {

    }

}
