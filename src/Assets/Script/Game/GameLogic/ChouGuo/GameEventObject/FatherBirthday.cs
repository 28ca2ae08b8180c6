/*
 * Runs a two-step popup for the father's birthday event. Update shows a notice dated from
 * BeginDay, and its button leads to BoxClick. BoxClick shows a second box with a random birthday
 * text and may raise the player's PeoAttr_xq attribute. That box's handler, BoxClick2, is the only
 * place that sets IsDone, so the event finishes only after both boxes are clicked through.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
public class FatherBirthday : GameEvent
{
    public FatherBirthday(int beginTime)
        : base(beginTime)
    {
        this.EndDay = -1;
        this.EventType = GameEventType.event_fatherbirthday;
    }
    public FatherBirthday()
    {
        this.EndDay = -1;
        this.EventType = GameEventType.event_fatherbirthday;
    }
    public override bool  Update(int day)
    {
        // The month and day shown come from the event's own BeginDay, not from the day passed in.
        TimeInfo timeInfo = GlobaleData.GetTimeInfo(this.BeginDay);
        base.Update(day);
        PopBoxInfo popBoxInfo = new PopBoxInfo(string.Empty);
        popBoxInfo.btnTitle[0] = LgManager.GetLgById(37);
        popBoxInfo.title = string.Empty;
        string str = string.Format(LgManager.GetLgById(20), timeInfo.month, timeInfo.day);
        popBoxInfo.des = string.Format(LgManager.GetEventDes(6), str);
        popBoxInfo.onClickEvent = this.BoxClick;
        Game.Instance.PopBox.Show(popBoxInfo, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        PopBoxInfo popBoxInfo = new PopBoxInfo(string.Empty);
        popBoxInfo.btnTitle[0] = LgManager.GetLgById(10);
        popBoxInfo.title = LgManager.GetLgById(38);
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        PeopleInfo selfInfo = familyM.SelfInfo;
        string str = string.Empty;
        // Unity's integer Random.Range(0, 100) yields 0 to 99, so this runs on 50 of 100 values, a
        // one-in-two chance; otherwise str stays empty and nothing is appended to the text.
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            PeoAttrInfo peoAttrInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1f);
            System.Collections.Generic.List<PeoAttrInfo> list = new System.Collections.Generic.List<PeoAttrInfo>();
            list.Add(peoAttrInfo);
            str = PeopleInfoEnum.PeoAttrChange(list, 0);
            selfInfo.AddPeoAttr(peoAttrInfo);
        }
        popBoxInfo.des = LgManager.RandomFatherBirthdayDes() + str;
        // The second box's only button goes to BoxClick2, which ends the chain.
        popBoxInfo.onClickEvent = this.BoxClick2;
        Game.Instance.PopBox.Show(popBoxInfo, 0);
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    protected int BoxClick2(int type)
    {
        this.IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}
