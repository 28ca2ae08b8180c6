/*
 * Shows the family's genes in a scroll list and lets the player unlock locked genes or start
 * upgrading unlocked ones. Init wires the list's cell-fill and click delegates and hides the
 * panel. Show activates the panel, moves it in front of its siblings and refills the list. A cell
 * click stores the gene in selDateInfo and opens a pop box, and the box and ad callbacks read that
 * field later. An upgrade is paid at full cost with a time rate of 1, or at half cost after a
 * successful ad with a rate of 0.5.
 */
using System.Collections.Generic;

using BigInteger2;
using UnityEngine;
using UnityEngine.UI;

public class GeneUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;

    [SerializeField]
    private Text desText;

    /// <summary>
    /// Stays null until Init runs, so Init must come before Show or any refresh.
    /// </summary>
    private ScroViewList dateScroList = null;
    /// <summary>
    /// Set by the last cell click; UnLockBoxClick, YanJiuJiYinBoxClick and PlayAds_YanJiu act on
    /// whatever gene it holds when they fire.
    /// </summary>
    private GeneInfo selDateInfo = null;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        // Expects a child object named "list" that carries a ScroViewList.
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;

        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();

        UpdateInfo(true);

        titleText.text = LgManager.GetLgById(560);
        desText.text = LgManager.GetLgById(561);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// The flag goes straight to UpdateShow: Show passes true, and refreshes after a purchase pass
    /// false.
    /// </summary>
    void UpdateInfo(bool b)
    {
        List<CellDataInfo> showList = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetGeneList(ref showList);
        dateScroList.UpdateShow(showList, b);
    }

    /// <summary>
    /// Fills one cell from its GeneInfo. A locked gene gets only the lock overlay with its unlock
    /// price and returns early, leaving the name, level and upgrade widgets untouched.
    /// </summary>
    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        GeneInfo info = (GeneInfo)dataInfo;

        Text title = cell.transform.Find("name").GetComponent<Text>();
        Text lvl = cell.transform.Find("lvl").GetComponent<Text>();
        Text des = cell.transform.Find("des").GetComponent<Text>();

        Transform unlockParent = cell.transform.Find("lock");
        if(!info.IsUnLock)
        {
            unlockParent.gameObject.SetActive(true);

            Button unlockBtn = unlockParent.Find("unlock").GetComponent<Button>();
            Text un_title = unlockBtn.transform.Find("title").GetComponent<Text>();
            Text un_cost = unlockBtn.transform.Find("cost").GetComponent<Text>();
            un_title.text = string.Format(LgManager.GetLgById(372), info.GetName());
            un_cost.text = string.Format("{0} {1}", LgManager.GetLgById(237), GlobaleData.MoneySplit(info.GetUnLockCost().ToString()));

            return;
        }
        else
        {
            unlockParent.gameObject.SetActive(false);
        }

        title.text = info.GetName();
        lvl.text = LgManager.GetKeyValue(LgManager.GetLgById(202), LgManager.GetLvlStr(info.GetLevel()));
        des.text = info.GetDes();

        Button uplvl = cell.transform.Find("uplvl").GetComponent<Button>();
        Text up_title = uplvl.transform.Find("title").GetComponent<Text>();
        Text up_cost = uplvl.transform.Find("cost").GetComponent<Text>();
        // The upgrade button is hidden once the level reaches the gene's maximum, but its title
        // and cost are still written below.
        if (info.GetMaxGeneLvl() <= info.GetLevel())
        {
            uplvl.gameObject.SetActive(false);
        }
        else
        {
            uplvl.gameObject.SetActive(true);
        }

        long cost = info.GetUpGradeCost();
        // A finished upgrade shows the next price, turned red when the money check (without its
        // own message) fails; a running one shows the remaining time instead.
        if (info.IsUpgradeFinish())
        {
            if (Game.GameDataManager.FamilyM.SelfDespotIsEnough(cost, false))
            {
                up_cost.color = GlobaleData.GetNormalColor();
            }
            else
            {
                up_cost.color = GlobaleData.GetRedColor();
            }
            up_title.text = LgManager.GetLgById(205);
            up_cost.text = GlobaleData.MoneySplit(cost);
        }
        else
        {
            up_cost.color = GlobaleData.GetNormalColor();
            long syms = info.GetUpgradeTime();
            up_title.text = LgManager.GetLgById(206);
            up_cost.text = string.Format(LgManager.GetLgById(120), syms);
        }
    }

    /// <summary>
    /// Type -1 leads to the upgrade box and -2 to the unlock box; any other type does nothing after
    /// the checks.
    /// </summary>
    void DateCellClick(CellDataInfo dateInfo, int type)
    {
        selDateInfo = (GeneInfo)dateInfo;
        if (selDateInfo == null)
        {
            return;
        }

        FamilyManager famManager = Game.GameDataManager.FamilyM;

        if (!famManager.IsCanClick(true))
        {
            return;
        }

        if (type == -1)
        {
            long cost = selDateInfo.GetUpGradeCost();
            if (selDateInfo.IsUpgradeFinish())
            {
                // Passing true here lets the money check report the shortfall itself, unlike the
                // silent check used when drawing cells.
                if (!Game.GameDataManager.FamilyM.SelfDespotIsEnough(cost, true))
                {
                    return;
                }
            }
            else
            {
                // An upgrade still in progress cannot be restarted, so an error message is logged
                // and no box opens.
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(207), LogType.LogType_error);
                return;
            }

            int cd = selDateInfo.GetUpGradeCD();
            string timeStr = cd + LgManager.GetLgById(122);
            PopBoxInfo popInfo = new PopBoxInfo(string.Empty);
            // YanJiuJiYinBoxClick treats type 2 as close, type 0 as the half-cost ad path, and any
            // other type as a full-cost purchase.
            popInfo.btnTitle[0] = LgManager.GetLgById(375);
            popInfo.btnTitle[1] = LgManager.GetLgById(376);
            popInfo.btnTitle[2] = LgManager.GetLgById(11);
            popInfo.title = string.Empty;
            popInfo.isReport = false;
            popInfo.isShowClose = false;
            popInfo.des = string.Format(LgManager.GetLgById(203), selDateInfo.GetName(), GlobaleData.MoneySplit(cost), timeStr);
            popInfo.onClickEvent = YanJiuJiYinBoxClick;
            Game.Instance.PopBox.Show(popInfo);
        }
        else if(type == -2)
        {
            PopBoxInfo popInfo = new PopBoxInfo(string.Empty);
            popInfo.btnTitle[0] = LgManager.GetLgById(10);
            popInfo.btnTitle[1] = LgManager.GetLgById(11);
            popInfo.title = string.Empty;
            popInfo.isReport = false;
            popInfo.isShowClose = false;
            popInfo.des = string.Format(LgManager.GetLgById(373), selDateInfo.GetName(), GlobaleData.MoneySplit(selDateInfo.GetUnLockCost()));
            popInfo.onClickEvent = UnLockBoxClick;
            Game.Instance.PopBox.Show(popInfo);
        }
    }

    public int UnLockBoxClick(int type)
    {
        // Only type 0 confirms the unlock; every other button just closes the box.
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        BigInteger cost = selDateInfo.GetUnLockCost();
        FamilyManager famManager = Game.GameDataManager.FamilyM;
        if (!famManager.SelfDespotIsEnough(cost, true))
        {
            // When money is short the box stays open so the player can still choose again.
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        // The gene is unlocked and registered before the money is deducted, then the list is
        // redrawn so the cell loses its lock overlay.
        selDateInfo.UnLock();
        famManager.AddGeneInfo(selDateInfo);
        famManager.AddSelfMoney(-cost, BillType.BillType_dailylife);
        UpdateInfo(false);

        string content = string.Format(LgManager.GetLgById(374), selDateInfo.GetName());
        Game.Instance.LogTextUI.Show(content, LogType.LogType_good);
        Game.GameDataManager.AddReport(content);

        return BOX_RET_RE.BOX_RET_Close;
    }

    public int YanJiuJiYinBoxClick(int type)
    {
        if (type == 2)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        long cost = selDateInfo.GetUpGradeCost();
        if (type == 0)
        {
            // Integer halving rounds down, so an upgrade cost of 101 becomes 50.
            cost /= 2;
        }

        FamilyManager famManager = Game.GameDataManager.FamilyM;
        if (!famManager.SelfDespotIsEnough(cost, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        // The ad path only checks the halved price here; the charge and the upgrade wait for
        // PlayAds_YanJiu, and the box stays open until then.
        if(type == 0)
        {
            PalyAdsInfo playInfo = new PalyAdsInfo();
            playInfo.palyAdsCallBack = PlayAds_YanJiu;
            AdsManager.Instance.PlayAds(playInfo);

            return BOX_RET_RE.BOX_RET_NOClose;
        }

        famManager.AddSelfMoney(-cost, BillType.BillType_dailylife);
        BeginYanJiu(false);
        UpdateInfo(false);

        return BOX_RET_RE.BOX_RET_Close;
    }

    public void PlayAds_YanJiu(PalyAdsInfo info)
    {
        if (info.adsState == AdsState.AdsState_playOk)
        {
            Game.Instance.PopBox.Hide();
            FamilyManager famManager = Game.GameDataManager.FamilyM;

            // The cost is read again from selDateInfo and halved with the same integer division
            // used for the check.
            long cost = selDateInfo.GetUpGradeCost();
            cost /= 2;
            famManager.AddSelfMoney(-cost, BillType.BillType_dailylife);
            BeginYanJiu(true);
            UpdateInfo(false);
        }
    }

    /// <summary>
    /// A time rate of 0.5 goes to BeginUpgrade after an ad, and 1 otherwise.
    /// </summary>
    public void BeginYanJiu(bool isPlayAds)
    {
        float timerate = 1;
        if (isPlayAds)
        {
            timerate = .5f;
        }
        selDateInfo.BeginUpgrade(timerate);
    }

    public void BackClick()
    {
        // The game-wide refresh runs before the panel is hidden.
        Game.Instance.UpdateInfo();
        Hide();
    }
}
