/*
 * Shows a two-choice pop-up whose text names the school type held in schoolType and the school age
 * limit. BoxClick answers with a follow-up box for either choice and returns without finishing.
 * Only the follow-up's handler, BoxClick2, marks the event done and refreshes the game info.
 */
using System.Collections.Generic;
using UnityEngine;

public class KaiXueEVent : GameEvent
{
    public KaiXueEVent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_kaixuetips;

    }

    public KaiXueEVent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_kaixuetips;
    }

    /// <summary>
    /// Cast to SchoolType to name the school in every text this event shows.
    /// </summary>
    private int schoolType;

    public override bool Update(int day)
    {

        base.Update(day);

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(74);
        info.btnTitle[1] = LgManager.GetLgById(42);
        info.title = "";
        info.des = string.Format(LgManager.GetEventDes(12), PeopleInfoEnum.GetSchoolType((SchoolType)schoolType),GlobaleData.GotoSchoolAgeLimit());
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);


        
        return true;
    }

    protected int BoxClick(int type)
    {
        if (type == 0)
        {
            // Choice 0 shows event text 13 and changes no attributes.
            PopBoxInfo info2 = new PopBoxInfo(string.Empty);
            info2.btnTitle[0] = LgManager.GetLgById(10);
            info2.title = "";
            info2.des = string.Format(LgManager.GetEventDes(13), PeopleInfoEnum.GetSchoolType((SchoolType)schoolType));
            info2.onClickEvent = BoxClick2;
            Game.Instance.PopBox.Show(info2);
        }
        else if (type == 1)
        {
            PopBoxInfo info2 = new PopBoxInfo(string.Empty);
            info2.btnTitle[0] = LgManager.GetLgById(10);
            info2.title = "";
            info2.onClickEvent = BoxClick2;
            // Choice 1 applies PeoAttr_xq -1 and PeoAttr_jk -1 together through the list overload
            // of AddPeoAttr, and appends the matching change text to event text 14.
            List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();
            PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
            attrlist.Add(xqInfo);
            PeoAttrInfo jkInfo = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -1);
            attrlist.Add(jkInfo);
            string str = string.Format(LgManager.GetEventDes(14), PeopleInfoEnum.GetSchoolType((SchoolType)schoolType));
            string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);

            str += addChange;
            PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
            selfInfo.AddPeoAttr(attrlist);
            info2.des = str;
            Game.Instance.PopBox.Show(info2);
        }
        
        // Both choices return NOClose, as does any other type, which shows nothing new.
        return BOX_RET_RE.BOX_RET_NOClose;

    }

    private int BoxClick2(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }    

    private int BoxClick3(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }


}
