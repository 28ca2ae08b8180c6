/*
 * Shows the produce entries that FamilyM supplies in a scroll list and lets the player unlock or
 * upgrade them through popups. Init wires the list's update and click delegates and must run
 * before Show. On a click, DateCellClick stores the entry in selDateInfo and opens a PopBox; the
 * box callbacks UnLockBoxClick and UpLvlBoxClick, and the ad callback PlayAds_UpLvl, all act on
 * that stored entry. Each one that changes money or state ends by rebuilding the list, so the
 * cells reflect the new data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;
public class ProduceUI : MonoBehaviour, IUIManager
{
    [SerializeField] private Text titleText;
    [SerializeField] private Text desText;
    ScroViewList dateScroList;
    /// <summary>
    /// Set on every cell click and read later by the popup and ad callbacks, so it names the entry
    /// those later steps charge and change.
    /// </summary>
    ProduceInfo selDateInfo;
    [SerializeField]
    private Image bgnode;
    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    /// <summary>
    /// Finds the list under child "list", points its per-cell update and click callbacks at this
    /// panel, then starts hidden.
    /// </summary>
    public void Init() {

        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        this.Hide();
    }
    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
        // Passes true to the list's UpdateShow here, while refreshes after an unlock or upgrade
        // pass false.
        UpdateInfo(true);
        titleText.text = LgManager.GetLgById(558);
        desText.text = LgManager.GetLgById(559);
    }
    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds a new list on every call and lets FamilyM fill it by reference, so the cells always
    /// follow the current family data.
    /// </summary>
    void UpdateInfo(bool b)
    {
        List<CellDataInfo > dateArry = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetProduceList(ref dateArry);
        dateScroList.UpdateShow(dateArry, b);
    }
    /// <summary>
    /// Called by the list for each cell it shows; cells are reused, so each branch sets the lock
    /// overlay on or off explicitly rather than relying on what the cell showed before.
    /// </summary>
    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
        ProduceInfo tmpInfo = (ProduceInfo)dataInfo;
        Transform icontf = cell.transform.Find("icon");
        Image icon = icontf.Find("Image").GetComponent<Image>();
        Text dateName = cell.transform.Find("name").GetComponent<Text>();
        Text dateLvlText = cell.transform.Find("lvl").GetComponent<Text>();
        Transform lockdate = cell.transform.Find("lock");

        // A locked entry shows only the overlay with its unlock title, unlock cost and the terms
        // the player must meet.
        if (!tmpInfo.IsUnLock)
        {
            lockdate.gameObject.SetActive(true);

            Button unlockbtn = lockdate.Find("unlock").GetComponent<Button>();

            Text unLockTitle = unlockbtn.transform.Find("title").GetComponent<Text>();
            Text unLockCost = unlockbtn.transform.Find("cost").GetComponent<Text>();
            Text needfuheDesText = lockdate.transform.Find("des").GetComponent<Text>();
            unLockTitle.text = string.Format( LgManager.GetLgById(372),tmpInfo.GetName());
            unLockCost.text = string.Format("{0} {1}", LgManager.GetLgById(237), GlobaleData.MoneySplit(tmpInfo.GetUnLockCost().ToString()));
            needfuheDesText.text = LgManager.GetKeyValue(LgManager.GetLgById(377), tmpInfo.GetTermString(selfInfo));
        }
        else
        {
            lockdate.gameObject.SetActive(false);
            dateName.text = tmpInfo.GetName();

            icon.sprite = Resources.Load(tmpInfo.GetIconFile(), typeof(Sprite)) as Sprite;

            string lvl = LgManager.GetLvlStr(tmpInfo.GetLevel());
            string des = string.Format("{0}/{1}", GlobaleData.MoneySplit(tmpInfo.GetProfitMoney().ToString()) , LgManager.GetLgById(379));
            string profitstr = LgManager.GetKeyValue(LgManager.GetLgById(378), des);
            dateLvlText.text = string.Format("{0}\n{1}",lvl, profitstr);


            Button uplvlBtn = cell.transform.Find("uplvl").GetComponent<Button>();

            Text uplvlTitle = uplvlBtn.transform.Find("title").GetComponent<Text>();
            Text uplvlCost = uplvlBtn.transform.Find("cost").GetComponent<Text>();

            BigInteger uplvlInteger = new BigInteger(tmpInfo.GetUpGradeCost());

            // Hides the upgrade button once the level reaches the max, e.g. with max 10, level 10
            // hides it and level 9 shows it.
            if (tmpInfo.GetMaxGeneLvl() <= tmpInfo.GetLevel())
            {
                uplvlBtn.gameObject.SetActive(false);
            }
            else
            {
                uplvlBtn.gameObject.SetActive(true);
            }

            // With no upgrade running, the button shows the cost, in red when the deposit can't
            // cover it; during an upgrade it shows the remaining time instead.
            if (tmpInfo.IsUpgradeFinish())
            {
                if (Game.GameDataManager.FamilyM.SelfDespotIsEnough(uplvlInteger, false))
                {
                    uplvlCost.color = GlobaleData.GetNormalColor();
                }
                else
                {
                    uplvlCost.color = GlobaleData.GetRedColor();
                }
                uplvlTitle.text = LgManager.GetLgById(380);
                uplvlCost.text = GlobaleData.MoneySplit(uplvlInteger.ToString());
            }
            else
            {
                uplvlCost.color = GlobaleData.GetNormalColor();
                long leaveTime = tmpInfo.GetUpgradeTime();
                uplvlTitle.text = LgManager.GetLgById(381);
                uplvlCost.text = string.Format(LgManager.GetLgById(120), leaveTime);
            }

        }
    }

    /// <summary>
    /// Type -1 comes from the upgrade button and -2 from the unlock button; any other value passes
    /// the checks and then does nothing. The direct cast keeps a null entry null so it is caught
    /// below.
    /// </summary>
    private void DateCellClick(CellDataInfo dateInfo, int type)
    {
        selDateInfo = (ProduceInfo)dateInfo;
        if (selDateInfo == null)
        {
            return;
        }
        FamilyManager famManager = Game.GameDataManager.FamilyM;
        // IsCanClick(true) gates every action; when it refuses, no popup opens.
        if (!famManager.IsCanClick(true))
        {
            return;
        }

        PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
        int workage = GlobaleData.GetWorkAge();
        // Players under the work age get an error naming that age and no popup.
        if (selfInfo.Age() < workage)
        {
            string des = string.Format(LgManager.GetLgById(427), workage);
            Game.Instance.LogTextUI.Show(des, LogType.LogType_error);
            return;
        }

        if (type == -1)//升级
        {
            long price = selDateInfo.GetUpGradeCost();

            // An upgrade can start only when none is running and the full price is covered, even
            // though the popup's ad option later charges half.
            if (selDateInfo.IsUpgradeFinish())
            {
                if (!Game.GameDataManager.FamilyM.SelfDespotIsEnough(price , true))
                {
                    return;
                }
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(382), LogType.LogType_error);
                return;
            }
            int cd = selDateInfo.GetUpGradeCD();
            string cdSecondsStr = string.Format("{0}{1}",cd, LgManager.GetLgById(122)) ;
            // Button index 0 is the ad option, 1 pays in full, 2 cancels; UpLvlBoxClick receives
            // that index.
            PopBoxInfo tmpBoxInfo = new PopBoxInfo(string.Empty);
            tmpBoxInfo.btnTitle[0] = LgManager.GetLgById(383);
            tmpBoxInfo.btnTitle[1] = LgManager.GetLgById(384);
            tmpBoxInfo.btnTitle[2] = LgManager.GetLgById(11);
            tmpBoxInfo.title = string.Empty;
            tmpBoxInfo.isReport = false;
            tmpBoxInfo.isShowClose = false;

            tmpBoxInfo.des = string.Format(LgManager.GetLgById(385),selDateInfo.GetName(), GlobaleData.MoneySplit(price) , cdSecondsStr) ;


            tmpBoxInfo.onClickEvent = UpLvlBoxClick;


            Game.Instance.PopBox.Show(tmpBoxInfo, 0);
        }
        else if (type == -2)
        {
            // Button index 0 confirms and 1 cancels, matching UnLockBoxClick.
            PopBoxInfo tmpBoxInfo = new PopBoxInfo(string.Empty);
            tmpBoxInfo.btnTitle[0] = LgManager.GetLgById(10);
            tmpBoxInfo.btnTitle[1] = LgManager.GetLgById(11);
            tmpBoxInfo.title = string.Empty;
            tmpBoxInfo.isReport = false;
            tmpBoxInfo.isShowClose = false;
            tmpBoxInfo.des = string.Format(LgManager.GetLgById(373),selDateInfo.GetName(),GlobaleData.MoneySplit(selDateInfo.GetUnLockCost().ToString()));
            tmpBoxInfo.onClickEvent = UnLockBoxClick;

            Game.Instance.PopBox.Show(tmpBoxInfo, 0);
        }
    }

    /// <summary>
    /// Any button but 0 closes the box. A missing deposit or unmet terms return NOClose so the box
    /// stays open; only a full success closes it.
    /// </summary>
    public int UnLockBoxClick(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close; 
        }

        BigInteger price = selDateInfo.GetUnLockCost();

        FamilyManager famManager = Game.GameDataManager.FamilyM;
        PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
        if (!famManager.SelfDespotIsEnough(price, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        if (!selDateInfo.IsAllFuHe(selfInfo))
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(386), LogType.LogType_error);
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        // The counter, the unlock and the family list update all happen before the price is
        // deducted and the list rebuilt.
        Game.GameDataManager.ChengJiuM.ProduceSize += 1;
        selDateInfo.UnLock();
        famManager.AddProduceInfo(selDateInfo);


        famManager.AddSelfMoney(-price , BillType .BillType_dailylife);
        this.UpdateInfo(false);

        string str = string.Format(LgManager.GetLgById(374), selDateInfo.GetName());
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Index 2 cancels. Index 0 checks half the cost, e.g. 1000 becomes 500, and defers payment to
    /// the ad callback; index 1 charges the full 1000 at once and starts the upgrade at normal
    /// speed.
    /// </summary>
    public int UpLvlBoxClick(int type)
    {
        if (type == 2)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
        long price = selDateInfo.GetUpGradeCost();
        if (type == 0)
        {
            price /= 2;
        }

        FamilyManager famMng = Game.GameDataManager.FamilyM;
        if (!famMng.SelfDespotIsEnough(price, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        // The box stays open while the ad plays; PlayAds_UpLvl closes it and charges only if the
        // ad finishes.
        if (type == 0)
        {
            PalyAdsInfo palyinfo = new PalyAdsInfo();
            palyinfo.palyAdsCallBack = PlayAds_UpLvl;
            AdsManager.Instance.PlayAds(palyinfo);
            return BOX_RET_RE.BOX_RET_NOClose;

        }
        else
        {
            famMng.AddSelfMoney(-price , BillType.BillType_dailylife);
            this.BeginUpLvl(false);
            this.UpdateInfo(false);
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    public void PlayAds_UpLvl(PalyAdsInfo info)
    {
        // Any other ad state leaves the box open and charges nothing.
        if (info.adsState == AdsState.AdsState_playOk)
        {
            Game.Instance.PopBox.Hide();
            FamilyManager famMng = Game.GameDataManager.FamilyM;
            long cost = selDateInfo.GetUpGradeCost();
            // Integer division, so a cost of 1001 charges 500.
            cost /= 2;

            famMng.AddSelfMoney(-cost , BillType.BillType_dailylife);

            this.BeginUpLvl(true);
            this.UpdateInfo(false);
        }
    }
    public void BeginUpLvl(bool isPlayAds)
    {
        // The rate passed to BeginUpgrade is 0.5 after a finished ad and 1.0 when paying in full.
        float timerate = 1.0f;
        if (isPlayAds)
        {
            timerate = 0.5f;
        }
        selDateInfo.BeginUpgrade(timerate);
    }
    public void BackClick()
    {
        // Refreshes the main game view before hiding, so changes made here show there.
        Game.Instance.UpdateInfo();
        this.Hide();
    }




}
