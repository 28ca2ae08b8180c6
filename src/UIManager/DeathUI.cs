/*
 * Fills the player's life summary panel from Game.GameDataManager.GetSelfInfo(). Show returns
 * early without that info. Otherwise it activates the panel, moves it last among its siblings,
 * sets the localized title and reborn label, and offers the reborn button only to the dead. It
 * then has UpdateInfo rewrite the name, birth and death, figures, family and school record texts.
 * RebornClick hides the panel before calling Game.Instance.FuncUI.RebornClick, and BackClick
 * refreshes Game.Instance before hiding.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 传记界面：玩家的一生
/// </summary>
public class DeathUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text lifeText;          // 出生 去世
    [SerializeField]
    private Text infoText;          // 年龄 学历 工作 存款
    [SerializeField]
    private Text familyText;        // 配偶 子女
    [SerializeField]
    private Text recordText;        // 履历

    [SerializeField]
    private Button rebornbtn;       // 新生

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        Hide();
    }

    public void Show()
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // Without self info the panel is not activated, and the texts keep whatever an earlier
        // Show wrote.
        if (self == null)
        {
            return;
        }

        transform.gameObject.SetActive(true);
        // Unity draws later siblings on top, so the panel covers the other UI under the same
        // parent.
        transform.SetAsLastSibling();

        titleText.text = LgManager.GetLgById(534);
        // Needs a direct child of the button named Text that carries a Text component.
        Text rebornText = rebornbtn.transform.Find("Text").GetComponent<Text>();
        rebornText.text = LgManager.GetLgById(523);
        rebornbtn.gameObject.SetActive(self.IsDead());

        UpdateInfo(self);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    void UpdateInfo(PeopleInfo self)
    {
        nameText.text = LgManager.GetKeyValue(PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_self), self.GetName());

        // 出生 去世
        string birthstr = string.Format(LgManager.GetEventDes(0), LgManager.GetTimeInfo(self.DateOfBirth), self.GetName(), LgManager.GetSex2(self.Sex), self.GetPlaceName(), self.GetXingZuoName());
        if (self.IsDead())
        {
            string deadstr = string.Format(LgManager.GetLgById(369), self.GetName(), LgManager.GetTimeInfo(self.DateOfDead));
            // Only the dead get a second line, e.g. "birth\ndeath"; the living get the birth line
            // alone.
            birthstr = string.Format("{0}\n{1}", birthstr, deadstr);
        }
        lifeText.text = birthstr;

        // 年龄 学历 工作 存款
        string agestr = LgManager.GetKeyValue(LgManager.GetLgById(4), self.Age().ToString());
        string xueli = LgManager.GetKeyValue(LgManager.GetLgById(98), PeopleInfoEnum.GetXueLiType(self.XueLi));
        string lvlstr = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)self.GetLearnLevel()).ToString());
        string workstr = LgManager.GetKeyValue(LgManager.GetLgById(99), self.GetWorkTypeName());
        string moneystr = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(self.Deposit.ToString()));
        infoText.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}", agestr, xueli, lvlstr, workstr, moneystr);

        // 配偶 子女
        string familystr = string.Empty;
        List<CellDataInfo> spouselist = new List<CellDataInfo>();
        self.GetSpouseList(ref spouselist);
        for (int i = 0; i < spouselist.Count; i++)
        {
            PeopleInfo spouse = (PeopleInfo)spouselist[i];
            // The explicit cast keeps a null entry null, which is skipped; a non-null entry must
            // be a PeopleInfo.
            if (spouse == null)
            {
                continue;
            }
            string str = LgManager.GetKeyValue(PeopleInfoEnum.GetSpouseChengHuStr(self.Sex), spouse.GetName());
            // Each spouse line ends in a newline, so two spouses give "A\nB\n" and the child count
            // line follows directly.
            familystr = string.Format("{0}{1}\n", familystr, str);
        }

        string childformat = LgManager.GetEventDes(3);
        List<CellDataInfo> childlist = new List<CellDataInfo>();
        self.GetChildrenList(ref childlist);
        // The child count line is written even when there are no children.
        familystr = string.Format("{0}{1}", familystr, LgManager.GetKeyValue(LgManager.GetLgById(32), childlist.Count.ToString()));
        for (int i = 0; i < childlist.Count; i++)
        {
            PeopleInfo child = (PeopleInfo)childlist[i];
            if (child == null)
            {
                continue;
            }
            string str = string.Format(childformat, PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_zilv), child.GetName(), LgManager.GetTimeInfo(child.DateOfBirth), child.Age());
            // Child lines are prefixed with the newline, so the family text ends without an empty
            // line.
            familystr = string.Format("{0}\n{1}", familystr, str);
        }
        familyText.text = familystr;

        // 履历
        string recordstr = string.Empty;
        List<RecordInfo> recordlist = new List<RecordInfo>();
        self.GetRecordInfo(ref recordlist);
        for (int i = 0; i < recordlist.Count; i++)
        {
            RecordInfo record = recordlist[i];
            // Only school records are shown; data_0 is read as a time, data_1 as a SchoolType, and
            // data_2 goes to GetSchoolNameStr.
            if (record.recordtype == RecordType.RecordType_school)
            {
                string schoolname = PeopleInfoEnum.GetSchoolNameStr((SchoolType)record.data_1, record.data_2);
                string str = string.Format("{0} {1}", LgManager.GetTimeInfo(record.data_0), schoolname);
                recordstr = string.Format("{0}{1}\n", recordstr, str);
            }
        }
        recordText.text = recordstr;
    }

    public void RebornClick()
    {
        Hide();
        Game.Instance.FuncUI.RebornClick();
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
