/*
 * Runs a two-step pop-up: a first box offers two choices, and BoxClick answers with a follow-up
 * box. The follow-up's handler (BoxClick2, BoxClick3 or BoxClick4) marks the event done and
 * refreshes the game info. Choice 0 rolls a random number that decides the follow-up text and any
 * attribute changes. Those changes are applied to the player's info as soon as the follow-up box
 * is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuangJieEvent : GameEvent
{
    public GuangJieEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_guangjie;

    }

    public GuangJieEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_guangjie;
    }

    public override bool Update(int day)
    {
        
        // The base update runs before the box is built, and Update always returns true.
        base.Update(day);
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        // BoxClick treats type 0 as the first branch (alone, per its comment) and type 1 as the
        // outing with the parents.
        info.btnTitle[0] = LgManager.GetLgById(48);
        info.btnTitle[1] = LgManager.GetLgById(47);
        info.title = "";
        info.des = LgManager.GetEventDes(15);
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);

        return true;
    }

    protected int BoxClick(int type)
    {
        //跟爸妈一起出去玩
        if (type == 1)
        {
            PopBoxInfo info2 = new PopBoxInfo(string.Empty);
            info2.onClickEvent = BoxClick4;
            info2.btnTitle[0] = LgManager.GetLgById(10);
            info2.title = "";
            info2.des = LgManager.GetEventDes(22);
            Game.Instance.PopBox.Show(info2);
        }
        //自己逛街
        else if (type == 0)
        {
            
            FamilyManager familyM = Game.GameDataManager.FamilyM;
            PeopleInfo selfInfo = familyM.SelfInfo;
            List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();

            // Random.Range(0, 101) yields 0–100, which is 101 equally likely values. The rolls 66
            // and 88 are checked first, so they never reach the range branches below. The split
            // is: 66 or 88 gives text 21 with no change; 0–40 gives PeoAttr_xq -1; 41–70 (except
            // 66) gives PeoAttr_xq +1; 71–85 gives PeoAttr_xq and PeoAttr_zs +1; 86–95 (except 88)
            // gives PeoAttr_xq and PeoAttr_jk -1; 96–100 gives text 20.
            int ranrange = 101;
            int rannum = UnityEngine.Random.Range(0, ranrange);
            PopBoxInfo info2 = new PopBoxInfo(string.Empty);
            info2.onClickEvent = this.BoxClick2;
            string str = string.Empty;
            if (rannum == 88 || rannum == 66)
            {
                str = LgManager.GetEventDes(21);
                info2.onClickEvent = BoxClick3;
            }
            else if (rannum <= 40)
            {
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                attrlist.Add(xqInfo);
                // The change text is built from the same PeoAttrInfo objects that are then
                // applied, so the text shown always matches the change made.
                string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);
                str = LgManager.GetEventDes(16) + addChange;
                selfInfo.AddPeoAttr(xqInfo);
            }
            else if (rannum <= 70)
            {
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                attrlist.Add(xqInfo);
                string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);
                str = LgManager.GetEventDes(17) + addChange;
                selfInfo.AddPeoAttr(xqInfo);
            }
            else if (rannum <= 85)
            {
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                PeoAttrInfo zsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_zs, 1);
                attrlist.Add(xqInfo);
                attrlist.Add(zsInfo);
                string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);
                str = LgManager.GetEventDes(18) + addChange;
                selfInfo.AddPeoAttr(xqInfo);
                selfInfo.AddPeoAttr(zsInfo);
            }
            else if (rannum <= 95)
            {
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                PeoAttrInfo jkInfo = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -1);
                attrlist.Add(xqInfo);
                attrlist.Add(jkInfo);
                string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);
                str = LgManager.GetEventDes(19) + addChange;
                selfInfo.AddPeoAttr(xqInfo);
                selfInfo.AddPeoAttr(jkInfo);
            }
            else
            {
                // Text 20 is formatted with the sex string for the opposite of the player's Sex,
                // and it changes nothing.
                str = string.Format(LgManager.GetEventDes(20), LgManager.GetSex2(!selfInfo.Sex));                
            }

            info2.btnTitle[0] = LgManager.GetLgById(10);
            info2.title = "";
            info2.des = str;
            Game.Instance.PopBox.Show(info2);
        }

        // This handler never sets IsDone; the event finishes only through the follow-up box's
        // handler.
        return BOX_RET_RE.BOX_RET_NOClose;

    }

    /// <summary>
    /// BoxClick2, BoxClick3 and BoxClick4 do the same thing; which one a follow-up box gets depends
    /// only on the branch that built it.
    /// </summary>
    public int BoxClick2(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }

    public int BoxClick3(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }

    public int BoxClick4(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }



}
