/*
 * Offers a four-choice pop-up about one entry from the player's brother list. Update picks that
 * entry with a per-entry random roll and ends without effects when the list is empty,
 * GetParentsList with true is empty, or the chosen one's age is over 10. It then shows the
 * choices. BoxClick rolls an outcome, applies the attribute changes and shows a result box whose
 * handler, BoxClick2, marks the event done. chenghu and tempChengHuStr carry the chosen entry's
 * ChengHuType and text from Update to BoxClick.
 */
using System.Collections.Generic;
using UnityEngine;
public class ZhengchongEvent : GameEvent
{
    ChengHuType chenghu;
    string tempChengHuStr = string.Empty;

    public ZhengchongEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_zhengchong;
    }

    public ZhengchongEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_zhengchong;
    }

    public override bool Update(int day)
    {

        FamilyManager familyM = Game.GameDataManager.FamilyM;
        PeopleInfo selfPeopleInfo = familyM.SelfInfo;
        System.Collections.Generic.List<CellDataInfo> brotherList = new System.Collections.Generic.List<CellDataInfo>();
        // The list holds CellDataInfo entries, and each is cast to PeopleInfo below.
        int brothercount = familyM.GetBrotherList(selfPeopleInfo,ref brotherList);

        if (brothercount == 0)
        {
            IsDone = true;
            return false;
        }        

        int myAge = selfPeopleInfo.Age();
        // The first entry is the fallback when no roll in the loop succeeds.
        PeopleInfo selectotherInfo = (PeopleInfo)brotherList[0];

        for (int i = 0; i < brotherList.Count; ++i)
        {
            PeopleInfo otherInfo = (PeopleInfo)brotherList[i];
            int otherAge = otherInfo.Age();
            int ageGap = System.Math.Abs(otherAge - myAge);

            // An entry is taken when a roll in 0 to 99 - gap × 10 is below a roll in 0–99, and the
            // scan stops at the first success. A larger age gap shrinks the first range, so the
            // entry is taken more often. With gap 0 this happens just under half the time; with
            // gap 5 the first roll is 0–49.
            int evemt_num = UnityEngine.Random.Range(0, 100);
            if (UnityEngine.Random.Range(0, 100 - ageGap * 10) < evemt_num )
            {
                selectotherInfo = otherInfo;
                break;
            }
        }

        List<PeopleInfo> ableparentsInfoList = new System.Collections.Generic.List<PeopleInfo>();
        FamilyManager.GetParentsList(ref ableparentsInfoList, selfPeopleInfo, true);

        if (selectotherInfo == null || ableparentsInfoList.Count == 0 || 10 < selectotherInfo.Age())
        {
            IsDone = true;
            return false;
        }

        ChengHuType chenghuType = PeopleInfoEnum.GetBrotherChengHu(selfPeopleInfo, selectotherInfo);
        chenghu = chenghuType;
        string chenghuStr = PeopleInfoEnum.GetChengHu(chenghuType);
        tempChengHuStr = chenghuStr;

        string wanjiaChenghu = string.Format("{0} {1}", chenghuStr, selectotherInfo.GetName());

       


        // The base update runs only after every early exit is passed.
        base.Update(day);
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(112);
        info.btnTitle[1] = LgManager.GetLgById(113);
        info.btnTitle[2] = LgManager.GetLgById(114);
        info.btnTitle[3] = LgManager.GetLgById(115);
        info.title = string.Empty;
        info.des = string.Format(LgManager.GetEventDes(31), wanjiaChenghu);
        info.onClickEvent += this.BoxClick;
        Game.Instance.PopBox.Show(info);

        return true;
    }

    protected int BoxClick(int type)
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        PeopleInfo selfPeopleInfo = familyM.SelfInfo;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = "";
        List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();
        // Choice 0 is a 50/50 roll: text 34 with PeoAttr_xq +1, or text 35 with PeoAttr_xq -1.
        if (type == 0)
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                info.des = LgManager.GetEventDes(34);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                attrlist.Add(xqInfo);
            }
            else
            {
                info.des = string.Format(LgManager.GetEventDes(35), tempChengHuStr);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                attrlist.Add(xqInfo);
            }
        }
        else if (type == 1)
        {
            // Only for didi or meimei can the 50% roll select text 32 with PeoAttr_xq -1. Every
            // other case keeps randNum 1, which gives text 33 with PeoAttr_xq and PeoAttr_qs +1.
            int randNum = 1;
            if (chenghu == ChengHuType.ChengHuType_didi || chenghu == ChengHuType.ChengHuType_meimei)
            {
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    randNum = 0;
                }
            }

            if (randNum == 0)
            {
                info.des = LgManager.GetEventDes(32);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                attrlist.Add(xqInfo);
            }
            else
            {
                info.des = LgManager.GetEventDes(33);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                PeoAttrInfo qsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                attrlist.Add(xqInfo);
                attrlist.Add(qsInfo);
            }
        }
        else if (type == 2)
        {
            // gege and jiejie roll 0–2, and others roll 1–3. So the outcome with PeoAttr_xq and
            // PeoAttr_jk -1 (text 36) occurs only for gege and jiejie, and text 39 occurs only for
            // others.
            int randNum = 2;
            if (chenghu == ChengHuType.ChengHuType_gege || chenghu == ChengHuType.ChengHuType_jiejie)
            {
                randNum = UnityEngine.Random.Range(0, 3);
            }
            else
            {
                randNum = UnityEngine.Random.Range(1, 4);
            }

            if (randNum == 0)
            {
                info.des = LgManager.GetEventDes(36);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                PeoAttrInfo jkInfo = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -1);
                attrlist.Add(xqInfo);
                attrlist.Add(jkInfo);
            }
            else if (randNum == 1)
            {
                info.des = string.Format(LgManager.GetEventDes(37), tempChengHuStr);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                attrlist.Add(xqInfo);
            }
            else if (randNum == 2)
            {
                info.des = LgManager.GetEventDes(38);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                PeoAttrInfo qsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                attrlist.Add(xqInfo);
                attrlist.Add(qsInfo);
            }
            else
            {
                info.des = string.Format(LgManager.GetEventDes(39), tempChengHuStr);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                attrlist.Add(xqInfo);
            }
        }
        else
        {
            // Any type other than 0, 1 or 2 lands here for a 50/50 roll between text 40 and text
            // 41.
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                info.des = string.Format(LgManager.GetEventDes(40), tempChengHuStr);
                PeoAttrInfo jkInfo = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -1);
                PeoAttrInfo qsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                attrlist.Add(jkInfo);
                attrlist.Add(qsInfo);
            }
            else
            {
                info.des = LgManager.GetEventDes(41);
                PeoAttrInfo xqInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
                PeoAttrInfo qsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                attrlist.Add(xqInfo);
                attrlist.Add(qsInfo);
            }
        }

        // The attributes are applied when the result box is shown, and the change text is appended
        // to its description.
        if (0<attrlist.Count)
        {
            selfPeopleInfo.AddPeoAttr(attrlist);
            string addChange = PeopleInfoEnum.PeoAttrChange(attrlist, 0);
            info.des += addChange;
        }
        

        info.onClickEvent += this.BoxClick2;
        Game.Instance.PopBox.Show(info);

        // Choices never finish the event; only BoxClick2 on the result box sets IsDone.
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    protected int BoxClick2(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }


}
