/*
 * Moves money from a parent to the player when a random roll passes. Update picks one parent from
 * GetParentsList with true and derives an amount from that parent's wages and GetCof. The amount
 * is floored at a thousandth of the parent's Deposit. The roll succeeds more often as cof rises
 * above 50. On success it shows a pop-up, applies PeoAttr_xq +1 and transfers the money as
 * othershouru. With no such parent, or on a failed roll, it marks the event done and returns false
 * without calling the base update.
 */
using UnityEngine;

public class LingHuaQianEvent : GameEvent
{
    public LingHuaQianEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_linghuaqian;

    }

    public LingHuaQianEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_linghuaqian;
    }

    /// <summary>
    /// A BigInteger so it can be compared with, and floored at, Deposit / 1000.
    /// </summary>
    BigInteger2.BigInteger money = 0;

    public override bool Update(int day)
    {

        PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();

        System.Collections.Generic.List<PeopleInfo> ableparentsInfoList = new System.Collections.Generic.List<PeopleInfo>();
        FamilyManager.GetParentsList(ref ableparentsInfoList, selfInfo, true);

        int parentscount = ableparentsInfoList.Count;
        if (parentscount == 0)
        {
                    //没有父母
            IsDone = true;
            return false;
        }
        
        PeopleInfo parentInfo = null;
        if (parentscount == 1)
        {
            parentInfo = ableparentsInfoList[0];
        }
        else
        {
            // Unity's integer Random.Range excludes the count, so the index is always valid.
            parentInfo = ableparentsInfoList[Random.Range(0, parentscount)];
        }  
        int cof = parentInfo.GetCof(selfInfo);

        long parentswage = parentInfo.GetWages();
        // The wage is multiplied by a float in [0.05, 0.1 + cof × 0.01], and the long cast
        // truncates the result. For example, wage 10000 with cof 20 gives 500 to 3000.
        money = (long)(parentswage * Random.Range(0.05f, 0.1f + cof * 0.01f));

        if (parentswage == 0)
        {
            // With no wage, the amount is an integer in 10 to 49 + cof plus age × 10. For example,
            // cof 10 and age 8 give 90 to 139.
            money = Random.Range(10, 50 + cof) + selfInfo.Age() * 10;
        }       

        // The amount is raised to at least Deposit / 1000; for example, a deposit of 200000 gives
        // a floor of 200.
        BigInteger2.BigInteger basemoney = parentInfo.Deposit / 1000;
        if (money < basemoney)
        {
            money = basemoney;
        }

        // The event goes on only when a roll in 0–99 is below (cof - 50) × 5. A cof of 50 or less
        // never passes, 60 passes about half the time, and 70 or more always passes.
        int mijirannum = (cof - 50) * 5;
        if (Random.Range(0, 100) < mijirannum)
        {
            
        }
        else
        {
            IsDone = true;
            return false;
        }        

        ChengHuType chenghuType = PeopleInfoEnum.GetParentsChengHu(selfInfo, parentInfo);
        string chenghuStr = PeopleInfoEnum.GetChengHu(chenghuType);

        base.Update(day);
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = string.Format(LgManager.GetLgById(111), chenghuStr);
        info.title = LgManager.GetLgById(110);
        System.Collections.Generic.List<PeoAttrInfo> attrlist = new System.Collections.Generic.List<PeoAttrInfo>();
        PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
        attrlist.Add(xqInfo);
        string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);

        info.des = string.Format(LgManager.GetEventDes(30), chenghuStr, GlobaleData.MoneySplit(money.ToString())) ;
        info.des += addChange;
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);
        // The attribute and money changes happen when the box is shown, not when it is clicked.
        selfInfo.AddPeoAttr(xqInfo);
        parentInfo.AddMoney(-money, BillType.BillType_othershouru);
        selfInfo.AddMoney(money, BillType.BillType_othershouru);

        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        

        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }

   

}
