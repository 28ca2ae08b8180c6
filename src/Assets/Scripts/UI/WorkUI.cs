/*
 * A Unity panel for the player's job, with two modes held in curFunctype: mode 0 lists jobs the
 * player can apply for, and mode 1 shows the current job's details and its activities. Init looks
 * up the child nodes and wires both scroll lists' draw and click delegates, so it must run before
 * Show or any redraw. Show picks the mode from whether the player has a job. Clicks open PopBox
 * dialogs, and their onClickEvent callbacks apply the outcome (hiring, leaving, levelling up,
 * activity effects) and call UpdateInfo(false) to redraw. selWorkinfo and selWorkActivityinfo
 * carry the clicked cell from a click handler into the later dialog callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using BigInteger2;

public class WorkUI: MonoBehaviour, IUIManager
{
	[SerializeField]
    private Text functext1;

    [SerializeField]
    private Text functext2;

    [SerializeField]
    private Text btntext1;

    private Text titleText;
    /// <summary>
    /// Scroll list for mode 0, filled with the job cells drawn by OnUpdateCellInfo.
    /// </summary>
    private ScroViewList workScroList;
    /// <summary>
    /// Scroll list for mode 1, filled with the current job's activity cells drawn by
    /// OnUpdateActivityCellInfo.
    /// </summary>
    private ScroViewList workActivityScroList;
    [SerializeField]
    private Text workInfoText1;
    [SerializeField]
    private Text workInfoText2;
    [SerializeField]
    private Text workInfoText3;
    [SerializeField]
    private Text workInfoText4;

    [SerializeField]
    private Button funcbtn0;
    [SerializeField]
    private Button funcbtn1;

    /// <summary>
    /// 0 selects the job list; any other value is treated as the current-job view by both
    /// SwitchFunc and UpdateInfo.
    /// </summary>
    private int curFunctype;

    private Transform workListNode;
    private Transform workInfoNode;

    private Transform activityNode;

    /// <summary>
    /// Set by WorkClick and read again by BoxClick and YingPinSuccessBoxClick, so it must outlive
    /// the dialog chain; Show resets it to null.
    /// </summary>
    private WorkInfo selWorkinfo;

    /// <summary>
    /// Set by workActivityClick and read by UpLvl for its stamina cost; Show resets it to null.
    /// </summary>
    private WorkActivityInfo selWorkActivityinfo;

    [SerializeField]
    private Image bgnode;
    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    /// <summary>
    /// Transform.Find returns null for a missing child, so renaming "worklist", "curwork",
    /// "activitylist" or "title" in the prefab makes the GetComponent calls below throw.
    /// </summary>
    public void Init()
    {
        workListNode = this.transform.Find("worklist");
        workInfoNode = this.transform.Find("curwork");
        activityNode = this.transform.Find("activitylist");

        titleText = this.transform.Find("title").GetComponent<Text>();
        workScroList = workListNode.GetComponent<ScroViewList>();
        workScroList.InitInfo();
        workScroList.onUpdateDelegate = OnUpdateCellInfo;
        workScroList.onClickDelegate = WorkClick;

        workActivityScroList = activityNode.GetComponent<ScroViewList>();
        workActivityScroList.InitInfo();
        workActivityScroList.onUpdateDelegate = OnUpdateActivityCellInfo;
        workActivityScroList.onClickDelegate = this.workActivityClick;

        // The panel starts hidden; Show activates it.
        this.Hide();
    }

    /// <summary>
    /// Highlights the tab button that matches the mode and dims the other; the mode is only stored
    /// here, so a redraw is still needed to change the content.
    /// </summary>
    private void SwitchFunc(int type)
    {
        this.curFunctype = type;
        if (type == 0)
        {
            this.SetFuncBtnState(true, this.funcbtn0);
            this.SetFuncBtnState(false, this.funcbtn1);
        }
        else
        {
            this.SetFuncBtnState(false, this.funcbtn0);
            this.SetFuncBtnState(true, this.funcbtn1);
        }
    }
    /// <summary>
    /// Stores the new mode and redraws it, passing false for the scroll lists' first-time flag.
    /// </summary>
    public void FuncBtnClick(int type)
    {
        this.SwitchFunc(type);
        this.UpdateInfo(false);
    }

    /// <summary>
    /// Rebuilds the whole ColorBlock each time instead of editing the button's current one.
    /// </summary>
    private void SetFuncBtnState(bool issel, Button btn)
    {
        Text text = btn.transform.Find("title").GetComponent<Text>();

        // A new ColorBlock starts with every field zeroed, so the multiplier is set to 1 here, and
        // fadeDuration is left at 0.
        ColorBlock cb = new ColorBlock();
        cb.colorMultiplier = 1;
        Color tempColor = GlobaleData.GetLanColor();
        cb.normalColor = tempColor;
        cb.highlightedColor = tempColor;
        cb.pressedColor = tempColor;
        cb.disabledColor = GlobaleData.GetDisableColor();

        text.color = tempColor;
        if (issel)
        {
            text.fontStyle = FontStyle.Bold;
        }
        else
        {
            // An unselected button gets a transparent normal colour, while its highlighted and
            // pressed colours keep the language colour.
            cb.normalColor = new Color(0, 0, 0, 0);      
            text.color = GlobaleData.GetNormalColor();
            text.fontStyle = FontStyle.Normal;
        }
        btn.colors = cb;
    }

    /// <summary>
    /// Draws one activity cell. Its money cost comes from GetNeedMoney with the player's wages, so
    /// the same activity can show a different price as wages change.
    /// </summary>
    private void OnUpdateActivityCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo peopleInfo = Game.GameDataManager.GetSelfInfo();
        WorkActivityInfo workActivityInfo = (WorkActivityInfo)dataInfo;

        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();

        long needMoney = workActivityInfo.GetNeedMoney(peopleInfo.GetWages());
        string needinfo = string.Empty;
        // A cost of zero or less hides the money part; for example, a cost of 0 shows only label
        // 28 and the stamina figure.
        if (0 < needMoney)
        {
            needinfo = string.Format("{0} {1}    {2} {3}", LgManager.GetLgById(28), workActivityInfo.GetNeedTiLi(), LgManager.GetLgById(87), GlobaleData.MoneySplit(needMoney));
        }
        else
        {
            needinfo = string.Format("{0} {1}", LgManager.GetLgById(28), workActivityInfo.GetNeedTiLi());
        }
        
        text1.text = workActivityInfo.GetName();
        text2.text = needinfo;
        text3.text = workActivityInfo.GetDes();
    }

    /// <summary>
    /// Draws one job cell from the job's own level, not the player's current job.
    /// </summary>
    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo peopleInfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo workInfo = (WorkInfo)dataInfo;

        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();
        Text text4 = cell.transform.Find("text4").GetComponent<Text>();
        Text text5 = cell.transform.Find("text5").GetComponent<Text>();

        string namestr = workInfo.GetName();
        int curLvl = workInfo.GetLevel();

        // The wage shown is the one at the job's listed level.
        string wagestr = LgManager.GetKeyValue(LgManager.GetLgById(84),GlobaleData.MoneySplit(workInfo.GetWagesByLevel(curLvl)));

        text1.text = namestr;
        text2.text = wagestr;
        // text3 holds only the label for the requirement line; the requirement text itself, for
        // the same level, goes in text4.
        text3.text = LgManager.GetKeyValue(LgManager.GetLgById(147), string.Empty);
        text4.text = workInfo.GetWorkTerm(peopleInfo, curLvl);
        text5.text = "." + workInfo.GetDes();
    }

    /// <summary>
    /// Only opens a confirmation dialog; leaving the job happens in LeaveJobBoxClick once the
    /// player answers.
    /// </summary>
    public void LeaveJob()
    {
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.des = string.Format("{0}\n({1})", LgManager.RandomLeaveJobDes(),LgManager.GetLgById(97));
        boxInfo.title = LgManager.GetLgById(93);
        boxInfo.btnTitle[0] = LgManager.GetLgById(93);
        boxInfo.btnTitle[1] = LgManager.GetLgById(94);
        boxInfo.isReport = false;
        boxInfo.isShowClose = false;
        boxInfo.onClickEvent = this.LeaveJobBoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// Button index 0 confirms leaving; every answer closes the box.
    /// </summary>
    public int LeaveJobBoxClick(int type)
    {
        if (type == 0)
        {
            FamilyManager familyManager = Game.GameDataManager.FamilyM;
            PeopleInfo curInfo = familyManager.SelfInfo;
            
            // The job name is read before curInfo.LeaveJob(), because after leaving, the work info
            // would no longer describe the old job.
            string reportstr = string.Format(LgManager.GetLgById(95), curInfo.GetWorkInfo().GetName());
            // GetCurDes is read while the confirmation box is still open, so the report keeps the
            // random farewell text shown to the player.
            string des = string.Format("{0}\n{1}", Game.Instance.PopBox.GetCurDes(), reportstr);
            Game.GameDataManager.AddReport(des);
            curInfo.LeaveJob();
            this.UpdateInfo(false);
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Levels up the current job. It needs every requirement met at the next level and satisfaction
    /// at its maximum, and it also reads the stamina cost from selWorkActivityinfo, so that field
    /// must already be set, as workActivityClick does before calling here.
    /// </summary>
    public void UpLvl()
    {
        PeopleInfo curInfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo workInfo = curInfo.GetWorkInfo();

        if (workInfo.IsAllFuHe(curInfo, workInfo.GetLevel() + 1) == false || workInfo.ManYiDu() < workInfo.GetManYiDuMax())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(291),LogType.LogType_error);
            return;
        }

        int needTiLi = selWorkActivityinfo.GetNeedTiLi();
        if (Game.Instance.TiLiIsEngouth(needTiLi,true) == false)
        {
            return;
        }

        // The wage is captured before and after UpLvl so the dialog can show the old and new
        // values side by side.
        long oldwage = workInfo.GetWages();
        workInfo.UpLvl();
        long curwage = workInfo.GetWages();

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.des = string.Format(LgManager.GetLgById(151),workInfo.GetName(),GlobaleData.MoneySplit(oldwage),GlobaleData.MoneySplit(curwage));
        boxInfo.title = LgManager.GetLgById(292);
        boxInfo.btnTitle[0] = LgManager.GetLgById(293);
        // Unlike the leave-job dialog, this result is marked as a report.
        boxInfo.isReport = true;
        boxInfo.isShowClose = false;
        boxInfo.onClickEvent = this.UpLvlBoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// The level-up is already applied before the box opens; closing it only redraws.
    /// </summary>
    public int UpLvlBoxClick(int type)
    {
        this.UpdateInfo(false);
        return BOX_RET_RE.BOX_RET_Close;
    }


    /// <summary>
    /// Clears any earlier selection, then opens in the job list when the player has no job and in
    /// the current-job view otherwise.
    /// </summary>
    public void Show()
    {
        selWorkinfo = null;
        selWorkActivityinfo = null;
        FamilyManager familyManager = Game.GameDataManager.FamilyM;
        PeopleInfo curInfo = familyManager.SelfInfo;
        WorkInfo workInfo = curInfo.GetWorkInfo();
        if (workInfo.Worktype == WorkType.WorkType_none)
        {
            this.SwitchFunc(0);
        }
        else
        {
            this.SwitchFunc(1);
        }

        this.gameObject.SetActive(true);
        // Moving to the last sibling draws the panel on top of its sibling UI elements.
        this.transform.SetAsLastSibling();
        // Passes true as the first-time flag to the scroll list being filled, unlike every later
        // redraw.
        this.UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);

        functext1.text = LgManager.GetLgById(548);
        functext2.text = LgManager.GetLgById(549);
        btntext1.text = LgManager.GetLgById(536);
    }

    /// <summary>
    /// Chooses one of three layouts: mode 0 shows the job list; mode 1 without a job hides all
    /// three nodes and shows only the title; mode 1 with a job shows the info block and the
    /// activity list.
    /// </summary>
    private void UpdateInfo(bool isfirsttime)
    {
        FamilyManager familyManager = Game.GameDataManager.FamilyM;
        PeopleInfo curInfo = familyManager.SelfInfo;
        WorkInfo workInfo = curInfo.GetWorkInfo();

        if (this.curFunctype == 0)
        {
            this.titleText.text = LgManager.GetLgById(82);
            this.workListNode.gameObject.SetActive(true);
            this.workInfoNode.gameObject.SetActive(false);
            this.activityNode.gameObject.SetActive(false);

            List<CellDataInfo> acDataList = new List<CellDataInfo>();
            // The job list is rebuilt into a fresh list on every redraw.
            Game.GameDataManager.FamilyM.GetWorkList(ref acDataList);

            this.workScroList.UpdateShow(acDataList,isfirsttime);
        }
        else
        {
            if (workInfo.Worktype == WorkType.WorkType_none)
            {
                this.titleText.text = LgManager.GetLgById(250);

                this.workListNode.gameObject.SetActive(false);
                this.workInfoNode.gameObject.SetActive(false);
                this.activityNode.gameObject.SetActive(false);
            }
            else
            {
                this.titleText.text = LgManager.GetLgById(123);

                this.workListNode.gameObject.SetActive(false);
                this.workInfoNode.gameObject.SetActive(true);
                this.activityNode.gameObject.SetActive(true);

                workInfo.IsListShow = false;

                int curday = Game.GameDataManager.Day;

                //info
                this.workInfoText1.text = LgManager.GetKeyValue(LgManager.GetLgById(83), workInfo.GetName());

                // The start day stored in BeginWorkTime is turned into a year, month and day, and
                // the time since starting (from curday) is appended in parentheses.
                TimeInfo bwTimeinfo = GlobaleData.GetTimeInfo(workInfo.BeginWorkTime);
                string daysinfo = string.Format(LgManager.GetLgById(19), bwTimeinfo.year, bwTimeinfo.month, bwTimeinfo.day);
                daysinfo = string.Format("{0} ( {1} )", daysinfo, workInfo.GetEnteyTimeStr(curday));
                this.workInfoText2.text = daysinfo;

                //workmatch
                string levelinfo = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)curInfo.GetLearnLevel()).ToString());

                string valuestr = LgManager.GetKeyValue(LgManager.GetLgById(84), GlobaleData.MoneySplit(workInfo.GetWages()));
                this.workInfoText3.text = string.Format("{0}\n{1}",levelinfo,valuestr);

                // Shows the requirements for the next level, which is the level UpLvl checks.
                this.workInfoText4.text = workInfo.GetWorkTerm(curInfo, workInfo.GetLevel() + 1);
                WorkType wt = workInfo.Worktype;
                // The range test depends on the declaration order of WorkType: every value from
                // WorkType_kaoshi through WorkType_lizhi, both ends included, shows "---" instead
                // of next-level requirements.
                if (WorkType.WorkType_kaoshi <= wt && wt <= WorkType.WorkType_lizhi)
                {
                    this.workInfoText4.text = "---";
                }

                List<CellDataInfo> acDataList = new List<CellDataInfo>();
                // Which activities appear depends on the current work type.
                Game.GameDataManager.GetWorkActivityInfo(ref acDataList,wt);

                this.workActivityScroList.UpdateShow(acDataList,isfirsttime);
            }

        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }



    /// <summary>
    /// The order of checks matters. The money cost is checked first for every activity, including
    /// leaving and levelling up. Those two then leave through their own dialogs, and only the other
    /// activities check stamina here and roll random effects.
    /// </summary>
    private void workActivityClick(CellDataInfo dateInfo, int type)
    {
        // A null cell passes the cast and is caught by the next check; a cell of another type
        // would make the cast throw.
        selWorkActivityinfo = (WorkActivityInfo)dateInfo;
        if (selWorkActivityinfo == null)
        {
            return;
        }
        WorkActivityType wat = selWorkActivityinfo.ActivityType;
        FamilyManager familyManager = Game.GameDataManager.FamilyM;
        PeopleInfo curInfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo workInfo = curInfo.GetWorkInfo();
        long needmoney = selWorkActivityinfo.GetNeedMoney(curInfo.GetWages());

        if (familyManager.SelfDespotIsEnough(needmoney,true) == false)
        {
            return;
        }

        if (wat == WorkActivityType.activity_lizhi)
        {
            this.LeaveJob();
            return;
        }else if (wat == WorkActivityType.activity_uplvl)
        {
            this.UpLvl();
            return;
        }

        int needTiLi = selWorkActivityinfo.GetNeedTiLi();
        if (Game.Instance.TiLiIsEngouth(needTiLi,true) == false)
        {
            return;
        }
        // addmyd is the satisfaction gain and addplvl the learn-level gain; lgid picks the message
        // text and is changed only for the fallback branch.
        int addmyd = 0;
        int addplvl = 0;

        int lgid = 152;

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.title = string.Empty;
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.isReport = false;
        List<PeoAttrInfo> peoInfos = new List<PeoAttrInfo>();
        // Unity's integer Random.Range excludes its upper bound, so this gives satisfaction +15 to
        // +24, and rnd below 8 gives an 8% chance of +1 to PeoAttr_qs.
        if (wat == WorkActivityType.activity_daishi)
        {
            addmyd = UnityEngine.Random.Range(15, 25);
            int rnd = UnityEngine.Random.Range(0, 100);
            if (rnd < 8)
            {
                PeoAttrInfo qsinfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                peoInfos.Add(qsinfo);
            }
        }else if (wat == WorkActivityType.activity_huilu)
        {
            // Satisfaction +10 to +19, with a 5% chance of +1 to PeoAttr_qs.
            addmyd = UnityEngine.Random.Range(10, 20);
            int rnd = UnityEngine.Random.Range(0, 100);
            if (rnd < 5)
            {
                PeoAttrInfo qsinfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                peoInfos.Add(qsinfo);
            }
        }else if (wat == WorkActivityType.activity_paimapi)
        {
            // Satisfaction +2 to +7, with a 4% chance of +1 to PeoAttr_qs.
            addmyd = UnityEngine.Random.Range(2, 8);
            int rnd = UnityEngine.Random.Range(0, 100);
            if (rnd < 4)
            {
                PeoAttrInfo qsinfo = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                peoInfos.Add(qsinfo);
            }
        }
        else
        {
            // Every other activity type gives a learn-level gain, satisfaction +0 to +2, and one
            // attribute change.
            addplvl = workInfo.GetAddWorkLearnLvl(curInfo);
            addmyd = UnityEngine.Random.Range(0, 3);
            lgid = 290;
            int attrid = UnityEngine.Random.Range(0, (int)PeoAttr.PeoAttr_count);
            int attrvalue = 1;
            int rnd = UnityEngine.Random.Range(0, 100);
            // Three of the 100 possible rolls double the change, so the chance is 3%.
            if (rnd == 66 || rnd == 88 || rnd == 99)
            {
                attrvalue = 2;
            }
            int rnd2 = UnityEngine.Random.Range(0, 100);
            // A 25% roll forces the attribute to PeoAttr_jk; jk can also come from the first
            // random pick.
            if (rnd2 < 25)
            {
                attrid = (int)PeoAttr.PeoAttr_jk;
            }
            // A jk change is always negative. For example, rnd = 88 and rnd2 = 10 give PeoAttr_jk
            // with -2, while rnd = 5 with a non-jk pick gives +1.
            if (attrid == (int)PeoAttr.PeoAttr_jk)
            {
                attrvalue = -attrvalue;
            }
            PeoAttrInfo qsinfo = new PeoAttrInfo((PeoAttr)attrid, attrvalue);
            peoInfos.Add(qsinfo);
        }

        string mydinfo = string.Empty;
        string attrinfo = string.Empty;
        // Only positive gains get a line, so a satisfaction roll of 0 adds no text.
        if (0 < addmyd)
        {
            mydinfo = string.Format("\n( {0} +{1} )", PeopleInfoEnum.GetWorkTermType(WorkTermType.WorkTermType_manyidu), addmyd);
        }
        if (0 < addplvl)
        {
            attrinfo = string.Format("\n( {0} +{1} )", PeopleInfoEnum.GetWorkTermType(WorkTermType.WorkTermType_zhishi), addplvl);
        }

        string peoinfo = string.Empty;
        if (0 < peoInfos.Count)
        {
            // Attributes are applied before the change text is built, and only when at least one
            // change was rolled.
            curInfo.AddPeoAttr(peoInfos);
            peoinfo = PeopleInfoEnum.PeoAttrChange(peoInfos);
        }
        
        string des =  string.Format("{0}{1}{2}{3}",LgManager.GetLgById(lgid), mydinfo, attrinfo,peoinfo);
        boxInfo.isShowClose = false;
        boxInfo.onClickEvent = this.FinishActivityBoxClick;
        // The cost is checked at the top but only deducted here, after the roll and only when it
        // is positive; it is booked as daily-life spending.
        if (0 < needmoney)
        {
            familyManager.AddSelfMoney(-needmoney, BillType.BillType_dailylife);
        }
        boxInfo.des = des; 
        // Learn level and satisfaction are applied before the box opens, so its callback only has
        // to redraw.
        curInfo.AddLearnLevel(addplvl);
        workInfo.AddManYiDu(addmyd);
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// All effects are already applied; closing the box only refreshes the view.
    /// </summary>
    private int FinishActivityBoxClick(int type)
    {
        this.UpdateInfo(false);
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Applying is refused when the player is younger than GlobaleData.GetWorkAge(), already has a
    /// job, or fails the job's requirements at its listed level; otherwise a confirmation box shows
    /// the name, wage and stamina cost.
    /// </summary>
    private void WorkClick(CellDataInfo dateInfo, int type)
    {
        selWorkinfo = (WorkInfo)dateInfo;
        if (selWorkinfo == null)
        {
            return;
        }

        PeopleInfo curInfo = Game.GameDataManager.GetSelfInfo();
        int workage = GlobaleData.GetWorkAge();

        if (curInfo.Age() < workage)
        {
            string des = string.Format(LgManager.GetLgById(427), workage);
            Game.Instance.LogTextUI.Show(des,LogType.LogType_error);
            return;
        }
        if (curInfo.GetWorkInfo().Worktype != WorkType.WorkType_none)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(294),LogType.LogType_error);
            return;
        }
        else if (selWorkinfo.IsAllFuHe(curInfo, selWorkinfo.GetLevel()) == false)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(149), LogType.LogType_error);
            return;
        }

        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.des = string.Format(LgManager.GetLgById(76), selWorkinfo.GetName(),GlobaleData.MoneySplit(selWorkinfo.GetWages()), this.GetWorkLiti());
        boxInfo.title = string.Empty;
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.btnTitle[1] = LgManager.GetLgById(11);
        boxInfo.isReport = false;
        boxInfo.isShowClose = false;
        boxInfo.onClickEvent = this.BoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// A fixed stamina cost of 10 for applying, used both in the confirmation text and in the check
    /// in BoxClick.
    /// </summary>
    private int GetWorkLiti()
    {
        return 10;
    }

    /// <summary>
    /// Button 0 applies for the job; any other button closes the box without a roll.
    /// </summary>
    private int BoxClick(int type)
    {
        if(type == 0)
        {
            int needLiTi = this.GetWorkLiti();
            if (Game.Instance.TiLiIsEngouth(needLiTi,true) == false)
            {
                // When stamina is short, the confirmation box stays open.
                return BOX_RET_RE.BOX_RET_NOClose;
            }

            // The seed is reset just before the roll that decides the outcome.
            GlobaleData.ResetRandSeed();

            int rnd = UnityEngine.Random.Range(0, 100);
            // Rolls 0 to 79 succeed, an 80% chance; 80 to 99 fail.
            if (rnd < 80)
            {
                PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
                boxInfo.des = string.Format(LgManager.GetLgById(77),selWorkinfo.GetName(),GlobaleData.MoneySplit(selWorkinfo.GetWages()));
                boxInfo.title = string.Empty;
                boxInfo.btnTitle[0] = LgManager.GetLgById(10);
               
                boxInfo.isReport = true;
                boxInfo.onClickEvent = this.YingPinSuccessBoxClick;
                Game.Instance.PopBox.Show(boxInfo);
            }
            else
            {
                PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
                boxInfo.des = LgManager.GetLgById(78);
                boxInfo.title = string.Empty;
                boxInfo.btnTitle[0] = LgManager.GetLgById(10);
                boxInfo.isReport = true;
                boxInfo.onClickEvent = this.YingPinFailBoxClick;
                Game.Instance.PopBox.Show(boxInfo);
            }

            // Both outcomes open a new result box and return NOClose rather than closing through
            // the return value.
            return BOX_RET_RE.BOX_RET_NOClose;
        }
        else
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
    }

    /// <summary>
    /// Hires the player by copying the job chosen in WorkClick into the player's own WorkInfo,
    /// records today as the start day, then switches to the current-job view and redraws.
    /// </summary>
    private int YingPinSuccessBoxClick(int type)
    {
        PeopleInfo curInfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo workInfo = curInfo.GetWorkInfo();
        workInfo.CopyInfo(selWorkinfo);
        workInfo.BeginWorkTime = Game.GameDataManager.Day;
        this.FuncBtnClick(1);

        {
            // Counts the hire toward the achievement total.
            Game.GameDataManager.ChengJiuM.WorkCount++;
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    private int YingPinFailBoxClick(int type)
    {
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// The main game display is refreshed before the panel hides, so it reflects any job changes
    /// made here.
    /// </summary>
    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        this.Hide();
        Game.Instance.IsShowFlyUI(false);
    }

    /// <summary>
    /// Offers to refresh the job list in exchange for watching an ad; this box shows its close
    /// button.
    /// </summary>
    public void RefreshWorkListClick()
    {
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.des = LgManager.GetLgById(146);
        boxInfo.title = string.Empty;
        boxInfo.btnTitle[0] = LgManager.GetLgById(10);
        boxInfo.isReport = false;
        boxInfo.isShowClose = true;
        boxInfo.onClickEvent = this.RefreshWorkListBoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// -1 is handled as the close path; any other answer starts an ad and leaves the box open until
    /// the ad callback runs.
    /// </summary>
    public int RefreshWorkListBoxClick(int type)
    {
        if (type == -1)
            return BOX_RET_RE.BOX_RET_Close;

        PalyAdsInfo info = new PalyAdsInfo();
        info.palyAdsCallBack = PlayAds_RefreshWork;
        AdsManager.Instance.PlayAds(info);
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    /// <summary>
    /// Only a finished ad refreshes the list, using the level of the player's current job, and then
    /// hides the box; any other ad state changes nothing here.
    /// </summary>
    public void PlayAds_RefreshWork(PalyAdsInfo info)
    {
        if (info.adsState == AdsState.AdsState_playOk)
        {
            PeopleInfo peopleInfo = Game.GameDataManager.GetSelfInfo();
            Game.Instance.PopBox.Hide();
            Game.GameDataManager.FamilyM.RefreshPlayerWorkList(peopleInfo.GetWorkInfo().GetLevel());
            this.UpdateInfo(false);
        }
    }
}
