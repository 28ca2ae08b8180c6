/*
 * Lists LingYang candidates from the family manager in a scroll list. Clicking a cell opens a
 * confirmation box that shows the TiLi need, the player's requirements and the money cost.
 * Confirming checks the player against those requirements, the money and the TiLi, then charges
 * the player, calls FamilyManager.LingYangChild, removes the child from the list and redraws it. A
 * refresh button opens a box that plays an ad, and a successful ad regenerates the list.
 * selDateInfo carries the clicked person from the cell click to the box callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;

public class LingYangUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text desText;

    [SerializeField]
    private Text btntext;

    private ScroViewList dateScroList;
    private PeopleInfo selDateInfo;

    [SerializeField]
    private Image bgnode;
    [SerializeField]
    private Image topnode; 
    [SerializeField]
    private Image downnode; 

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
        topnode.color = bgcolor;
        downnode.color = bgcolor;
    }

    public void Init()
    {
        // Finds the list by its child name "list" and registers the row-drawing and click
        // callbacks before the first Show.
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;

        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);

        titleText.text = LgManager.GetLgById(562);
        desText.text = LgManager.GetLgById(563);

        btntext.text = LgManager.GetLgById(536);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo(bool b)
    {
        // The list is filled through the ref parameter, and b is passed on to UpdateShow.
        List<CellDataInfo> dataInfo = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetLingYangList(ref dataInfo);
        dateScroList.UpdateShow(dataInfo, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo info = (PeopleInfo)dataInfo;
        // Row drawing is delegated to the shared people cell routine in XiangQinUI.
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 0, 0);
    }

    /// <summary>
    /// Thresholds are fixed at age 30, lx 100 and jk 100, with wages of 10000 plus 3000 per
    /// existing child. For example, 2 children gives 16000. Returns the terms formatted with text
    /// id 313.
    /// </summary>
    private string InitLingYangTerm(ref LingYangTerm lyterm, PeopleInfo info)
    {
        lyterm.age = 30;
        lyterm.liangxin = 100;
        lyterm.jiankang = 100;
        lyterm.wages = 10000 + info.GetChildrenNum() * 3000;

        string termstr = string.Format(LgManager.GetLgById(313),
            lyterm.age, lyterm.liangxin, lyterm.jiankang, GlobaleData.MoneySplit(lyterm.wages));
        return termstr;
    }

    /// <summary>
    /// Checks age, lx, jk and wages in that order. The first failing check shows its error message
    /// and returns false, so only one message appears per attempt.
    /// </summary>
    private bool IsFuHeLingYangTerm(PeopleInfo target, bool isTips)
    {
        LingYangTerm curterm = new LingYangTerm();
        InitLingYangTerm(ref curterm, Game.GameDataManager.GetSelfInfo());
        if (target.Age() < curterm.age)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(314), LogType.LogType_error);
            return false;
        }

        if (target.GetPeoAttr(PeoAttr.PeoAttr_lx) < curterm.liangxin)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(315), LogType.LogType_error);
            return false;
        }

        if (target.GetPeoAttr(PeoAttr.PeoAttr_jk) < curterm.jiankang)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(316), LogType.LogType_error);
            return false;
        }

        if (target.GetWages() < curterm.wages)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(317), LogType.LogType_error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 100000 plus 10000 per year of the player's age; for example, age 25 costs 350000.
    /// </summary>
    public long GetLingYangCost()
    {
        PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();
        return 100000 + selfPeo.Age() * 10000;
    }

    private void DateCellClick(CellDataInfo dateInfo, int type)
    {
        selDateInfo = (PeopleInfo)dateInfo;
        // A null cell data leaves selDateInfo null, and the click is ignored.
        if (null == selDateInfo)
        {
            return;
        }

        PopBoxInfo popInfo = new PopBoxInfo(string.Empty);
        popInfo.des = string.Format(LgManager.GetLgById(310), selDateInfo.GetName(), GetNeedTiLi());

        LingYangTerm curterm = new LingYangTerm();
        string termstr = InitLingYangTerm(ref curterm, Game.GameDataManager.GetSelfInfo());

        string moneystr = string.Format(LgManager.GetLgById(415),GlobaleData.MoneySplit(GetLingYangCost()));
        // The description, the terms and the cost are joined with a blank line, and the cost is
        // shown in parentheses.
        popInfo.des = string.Format("{0}\n\n{1}\n({2})",popInfo.des, termstr, moneystr);

        popInfo.title = LgManager.GetLgById(311);
        popInfo.btnTitle[0] = LgManager.GetLgById(311);
        popInfo.btnTitle[1] = LgManager.GetLgById(94);
        popInfo.isReport = false;
        popInfo.isShowClose = false;
        popInfo.onClickEvent = CellBoxClick;
        Game.Instance.PopBox.Show(popInfo, 0);
    }

    public int GetNeedTiLi()
    {
        return 30;
    }

    public int CellBoxClick(int type)
    {
        // -1 closes the box, and 0 confirms. Any other type closes the box without acting.
        if (-1 == type)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
        else if (0 == type)
        {
            FamilyManager curFamilyM = Game.GameDataManager.FamilyM;
            PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
            // The requirements are checked against the player's own info. Every failed check
            // returns NOClose, so the box stays open for another try.
            if (!IsFuHeLingYangTerm(selfInfo, true))
            {
                return BOX_RET_RE.BOX_RET_NOClose;
            }

            long needmoney = GetLingYangCost();
            if (!curFamilyM.SelfDespotIsEnough(needmoney, true))
            {
                return BOX_RET_RE.BOX_RET_NOClose;
            }

            if (!Game.Instance.TiLiIsEngouth(GetNeedTiLi(), true))
            {
                return BOX_RET_RE.BOX_RET_NOClose;
            }

            // Money and the counter change only after all three checks have passed. The person is
            // removed from the list after LingYangChild and before the report and the redraw.
            Game.GameDataManager.ChengJiuM.LingYangChildNum++;
            curFamilyM.AddSelfMoney(-needmoney, BillType.BillType_dailylife);
            FamilyManager.LingYangChild(selfInfo, selDateInfo);
            curFamilyM.RemoveLingYanChild(selDateInfo);

            string log = string.Format(LgManager.GetLgById(318), selDateInfo.GetName());
            Game.Instance.LogTextUI.Show(log, LogType.LogType_good);

            Game.GameDataManager.AddReport(log, 0);
            UpdateInfo(false);
        }

        return BOX_RET_RE.BOX_RET_Close;
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();

        Game.Instance.IsShowFlyUI(false);
    }

    public void RefreshListClick()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        popinfo.des = LgManager.GetLgById(312);
        popinfo.title = string.Empty;
        popinfo.btnTitle[0] = LgManager.GetLgById(10);
        popinfo.isReport = false;
        popinfo.isShowClose = true;
        popinfo.onClickEvent = RefreshListBoxClick;
        Game.Instance.PopBox.Show(popinfo, 0);
    }

    public int RefreshListBoxClick(int type)
    {
        // Any type other than -1 starts the ad. The box stays open until a successful ad hides it
        // in PlayAds_Refresh.
        if (-1 == type)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        PalyAdsInfo palyInfo = new PalyAdsInfo();
        palyInfo.palyAdsCallBack = PlayAds_Refresh;
        AdsManager.Instance.PlayAds(palyInfo);
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    public void PlayAds_Refresh(PalyAdsInfo info)
    {
        // On a failed or skipped ad, the list and the box stay as they are.
        if (AdsState.AdsState_playOk == info.adsState)
        {
            Game.Instance.PopBox.Hide();
            Game.GameDataManager.FamilyM.RefreshLingYangList();

            UpdateInfo(false);
        }
    }
}
