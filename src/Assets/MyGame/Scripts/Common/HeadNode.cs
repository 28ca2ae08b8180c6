/*
 * Fills one person's head card with name, age, a status badge, a portrait chosen by age and sex,
 * and an optional spouse count; a null person hides the card. The person is kept in Peopleinfo so
 * that HeadClickEvent can later open the shared list popup with either the person and their
 * parents or the spouse. OnUpdateCellInfo then labels those popup cells by comparing ids with the
 * player and with the parent ids remembered by the click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeadNode : MonoBehaviour {

    public PeopleInfo Peopleinfo { get; set; }

    /// <summary>
    /// These are set only by a type-0 click when that parent exists and are never reset, so a later
    /// click where a parent is missing keeps the earlier id.
    /// </summary>
    private int fatherid;
    private int motherid;

    public void UpdateInfo(PeopleInfo info, bool isShowFuqi = false) {
        Peopleinfo = info;
        if (info == null) {
            this.transform.gameObject.SetActive(false);
            return;
        }
        this.transform.gameObject.SetActive(true);
        Text nametext = this.transform.Find("name").GetComponent<Text>();
        Text agetext = this.transform.Find("age").GetComponent<Text>();
        Image statusImg = this.transform.Find("state").GetComponent<Image>();
        Image iocnImg = this.transform.Find("headicon").GetComponent<Image>();
        Transform fuqinode = this.transform.Find("fuqi");
        Text fuqinumtext = fuqinode.Find("num").GetComponent<Text>();

        // The spouse node stays hidden unless it is requested; when requested, a count of zero or
        // less keeps it hidden, otherwise it shows e.g. "x2".
        fuqinode.gameObject.SetActive(isShowFuqi);
        if (isShowFuqi) {
            int num = info.GetSpouseNum();
            if (num <= 0) {
                fuqinode.gameObject.SetActive(false);
            } else {
                fuqinode.gameObject.SetActive(true);
                fuqinumtext.text = string.Format("x{0}", num);
            }
        }

        nametext.text = info.GetName();
        agetext.text = info.Age().ToString();

        //年岁已高
        int age = info.Age();
        // Age 200 or more is checked before death, so a dead person aged 200 gets the "shen_en"
        // badge rather than the dead badge.
        if (200 <= age) {
            string iconStr = "newui/shen_en";
            Sprite item = Resources.Load(iconStr, typeof(Sprite)) as Sprite;
            statusImg.sprite = item;
            statusImg.gameObject.SetActive(true);
        }
        else if (info.IsDead()) {
            string iconStr = "newui/headnode-2"; 
            Sprite item = Resources.Load(iconStr, typeof(Sprite)) as Sprite;
            statusImg.sprite = item;
            statusImg.gameObject.SetActive(true);
        } else {
            statusImg.gameObject.SetActive(false);
        }

        //头像
        Sprite headicon = Resources.Load(GetIconFile(info), typeof(Sprite)) as Sprite; 
        iocnImg.sprite = headicon;
    }


    /// <summary>
    /// Sex true selects the girl set. Each band is an inclusive upper bound: 0-2, 3-18, 19-29,
    /// 30-59, and 60 and over. For example, age 18 gives ertong and 19 gives shaonian.
    /// </summary>
    public string GetIconFile(PeopleInfo info) {
        int age = info.Age();
        if (info.Sex) {
            if (age <= 2)
                return "headicon/yinger_girl";
            else if (age <= 18)
                return "headicon/ertong_girl";
            else if (age <= 29)
                return "headicon/shaonian_girl";
            else if (age <= 59)
                return "headicon/zhongnian_girl";
            else
                return "headicon/laoren_girl";
        } else {
            if (age <= 2)
                return "headicon/yinger_boy";
            else if (age <= 18)
                return "headicon/ertong_boy";
            else if (age <= 29)
                return "headicon/shaonian_boy";
            else if (age <= 59)
                return "headicon/zhongnian_boy";
            else
                return "headicon/laoren_boy";
        }
    }

    /// <summary>
    /// Type 0 lists this person followed by whichever parents exist. Any other value lists only the
    /// spouse and opens nothing when there is none.
    /// </summary>
    public void HeadClickEvent(int type) //0 父母 1 配偶
    {
        if (Peopleinfo == null) return;

        CommonListInfo listInfo = new CommonListInfo();
        // Only the cell-update handler is set; click, close and new-cell hooks are left empty.
        listInfo.onCellUpdate = this.OnUpdateCellInfo;
        listInfo.oncellClick = null;
        listInfo.onCloseEvent = null;
        listInfo.newcell = null;
        listInfo.dateInfoList = new List<CellDataInfo>();
        if (type == 0) {
            listInfo.dateInfoList.Add(Peopleinfo);
            PeopleInfo farther = Peopleinfo.Father();
            if (farther != null) {
                fatherid = farther.PeoPleID;
                listInfo.dateInfoList.Add(farther);
            }
            PeopleInfo mother = Peopleinfo.Mother();
            if (mother != null) {
                motherid = mother.PeoPleID;
                listInfo.dateInfoList.Add(mother);
            }
            listInfo.titleStr = LgManager.GetLgById(434); //父母
            Game.Instance.CommonListUI001.Show(listInfo);
        } else {
            PeopleInfo spouse = Peopleinfo.Spouse();
            if (spouse != null) {
                listInfo.dateInfoList.Add(spouse);
                listInfo.titleStr = LgManager.GetLgById(435); //配偶
                Game.Instance.CommonListUI001.Show(listInfo);
            }

        }
    }

    /// <summary>
    /// Each popup cell is filled first by the shared XiangQinUI routine. text1 is then overwritten
    /// with the name plus a form of address when the id matches the player, the remembered father
    /// or the remembered mother. Cells that match none keep the text from the shared fill.
    /// </summary>
    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo) {
        PeopleInfo info = (PeopleInfo)dataInfo;
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, 0);

        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        // The player test runs first, so if the player is this person's parent, the self title
        // wins over father or mother.
        if (info.PeoPleID == Game.GameDataManager.GetSelfInfo().PeoPleID) {
            text1.text = string.Format("{0}({1})", info.GetName(), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_self));
        } else if (info.PeoPleID == fatherid) {
            text1.text = string.Format("{0}({1})", info.GetName(), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father));
        } else if (info.PeoPleID == motherid) {
            text1.text = string.Format("{0}({1})", info.GetName(), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_mother));
        }
    }
}
