/*
 * Family-life events, each a GameEvent subclass that sets its EventType and an EndDay of -1 when
 * built. On Update it builds a PopBoxInfo from LgManager strings, shows it through
 * Game.Instance.PopBox, and registers a click callback. Callbacks either finish the event by
 * setting IsDone and returning BOX_RET_Close, or return BOX_RET_NOClose after opening a follow-up
 * box, list or ad. Some callbacks apply random attribute, money or affection changes. Data looked
 * up in Update, such as the child list, the people involved or a pending reward, is kept in
 * instance fields so the later callbacks can use it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;
using System;

public class ParentsChaoJiaEvent : GameEvent
{
    /// <summary>
    /// Both constructors set the same EndDay and EventType, so an instance behaves the same
    /// whichever one created it; keep them in step when changing either.
    /// </summary>
    public ParentsChaoJiaEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_parentschaojia;
    }
    public ParentsChaoJiaEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_parentschaojia;
    }

    /// <summary>
    /// Returns true both when the box is shown and when the event is skipped, because the early
    /// exit returns IsDone, which has just been set to true.
    /// </summary>
    public override bool Update(int day)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();

        List<PeopleInfo> parents = new List<PeopleInfo>();
        FamilyManager.GetParentsList(ref parents, self, true);
        // The event needs at least two parents; with one or none it is marked done before
        // base.Update runs, so no box appears and no choice is offered.
        if (parents.Count <= 1)
        {
            IsDone = true;
            return IsDone;
        }
        base.Update(day);

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(116);
        boxInfo.btnTitle[1] = LgManager.GetLgById(117);
        boxInfo.btnTitle[2] = LgManager.GetLgById(118);
        boxInfo.title = string.Empty;
        boxInfo.des = LgManager.GetEventDes(42);
        // The three buttons map to click types 0, 1 and 2 in BoxClick.
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);

        return true;
    }
    /// <summary>
    /// Rolls the outcome of the chosen button, applies it to the player and replaces the box
    /// content with a result box whose single button leads to BoxClick2. Returning NOClose keeps
    /// the popup open so that result box stays visible until confirmed.
    /// </summary>
    protected int BoxClick(int type)
    {
        PopBoxInfo resultInfo = new PopBoxInfo(string.Empty);
        resultInfo.btnTitle[0] = LgManager.GetLgById(10);
        resultInfo.title = string.Empty;
        resultInfo.onClickEvent = BoxClick2;
        List<PeoAttrInfo> attrchanglist = new List<PeoAttrInfo>();

        if (type == 0)
        {
            // Random.Range with int arguments excludes the upper bound, so this is a 50% branch,
            // and the nested 60% roll makes the xq loss happen about 30% of the time overall.
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                resultInfo.des = LgManager.GetEventDes(43);
                if (UnityEngine.Random.Range(0, 100) < 60)
                {
                    PeoAttrInfo attrInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -1);
                    attrchanglist.Add(attrInfo);
                }
            }
            else
            {
                resultInfo.des = LgManager.GetEventDes(44);
                // Range(1,3) yields 1 or 2, so each attribute here drops by 1 or 2.
                PeoAttrInfo attrInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -UnityEngine.Random.Range(1,3));
                attrchanglist.Add(attrInfo);
                PeoAttrInfo attrInfo2 = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo2);

            }
        }
        else if (type == 1)
        {
            resultInfo.des = LgManager.GetEventDes(45);
            // Type 1 is the only branch with gains: xq and qs each rise by 1 or 2.
            PeoAttrInfo attrInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, UnityEngine.Random.Range(1, 3));
            attrchanglist.Add(attrInfo);
            PeoAttrInfo attrInfo2 = new PeoAttrInfo(PeoAttr.PeoAttr_qs, UnityEngine.Random.Range(1, 3));
            attrchanglist.Add(attrInfo2);
        }
        else 
        {
            // Every type other than 0 and 1 lands here. A 90% roll gives the heavier penalty, with
            // jk losing 2 or 3 because Range(2,4) yields 2 or 3.
            if (UnityEngine.Random.Range(0, 100) < 90)
            {
                resultInfo.des = LgManager.GetEventDes(46);
                PeoAttrInfo attrInfo3 = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo3);
                PeoAttrInfo attrInfo4 = new PeoAttrInfo(PeoAttr.PeoAttr_qs, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo4);
                PeoAttrInfo attrInfo5 = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -UnityEngine.Random.Range(2, 4));
                attrchanglist.Add(attrInfo5);
            }
            else
            {
                resultInfo.des = LgManager.GetEventDes(44);
                PeoAttrInfo attrInfo6 = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo6);
                PeoAttrInfo attrInfo7 = new PeoAttrInfo(PeoAttr.PeoAttr_qs, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo7);
                PeoAttrInfo attrInfo8 = new PeoAttrInfo(PeoAttr.PeoAttr_jk, -UnityEngine.Random.Range(1, 3));
                attrchanglist.Add(attrInfo8);
            }
        }
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // The change list can be empty only in the type 0 branch when the 60% roll fails; then
        // nothing is applied and no summary text is appended.
        if (0 < attrchanglist.Count)
        {
            self.AddPeoAttr(attrchanglist);
            string temp = PeopleInfoEnum.PeoAttrChange(attrchanglist);
            resultInfo.des += temp;
        }
        Game.Instance.PopBox.Show(resultInfo);
        return BOX_RET_RE.BOX_RET_NOClose;
    }
    /// <summary>
    /// The second-stage handler ends the event and refreshes the main info once the result has been
    /// acknowledged.
    /// </summary>
    int BoxClick2(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }
}

/// <summary>
/// Announces a birth by targetId, either the player or someone else, lists the children produced by
/// BirthChild and lets the player browse and rename them before confirming.
/// </summary>
public class BitrhChildEvent : GameEvent
{
    /// <summary>
    /// Text pieces built once in Update and recombined by UpdateDes whenever the child list
    /// changes.
    /// </summary>
    private string birthStr, newMemberStr, otherParentStr;
    public int targetId;

    /// <summary>
    /// Filled by target.BirthChild in Update and read by every later callback; it is the only link
    /// between the birth and the UI.
    /// </summary>
    private List<PeopleInfo> childlist = new List<PeopleInfo>();
    public BitrhChildEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_bitrhChild;
    }
    public BitrhChildEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_bitrhChild;
    }
    public override bool Update(int day)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeoPleManager peoM = Game.GameDataManager.PeopleM;

        base.Update(day);

        // The box is prepared before the null check, so a missing target simply abandons it.
        PeopleInfo target = Game.GameDataManager.PeopleM.GetPeopleInfo(targetId);

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.btnTitle[1] = LgManager.GetLgById(235);
        boxInfo.title = LgManager.GetLgById(236);
        if (target == null)
        {
            Debug.LogError("why 生了一个寂寞？？");
            IsDone = true;
            return false;
        }
        Debug.Log(target.GetName() + "  BitrhChildEvent: endtime " + target.HuaiYunEndTime + "; id="+ target.HuaiYunId);
        // The other parent is looked up through the target's HuaiYunId, recorded before BirthChild
        // is called.
        PeopleInfo lover = peoM.GetPeopleInfo(target.HuaiYunId);
        target.BirthChild(childlist, day);

        // An empty list after BirthChild ends the event with no box.
        if (childlist.Count == 0)
        {
            IsDone = true;
            Debug.LogError("why 生了一个寂寞？？222222");
            return false;
        }

        //生孩子时间
        int hour = UnityEngine.Random.Range(0, 24);
        // Minutes and seconds come from Range(1,60), so they run 1 to 59, while the hour runs 0 to
        // 23. The date part is the event's BeginDay, not the day passed in.
        int min = UnityEngine.Random.Range(1, 60);
        int sec = UnityEngine.Random.Range(1, 60);
        string str = LgManager.GetTimeInfo(BeginDay);
        string birthtime = string.Format("{0} {1:D2}:{2:D2}:{3:D2}\n",str, hour, min, sec);
        // When the player gave birth, the other parent is the lover; otherwise it is the target,
        // named by its relation to the player.
        if (targetId == self.PeoPleID)
        {
            birthStr = string.Format(LgManager.GetLgById(231), birthtime, childlist.Count);
            ChengHuType type = PeopleInfoEnum.GetTeSuGuanXi(self, lover);
            // A lover with no special relation to the player is named; otherwise the relation
            // title is used.
            if (type == ChengHuType.ChengHuType_null)
            {
                otherParentStr = string.Format(LgManager.GetLgById(289), lover.GetName());
            }
            else
            {
                otherParentStr = string.Format(LgManager.GetLgById(289), PeopleInfoEnum.GetChengHu(type));
            }

        }
        else
        {
            birthStr = string.Format(LgManager.GetLgById(232), birthtime, target.GetName(), childlist.Count);
            ChengHuType type = PeopleInfoEnum.GetTeSuGuanXi(self, target);
            otherParentStr = string.Format(LgManager.GetLgById(289), PeopleInfoEnum.GetChengHu(type));

        }
        newMemberStr= LgManager.GetLgById(234);
        // isReport is false because the report is written by hand in BoxClick, after any renaming,
        // using the final names.
        boxInfo.des = UpdateDes();
        boxInfo.onClickEvent = BoxClick;
        boxInfo.isReport = false;
        Game.Instance.PopBox.Show(boxInfo);
        
        return true;
    }
    /// <summary>
    /// Rebuilds the whole description from childlist on each call, so names edited later show up.
    /// Each child adds a "&lt;name:sex&gt;" entry, and the alive and dead counts are passed to
    /// string 285. For example, twins with one dead give aliveCount 1 and deadCount 1.
    /// </summary>
    string UpdateDes()
    {
        string str = string.Empty;
        int aliveCount = 0;
        int deadCount = 0;
        for (int i = 0; i < childlist.Count; i++)
        {
            PeopleInfo child = childlist[i];
            str = string.Format("{0}<{1}:{2}>   ", str, child.GetName(), LgManager.GetSex(child.Sex));
            if (child.IsDead())
            {
                deadCount++;
            }
            else
            {
                aliveCount++;
            }
            
        }
        string childcount = string.Format(LgManager.GetLgById(285),aliveCount,deadCount);
        string des = string.Format("{0}\n{1}\n({2})\n({3})\n{4}", birthStr, str, childcount, otherParentStr, newMemberStr); 
        return des;
    }
    /// <summary>
    /// Type 0 confirms and closes, saving the current description as a report. Any other type opens
    /// the child list and keeps the box open, so the player can come back and confirm later.
    /// </summary>
    protected int BoxClick(int type)
    {
        if (type == 0)
        {
            IsDone = true;
            Game.GameDataManager.AddReport(UpdateDes(), 0);
            Game.Instance.UpdateInfo();
            return BOX_RET_RE.BOX_RET_Close;
        }

        CommonListInfo commonInfo = new CommonListInfo();
        commonInfo.onCellUpdate = OnUpdateCellInfo;
        commonInfo.oncellClick = DateCellClick;
        commonInfo.onCloseEvent = null;
        commonInfo.newcell = null;
        commonInfo.dateInfoList = new List<CellDataInfo>();
        // PeopleInfo objects are added directly as CellDataInfo entries, so the list cells show
        // the same child objects the event holds.
        for (int i=0;i< childlist.Count;i++)
        {
            commonInfo.dateInfoList.Add(childlist[i]);
        }
        commonInfo.titleStr = LgManager.GetLgById(235);
        Game.Instance.CommonListUI001.Show(commonInfo); 
        return BOX_RET_RE.BOX_RET_NOClose;
    }
    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, 12);
    }
    /// <summary>
    /// Only type -1 opens the edit input, preloaded with the child and both of its parents; other
    /// click types do nothing.
    /// </summary>
    void DateCellClick(CellDataInfo dateInfo, int type)//点击后，进入到用户界面
    {
        PeopleInfo peo = (PeopleInfo)dateInfo;
        if (peo == null)
        {
            return;
        }

        if (type == -1)
        {
            Game.Instance.InputUI.Show(peo, peo.Father(), peo.Mother());
            Game.Instance.InputUI.clickEvent = EidtCallBack;
        }
        
    }
    /// <summary>
    /// After a confirmed edit (type 0), the open popup text and the list are refreshed so both show
    /// the new name. Other types change nothing, and the method always returns 0.
    /// </summary>
    int EidtCallBack(int type, string inpoutStr)
    {
        if (type == 0)
        {
            string des = UpdateDes();
            Game.Instance.PopBox.UpdateDes(des);
            Game.Instance.CommonListUI001.DireUpdate();
        }
        return 0;
    }
}

/// <summary>
/// Shows a single-button notice naming the child targetId; it is also kept as a report through
/// isReport, and any click ends the event.
/// </summary>
public class ChildBiYeEvent : GameEvent
{
    public int targetId;
    public ChildBiYeEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_childbiye;
    }
    public ChildBiYeEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_childbiye;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.title = LgManager.GetLgById(245);
        // The name comes from the person looked up by targetId at the moment the event fires.
        PeopleInfo peo = Game.GameDataManager.PeopleM.GetPeopleInfo(targetId);
        boxInfo.des = string.Format(LgManager.GetLgById(244),peo.GetName());
        boxInfo.onClickEvent = BoxClick;
        boxInfo.isReport = true;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }
    
    protected int BoxClick(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}

/// <summary>
/// A one-button notice about the child targetid; any click finishes it.
/// </summary>
public class ChildKaiXueEVent : GameEvent
{
    public int targetid;
    public ChildKaiXueEVent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_childkaixuetips;
    }
    public ChildKaiXueEVent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_childkaixuetips;
    }
    public override bool Update(int day)
    {
        PeopleInfo peo = Game.GameDataManager.PeopleM.GetPeopleInfo(targetid);
        base.Update(day);
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.title = string.Empty;
        boxInfo.des = string.Format(LgManager.GetLgById(246),peo.GetName());
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }
    
    protected int BoxClick(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}

/// <summary>
/// Offers the player an adulthood reward whose money and attribute gains are granted only after an
/// ad finishes playing. The amounts are rolled in Update and kept in fields until then.
/// </summary>
public class SelfAdultEvent : GameEvent
{
    /// <summary>
    /// Reward amount fixed in Update and paid in PlayAds_Get; rerunning Update would roll it again.
    /// </summary>
    BigInteger adultmonry = new BigInteger(0);
    List<PeoAttrInfo> list = new List<PeoAttrInfo>();
    public SelfAdultEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_selfAdult;
    }
    public SelfAdultEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_selfAdult;
    }
    public override bool Update(int day)
    {
        base.Update(day);

        FamilyManager FamilyM = Game.GameDataManager.FamilyM;

        BigInteger fin = FamilyM.GetSelfDeposit();
        // The integer arithmetic leaves the deposit unchanged, so the reward equals the deposit
        // before clamping.
        adultmonry = fin * 1 * 100 / 100;
        // A deposit under 50000 is replaced by a random 50000 to 99999, cut down to a multiple of
        // 100; for example 73456 becomes 73400.
        if (adultmonry < 50000)
        {
            adultmonry = UnityEngine.Random.Range(50000, 100000) / 100 * 100;
        }
        // Capped at 1000000, so a 2000000 deposit yields 1000000.
        if (1000000 < adultmonry)
        {
            adultmonry = 1000000;
        }
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(421);
        boxInfo.title = LgManager.GetLgById(252);
        boxInfo.isReport = true;
        boxInfo.isShowClose = true;


        // The list is cleared first so a repeated Update does not stack rewards; xq and zs each
        // gain 3 to 7.
        list.Clear();
        PeoAttrInfo attrInfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq, UnityEngine.Random.Range(3, 8));
        PeoAttrInfo attrInfo2 = new PeoAttrInfo(PeoAttr.PeoAttr_zs, UnityEngine.Random.Range(3, 8));
        list.Add(attrInfo);
        list.Add(attrInfo2);
        string temp = PeopleInfoEnum.PeoAttrChange(list);
        boxInfo.des = string.Format(LgManager.GetLgById(251), GlobaleData.GetAdultAge(), GlobaleData.MoneySplit(adultmonry.ToString()))+temp;
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }

    /// <summary>
    /// Type -1, the close button shown through isShowClose, ends the event with no reward. Any
    /// other button starts an ad and keeps the box open until the ad result arrives.
    /// </summary>
    protected int BoxClick(int type)
    {
        if (type == -1)
        {
              IsDone = true;
              Game.Instance.UpdateInfo();
            return BOX_RET_RE.BOX_RET_Close;
        }
        PalyAdsInfo palyAds = new PalyAdsInfo();
        palyAds.palyAdsCallBack = PlayAds_Get;
        AdsManager.Instance.PlayAds(palyAds);
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    /// <summary>
    /// Only a finished ad (AdsState_playOk) completes the event, hides the box and pays the money
    /// and attributes prepared in Update. On any other state nothing changes and the box stays up,
    /// so the player can try again or close.
    /// </summary>
    public void PlayAds_Get(PalyAdsInfo palyAdsInfo)
    {
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            IsDone = true;
            Game.Instance.UpdateInfo();
            Game.Instance.PopBox.Hide();

            FamilyManager FamilyM = Game.GameDataManager.FamilyM;
            FamilyM.AddSelfMoney(adultmonry, BillType.BillType_othershouru);

            PeopleInfo self = FamilyM.SelfInfo;
            self.AddPeoAttr(list);

        }
    }
}

/// <summary>
/// A notice about a parent targetPeoId, titled by that parent's relation to the player.
/// </summary>
public class ParentsTuiXiuEvent : GameEvent
{
    public int targetPeoId;
    public ParentsTuiXiuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_parentstuixiu;
    }
    public ParentsTuiXiuEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_parentstuixiu;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeoPleManager PeopleM = Game.GameDataManager.PeopleM;
        PeopleInfo targetpeo = PeopleM.GetPeopleInfo(targetPeoId);
        string name = string.Empty;
        // Any id other than the player's FatherID gets the mother title, with the person's own
        // name added after it.
        if (targetPeoId == self.FatherID)
        {
            name = PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father);
        }
        else
        {
            name = PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_mother);
        }
        name = name + " " + targetpeo.GetName();
        string str = string.Format(LgManager.GetLgById(299), name);

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.title = LgManager.GetLgById(300);
        boxInfo.des = str; 
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}

/// <summary>
/// Asks the player to react to a child's current lover. The choice raises or lowers both people's
/// affection toward the player, or shows the pair in a list.
/// </summary>
public class ChildGetLoverEvent : GameEvent
{
    public int targetPeoId;
    /// <summary>
    /// The child and lover are held here because BoxClick and OnUpdateCellInfo run after Update has
    /// returned.
    /// </summary>
    PeopleInfo childpeo ;
    PeopleInfo chilloverpeo;
    public ChildGetLoverEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_childgetlover;
    }
    public ChildGetLoverEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_childgetlover;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        PeoPleManager PeopleM = Game.GameDataManager.PeopleM;
        childpeo = PeopleM.GetPeopleInfo(targetPeoId);
        // IsCanUse is checked for both people; if either fails, the event ends without a box.
        if (!PeopleInfo.IsCanUse(childpeo))
        {
            Debug.LogError("error targetpeo");
            IsDone = true;
            return false;
        }

        chilloverpeo = childpeo.GetCurLover();
        if (!PeopleInfo.IsCanUse(chilloverpeo))
        {
            Debug.LogError("error loverpeo");
            IsDone = true;
            return false;
        }

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(328);
        boxInfo.btnTitle[1] = LgManager.GetLgById(329);
        boxInfo.btnTitle[2] = LgManager.GetLgById(330);
        boxInfo.title = LgManager.GetLgById(337);
        boxInfo.des = string.Format(LgManager.GetLgById(327), childpeo.GetName(), LgManager.GetLoverChengHu(childpeo.Sex), chilloverpeo.GetName());
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }

    /// <summary>
    /// All three branches return NOClose. Types 0 and 1 replace the content with a result box that
    /// ends the event through BoxClick2. Type 2 only opens the list, leaving the choice box open
    /// with the event unfinished.
    /// </summary>
    protected int BoxClick(int type)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        if (type == 0)
        {
            // Range(2,6) adds 2 to 5 toward the player for each of the two.
            childpeo.AddCof(self, UnityEngine.Random.Range(2,6));
            chilloverpeo.AddCof(self, UnityEngine.Random.Range(2, 6));
            PopBoxInfo resultInfo = new PopBoxInfo(string.Empty);
            resultInfo.btnTitle[0] = LgManager.GetLgById(10);
            resultInfo.title = string.Empty;
            resultInfo.des = string.Format(LgManager.GetLgById(331), childpeo.GetName(), chilloverpeo.GetName());
            resultInfo.onClickEvent = BoxClick2;
            Game.Instance.PopBox.Show(resultInfo);
        }
        else if (type == 1)
        {
            // Type 1 removes 2 to 9 from each, then splits the pair with FamilyManager.FenShou.
            childpeo.AddCof(self, -UnityEngine.Random.Range(2, 10));
            chilloverpeo.AddCof(self, -UnityEngine.Random.Range(2, 10));
            FamilyManager.FenShou(childpeo, chilloverpeo);
            PopBoxInfo resultInfo = new PopBoxInfo(string.Empty);
            resultInfo.btnTitle[0] = LgManager.GetLgById(10);
            resultInfo.title = string.Empty;
            resultInfo.des = string.Format(LgManager.GetLgById(332), childpeo.GetName(), chilloverpeo.GetName());
            resultInfo.onClickEvent = BoxClick2;
            Game.Instance.PopBox.Show(resultInfo);
        }
        else
        {
            CommonListInfo commonInfo = new CommonListInfo();
            commonInfo.onCellUpdate = OnUpdateCellInfo;
            commonInfo.oncellClick = null;
            commonInfo.onCloseEvent = null;
            commonInfo.newcell = null;
            commonInfo.dateInfoList = new List<CellDataInfo>();
            commonInfo.dateInfoList.Add(childpeo);
            commonInfo.dateInfoList.Add(chilloverpeo);
            commonInfo.titleStr = LgManager.GetLgById(333);
            Game.Instance.CommonListUI001.Show(commonInfo);
        }
        return BOX_RET_RE.BOX_RET_NOClose;
    }
    /// <summary>
    /// Relabels the standard cell: the entry whose id matches the child is tagged with the zilv
    /// title, and the other is tagged with the lover title chosen by the child's sex.
    /// </summary>
    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo peo = (PeopleInfo)dataInfo;
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, 0);
        Text nameText = cell.transform.Find("text1").GetComponent<Text>();
        if (peo.PeoPleID == childpeo.PeoPleID)
        {
            nameText.text = string.Format("{0}({1})", peo.GetName(), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_zilv));
        }
        else
        {
            nameText.text = string.Format("{0}({1})", peo.GetName(), LgManager.GetLoverChengHu(childpeo.Sex));
        }
        
    }
    protected int BoxClick2(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}

/// <summary>
/// Announces a child's marriage to the spouse returned by Spouse(); it ends without a box if either
/// person is missing, and ends on any click.
/// </summary>
public class ChildGetSpouceEvent : GameEvent
{
    public int targetPeoId;
    PeopleInfo childpeo;
    PeopleInfo childspoucepeo;
    public ChildGetSpouceEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_childgetspouce;
    }
    public ChildGetSpouceEvent()
        : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_childgetspouce;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        PeoPleManager PeopleM = Game.GameDataManager.PeopleM;
        childpeo = PeopleM.GetPeopleInfo(targetPeoId);
        // Only null is checked here, not IsCanUse as in the lover event.
        if (childpeo == null)
        {
            Debug.LogError("error targetpeo");
            IsDone = true;
            return false;
        }

        childspoucepeo = childpeo.Spouse();

        if (childspoucepeo == null)
        {
            Debug.LogError("error spoucepeo");
            IsDone = true;
            return false;
        }

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.btnTitle[0] = LgManager.GetLgById(335);
        boxInfo.title = LgManager.GetLgById(336);
        boxInfo.des = string.Format(LgManager.GetLgById(334),childpeo.GetName(), childspoucepeo.GetName()) ;
        boxInfo.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}
