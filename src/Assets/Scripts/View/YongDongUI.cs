/*
 * Drives a panel that lists YunDong entries in a ScroViewList and lets the player run one. Init
 * wires the list's cell-update and click callbacks and must run before Show, which refreshes the
 * list through UpdateInfo. A click passes the FamilyManager checks, the stamina deduction and a
 * consistency check, then pays money, trains the entry and shows a result box whose button handler
 * refreshes the list. Show and Hide also toggle the fly UI through Game.Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YongDongUI : MonoBehaviour, IUIManager
{
    [SerializeField] private Text titleText;
    [SerializeField] private Text desText;

    private ScroViewList yundongScroList;
    private YunDongInfo selYongDongInfo;
    [SerializeField] private Image bgnode;

    public void SetBgColor(UnityEngine.Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        // A missing child named yundonglist makes GetComponent fail here. InitInfo runs before the
        // delegates are assigned.
        yundongScroList = transform.Find("yundonglist").GetComponent<ScroViewList>();
        yundongScroList.InitInfo();
        yundongScroList.onUpdateDelegate = OnUpdateCellInfo;
        yundongScroList.onClickDelegate = YunDongClick;

        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        // Moving to last sibling draws the panel above the other children of its parent.
        transform.SetAsLastSibling();

        // Show passes true to UpdateShow, while the refresh after a result box passes false.
        UpdateInfo(true);

        Game.Instance.IsShowFlyUI(true);

        titleText.text = LgManager.GetLgById(542);
        desText.text = LgManager.GetLgById(543);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
        Game.Instance.IsShowFlyUI(false);
    }

    void UpdateInfo(bool b)
    {
        List<CellDataInfo> arrList = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetYunDongList(ref arrList);
        yundongScroList.UpdateShow(arrList, b);
    }

    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        YunDongInfo yundongInfo = (YunDongInfo)dataInfo;

        Text nameText = cell.transform.Find("name").GetComponent<Text>();
        Text costText = cell.transform.Find("cost").GetComponent<Text>();
        Text lvlText = cell.transform.Find("lvl").GetComponent<Text>();
        Text desText = cell.transform.Find("des").GetComponent<Text>();


        nameText.text = yundongInfo.GetName();
        string keyStr = LgManager.GetKeyValue(LgManager.GetLgById(347), yundongInfo.GetPlayerCount().ToString());
        string lvlKeyStr = string.Format("{0}\n{1}", yundongInfo.GetLvlAndExpStr(), keyStr);

        long needMoney = yundongInfo.GetNeedMoney();
        string costStr = string.Empty;
        // Money appears only for a positive cost. A zero or negative cost shows the stamina cost
        // alone.
        if (0 < needMoney)
        {
            costStr = string.Format("{0} {1}    {2} {3}", LgManager.GetLgById(28), yundongInfo.GetNeedTiLi(), LgManager.GetLgById(87), GlobaleData.MoneySplit(needMoney));
        }
        else { 
            costStr = string.Format("{0} {1}", LgManager.GetLgById(28), yundongInfo.GetNeedTiLi());
        }
        costText.text = costStr;
        desText.text = yundongInfo.GetDes();
        lvlText.text = lvlKeyStr;

        Transform iconNode = cell.transform.Find("icon");
        Image iconImage = iconNode.Find("Image").GetComponent<Image>();
        // If no sprite exists at that path, Resources.Load gives null and the icon is left without
        // a sprite.
        Sprite sp = Resources.Load(yundongInfo.GetIconFile(), typeof(Sprite)) as Sprite;
        iconImage.sprite = sp;
    }

    /// <summary>
    /// Button handler of the report box. Whatever type it receives, it plays the click and quits
    /// the game.
    /// </summary>
    int StopGame(int type)
    {
        Game.Instance.SetUI.GameClick();

        GlobaleData.QuitGame();
        return BOX_RET_RE.BOX_RET_Close;
    }

    void YunDongClick(CellDataInfo dateInfo, int type)
    {
        // The cast fails for a non-YunDongInfo entry, so the null check only catches a null entry.
        selYongDongInfo = (YunDongInfo)dateInfo;
        if (selYongDongInfo == null)
        {
            return;
        }

        FamilyManager familyM = Game.GameDataManager.FamilyM;

        PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();
        if (!familyM.IsCanClick(true))
        {
            return;
        }

        long needMoney = selYongDongInfo.GetNeedMoney();

        if(!familyM.SelfDespotIsEnough(needMoney, true))
        {
            return;
        }

        int tili = selYongDongInfo.GetNeedTiLi();
        // Stamina is read before and after TiLiIsEngouth so that the drop it causes can be
        // compared with the cost below.
        int cach = familyM.GetTiLi();
        if (!Game.Instance.TiLiIsEngouth(tili, true))
        {
            return;
        }

        int currcach = familyM.GetTiLi();
        int jianshaocach = cach - currcach;

        int age = selfPeo.Age();
        // At age 3 or more, a report box with no close button is shown if the drop differs from
        // the cost or either reading is 1500 or more. Its handler quits the game, and no money is
        // spent. Example: cost 20, 100 before and 85 after gives a drop of 15, so the box appears.
        if (3 <= age)
        {
            if (jianshaocach != tili || 1500 <= cach || 1500 <= currcach)
            {
                PopBoxInfo info = new PopBoxInfo(string.Empty);
                info.des = string.Format(LgManager.GetLgById(444), GlobaleData.GetQQString());
                info.title = string.Empty;
                info.btnTitle[0] = LgManager.GetLgById(445);
                info.isReport = true;
                info.isShowClose = false;
                info.onClickEvent = StopGame;
                Game.Instance.PopBox.Show(info, 0);
                return;
            }
        }

        // Money is spent only after every check has passed, by adding the negated cost.
        if (0 < needMoney)
        {
            familyM.AddSelfMoney(-needMoney, BillType.BillType_dailylife);
        }


        bool bUpgrade = false;
        // Train sets bUpgrade when a level is gained. That flag feeds AddAttrInfo and adds the
        // level line to the box.
        int exp = selYongDongInfo.Train(ref bUpgrade);
        bool isStopGame = false;
        string str = selYongDongInfo.AddAttrInfo(selfPeo, ref isStopGame, bUpgrade);

        string strBox = string.Format(LgManager.GetLgById(348), selYongDongInfo.GetName(), exp);
        if (bUpgrade)
        {
            string tempStr = string.Format(LgManager.GetLgById(349), selYongDongInfo.GetLvlStr());
            strBox = string.Format("{0}\n{1}", strBox, tempStr);
        }
        strBox += str;
        Game.GameDataManager.FamilyM.AddYunDongInfo(selYongDongInfo);

        PopBoxInfo yundongBoxInfo = new PopBoxInfo(string.Empty);
        yundongBoxInfo.des = strBox;
        yundongBoxInfo.title = string.Empty;
        yundongBoxInfo.btnTitle[0] = LgManager.GetLgById(10);
        // The report flag follows isStopGame as AddAttrInfo set it.
        yundongBoxInfo.isReport = isStopGame;
        yundongBoxInfo.isShowClose = false;
        yundongBoxInfo.onClickEvent = YDBoxClick;
        Game.Instance.PopBox.Show(yundongBoxInfo, 0);
    }

    public int YDBoxClick(int type)
    {

        // A type of -1 closes the box without refreshing. Any other type refreshes the list first.
        if (type == -1)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        UpdateInfo(false);
        return BOX_RET_RE.BOX_RET_Close;
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
