/*
 * Shows a dated pop-up and, when it is clicked, adds two money amounts. Update derives the
 * parents' amount from GetParentsMonthWages and picks the player's amount from a fixed list. It
 * applies PeoAttr_xq and PeoAttr_zs +1 to the player at once. BoxClick credits both amounts as
 * othershouru and marks the event done.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManYueJiuEvent : GameEvent
{
    public ManYueJiuEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_manyuejiu;

    }

    public ManYueJiuEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_manyuejiu;
    }

    /// <summary>
    /// Both amounts are stored by Update so that BoxClick can credit exactly what the text showed.
    /// </summary>
    private long homemoney;
    private long money;

    public override bool Update(int day)
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        long basem = familyM.GetParentsMonthWages();
        Debug.Log("basem = " + basem);
        // The wages are scaled by a float in [1.9, 5.7]; the ×10, the long cast and the integer
        // /10 leave a whole number. For example, 3000 × 2.5 gives 75000 / 10 = 7500.
        homemoney = (long)((basem * UnityEngine.Random.Range(1.9f, 5.7f)) * 10) / 10;
        long[] playanyuejiulist = new long[] { 50, 52, 66, 88, 100, 168, 188, 200 };
        // Each of the eight list entries is equally likely, since the upper bound excludes Length.
        int playindex = UnityEngine.Random.Range(0, playanyuejiulist.Length);        
        money = playanyuejiulist[playindex];
        TimeInfo timeInfo = GlobaleData.GetTimeInfo(BeginDay);

        base.Update(day);

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = LgManager.GetLgById(35);

        string dateStr = string.Format(LgManager.GetLgById(20), timeInfo.month, timeInfo.day);

        PeopleInfo selfPeopleInfo = familyM.SelfInfo;
        List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();
        PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
        PeoAttrInfo zsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_zs, 1);
        attrlist.Add(xqInfo);
        attrlist.Add(zsInfo);
        string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);

        info.des = string.Format(LgManager.GetEventDes(9), dateStr, GlobaleData.MoneySplit(homemoney), GlobaleData.MoneySplit(money)) + addChange;
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);

        // The attributes change when the box is shown, but the money changes only after the click.
        selfPeopleInfo.AddPeoAttr(xqInfo);
        selfPeopleInfo.AddPeoAttr(zsInfo);

        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;

        FamilyManager familyM = Game.GameDataManager.FamilyM;
        // The parents get homemoney and the player gets money, both booked as othershouru.
        familyM.AddParentsMoney(homemoney, BillType.BillType_othershouru);
        familyM.AddSelfMoney(money, BillType.BillType_othershouru);

        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }


}
