/*
 * Shows a school screen for one person, chosen by Show(PeopleInfo), and stores them in selPeople
 * for every later method. Init must run first: it finds the child nodes and wires both
 * ScroViewList callbacks. UpdateInfo picks the layout. A person with no school sees a list of
 * schools. An enrolled person sees their current school, and only the player also sees an activity
 * list. Picking a school checks learn level and money, then opens a confirm box whose handler,
 * GotoSchoolBoxClick, charges the fee and enrolls. Close hands control to onCloseEvent when it is
 * set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 学校界面：选择学校入学，在校时参加学校活动
/// </summary>
public class SchoolUI : MonoBehaviour, IUIManager
{
    /// <summary>
    /// Close invokes this with 0 after a non-player enrolls and with -1 from BackClick.
    /// Show(PeopleInfo) resets it to null, so a caller must assign it after that call.
    /// </summary>
    public CommonCloseDelegate onCloseEvent;      // 关闭回调 (关系界面给子女选学校)

    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text desText;

    private Text schoolInfoText1;           // 学校
    private Text schoolInfoText2;           // 等级
    private Text schoolInfoText3;           // 入学 毕业日期

    private Transform schoolListNode;
    private Transform schoolInfoNode;
    private Transform activityNode;

    private ScroViewList schoolScroList;
    private ScroViewList activityScroList;

    /// <summary>
    /// UpdateInfo and the click handlers all read this, so Show(PeopleInfo) must have set it before
    /// the parameterless Show runs.
    /// </summary>
    private PeopleInfo selPeople;                 // 上学的人
    /// <summary>
    /// The confirm box handler receives only a button index, so it takes the school to charge for
    /// and enroll in from this field.
    /// </summary>
    private SchoolInfo selSchoolInfo;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    /// <summary>
    /// Children are looked up by fixed names. If a node is renamed, Find returns null and the next
    /// GetComponent call throws. The screen ends hidden until Show.
    /// </summary>
    public void Init()
    {
        schoolListNode = transform.Find("schoollist");
        schoolInfoNode = transform.Find("curschool");
        activityNode = transform.Find("activitylist");

        schoolInfoText1 = schoolInfoNode.Find("text1").GetComponent<Text>();
        schoolInfoText2 = schoolInfoNode.Find("text2").GetComponent<Text>();
        schoolInfoText3 = schoolInfoNode.Find("text3").GetComponent<Text>();

        schoolScroList = schoolListNode.GetComponent<ScroViewList>();
        schoolScroList.InitInfo();
        schoolScroList.onUpdateDelegate = OnUpdateSchoolCell;
        schoolScroList.onClickDelegate = SchoolClick;

        activityScroList = activityNode.GetComponent<ScroViewList>();
        activityScroList.InitInfo();
        activityScroList.onUpdateDelegate = OnUpdateActivityCell;
        activityScroList.onClickDelegate = ActivityClick;

        Hide();
    }

    public void Show(PeopleInfo info)
    {
        selPeople = info;
        // Every Show(PeopleInfo) clears any close callback left over from an earlier caller.
        onCloseEvent = null;
        Show();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        // Unity UI draws later siblings on top, so this puts the screen above its siblings.
        transform.SetAsLastSibling();

        // Show passes true and ActivityBoxClick passes false; the flag is only forwarded to
        // ScroViewList.UpdateShow.
        UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    void UpdateInfo(bool b)
    {
        string namestr = LgManager.GetKeyValue(LgManager.GetLgById(27), selPeople.GetName());
        string lvlstr = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)selPeople.GetLearnLevel()).ToString());
        desText.text = string.Format("{0}\n{1}", namestr, lvlstr);

        SchoolInfo curschool = selPeople.GetSchoolInfo();
        // A SchoolType of School_null means not enrolled, which selects the school list layout
        // instead of the current school layout.
        if (curschool.SchoolType == SchoolType.School_null)
        {
            // 选择学校
            schoolListNode.gameObject.SetActive(true);
            schoolInfoNode.gameObject.SetActive(false);
            activityNode.gameObject.SetActive(false);

            List<CellDataInfo> schoollist = new List<CellDataInfo>();
            Game.GameDataManager.GetSchoolInfo(selPeople, ref schoollist);
            // If GameDataManager returns no schools, the title shows a message built from the
            // person's XueLi. Otherwise the title uses the type of the first entry.
            if (schoollist.Count == 0)
            {
                titleText.text = LgManager.GetKeyValue(LgManager.GetLgById(98), PeopleInfoEnum.GetXueLiType(selPeople.XueLi));
            }
            else
            {
                titleText.text = PeopleInfoEnum.GetSchoolType(((SchoolInfo)schoollist[0]).SchoolType);
            }
            schoolScroList.UpdateShow(schoollist, b);
        }
        else
        {
            // 在校
            schoolListNode.gameObject.SetActive(false);
            schoolInfoNode.gameObject.SetActive(true);
            // The activity list is shown only for the player, and it is filled below under the
            // same check.
            activityNode.gameObject.SetActive(selPeople.IsPlayer());

            titleText.text = PeopleInfoEnum.GetSchoolType(curschool.SchoolType);
            schoolInfoText1.text = LgManager.GetKeyValue(LgManager.GetLgById(71), curschool.GetName());
            schoolInfoText2.text = string.Format("{0}\n{1}", LgManager.GetKeyValue(LgManager.GetLgById(202), curschool.GetLvlStr()), curschool.GetDes());
            schoolInfoText3.text = string.Format("{0} ~ {1}", LgManager.GetTimeInfo(curschool.BeginDay), LgManager.GetTimeInfo(curschool.GetEndDay()));

            if (selPeople.IsPlayer())
            {
                List<CellDataInfo> activitylist = new List<CellDataInfo>();
                Game.GameDataManager.GetSchoolActivityList(curschool, ref activitylist);
                activityScroList.UpdateShow(activitylist, b);
            }
        }
    }

    void OnUpdateSchoolCell(ScroViewCell cell, CellDataInfo dataInfo)
    {
        SchoolInfo info = (SchoolInfo)dataInfo;

        Text name = cell.transform.Find("name").GetComponent<Text>();
        Text lvl = cell.transform.Find("lvl").GetComponent<Text>();
        Text cost = cell.transform.Find("cost").GetComponent<Text>();
        Text need = cell.transform.Find("need").GetComponent<Text>();
        Text des = cell.transform.Find("des").GetComponent<Text>();

        name.text = info.GetName();
        lvl.text = LgManager.GetKeyValue(LgManager.GetLgById(202), info.GetLvlStr());
        des.text = info.GetDes();

        long money = info.GetCost();
        cost.text = string.Format("{0} {1}", LgManager.GetLgById(237), GlobaleData.MoneySplit(money));
        // tips is false so that redrawing a cell only colours the cost red and shows no message.
        if (MoneyIsEnough(money, false))
        {
            cost.color = GlobaleData.GetNormalColor();
        }
        else
        {
            cost.color = GlobaleData.GetRedColor();
        }

        long needlvl = info.NeedLearnLevel();
        need.text = LgManager.GetKeyValue(LgManager.GetLgById(119), needlvl.ToString());
        // If needlvl is 5 and the learn level is 4.5, the requirement text turns red.
        if (needlvl <= selPeople.GetLearnLevel())
        {
            need.color = GlobaleData.GetNormalColor();
        }
        else
        {
            need.color = GlobaleData.GetRedColor();
        }
    }

    // 未成年的玩家由父母交学费, 父母都不在了就自己交
    bool IsParentsPay()
    {
        List<PeopleInfo> parents = new List<PeopleInfo>();
        // The parents list is thrown away, and only a count above zero matters. Non-players always
        // pay for themselves.
        return selPeople.IsPlayer() && selPeople.Age() < GlobaleData.GetAdultAge() && 0 < FamilyManager.GetParentsList(ref parents, selPeople, true);
    }

    // 交学费的人存款够不够
    bool MoneyIsEnough(long cost, bool tips)
    {
        FamilyManager famManager = Game.GameDataManager.FamilyM;
        // The self path lets SelfDespotIsEnough handle tips. The parents path compares against
        // GetParentsDespit, so a cost of 5000 against a parents' deposit of 4000 returns false.
        if (!IsParentsPay())
        {
            return famManager.SelfDespotIsEnough(cost, tips);
        }
        if (cost <= famManager.GetParentsDespit())
        {
            return true;
        }
        if (tips)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(301), LogType.LogType_error);
        }
        return false;
    }

    void SchoolClick(CellDataInfo dateInfo, int type)
    {
        // An explicit cast throws on the wrong type, so the null check below only catches a null
        // cell.
        selSchoolInfo = (SchoolInfo)dateInfo;
        if (selSchoolInfo == null)
        {
            return;
        }

        FamilyManager famManager = Game.GameDataManager.FamilyM;
        if (!famManager.IsCanClick(true))
        {
            return;
        }

        // 学力不够
        if (selPeople.GetLearnLevel() < selSchoolInfo.NeedLearnLevel())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(386), LogType.LogType_error);
            return;
        }

        long cost = selSchoolInfo.GetCost();
        // The handler checks again because it runs later, when the box is answered.
        if (!MoneyIsEnough(cost, true))
        {
            return;
        }

        PopBoxInfo popInfo = new PopBoxInfo(string.Empty);
        popInfo.title = selSchoolInfo.GetName();
        popInfo.des = string.Format("{0}\n{1} {2}", selSchoolInfo.GetDes(), LgManager.GetLgById(237), GlobaleData.MoneySplit(cost));
        // GotoSchoolBoxClick treats index 0 as confirm, and any other index just closes.
        popInfo.btnTitle[0] = LgManager.GetLgById(10);
        popInfo.btnTitle[1] = LgManager.GetLgById(11);
        popInfo.isReport = false;
        popInfo.isShowClose = false;
        popInfo.onClickEvent = GotoSchoolBoxClick;
        Game.Instance.PopBox.Show(popInfo);
    }

    /// <summary>
    /// If money falls short, this returns BOX_RET_NOClose so the box stays open.
    /// </summary>
    public int GotoSchoolBoxClick(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        FamilyManager famManager = Game.GameDataManager.FamilyM;
        long cost = selSchoolInfo.GetCost();
        if (!MoneyIsEnough(cost, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        // 交学费 入学
        if (IsParentsPay())
        {
            famManager.AddParentsMoney(-cost, BillType.BillType_xuefei);
        }
        else
        {
            famManager.AddSelfMoney(-cost, BillType.BillType_xuefei);
        }
        selPeople.GotoSchool(selSchoolInfo, 0);

        // The school info is read again after GotoSchool so that the message shows the enrolled
        // school and its end day.
        SchoolInfo curschool = selPeople.GetSchoolInfo();
        string content = string.Format(LgManager.GetLgById(242), selPeople.GetName(), curschool.GetName(), LgManager.GetTimeInfo(curschool.GetEndDay()));
        Game.Instance.LogTextUI.Show(content, LogType.LogType_good);
        Game.GameDataManager.AddReport(content);

        // The player stays to see the new school and its activities. A non-player closes with type
        // 0, which goes to onCloseEvent.
        if (selPeople.IsPlayer())
        {
            UpdateInfo(true);
        }
        else
        {
            Close(0);
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    void OnUpdateActivityCell(ScroViewCell cell, CellDataInfo dataInfo)
    {
        SchoolActivityInfo info = (SchoolActivityInfo)dataInfo;

        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();

        text1.text = info.GetName();
        text2.text = string.Format("{0} {1}", LgManager.GetLgById(28), info.GetNeedTiLi());
        text3.text = info.GetDes();
    }

    void ActivityClick(CellDataInfo dateInfo, int type)
    {
        SchoolActivityInfo info = (SchoolActivityInfo)dateInfo;
        if (info == null)
        {
            return;
        }

        FamilyManager famManager = Game.GameDataManager.FamilyM;
        if (!famManager.IsCanClick(true))
        {
            return;
        }

        if (!Game.Instance.TiLiIsEngouth(info.GetNeedTiLi(), true))
        {
            return;
        }

        // 努力学习是全力自学，其他活动学一点并随机加属性
        SchoolInfo curschool = selPeople.GetSchoolInfo();
        float before = selPeople.GetLearnLevel();
        string attrstr = string.Empty;
        if (info.SchoolactivityType == SchoolActivityType.activity_study)
        {
            curschool.SelfStudy(selPeople, 1.0f);
        }
        else
        {
            curschool.SelfStudy(selPeople, 0.3f);
            attrstr = FamilyManager.RandomPeoAttr(selPeople, 1, 30);
        }
        // The int cast truncates, so a level going from 3.2 to 4.1 shows +0.
        int addlvl = (int)(selPeople.GetLearnLevel() - before);

        PopBoxInfo popInfo = new PopBoxInfo(string.Empty);
        popInfo.title = string.Empty;
        popInfo.des = string.Format("{0}\n({1} +{2}){3}", info.GetName(), LgManager.GetLgById(119), addlvl, attrstr);
        popInfo.btnTitle[0] = LgManager.GetLgById(10);
        popInfo.isReport = false;
        popInfo.isShowClose = false;
        popInfo.onClickEvent = ActivityBoxClick;
        Game.Instance.PopBox.Show(popInfo);
    }

    /// <summary>
    /// Any button refreshes the screen so that the learn level line in desText shows the gain.
    /// </summary>
    public int ActivityBoxClick(int type)
    {
        UpdateInfo(false);
        return BOX_RET_RE.BOX_RET_Close;
    }

    void Close(int type)
    {
        Hide();
        if (onCloseEvent != null)
        {
            onCloseEvent(type);         // 回到关系界面
        }
        else
        {
            // This reverses Show's IsShowFlyUI(true) only when no close callback takes over.
            Game.Instance.IsShowFlyUI(false);
        }
    }

    /// <summary>
    /// Back closes with -1, which a caller can tell apart from 0, the value used after enrolling.
    /// </summary>
    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Close(-1);
    }
}
