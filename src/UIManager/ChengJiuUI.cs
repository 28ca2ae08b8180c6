/*
 * Shows the achievement list in a scroll list with a finished-over-total counter, and lets the
 * player claim each finished achievement's reward once. Init finds the child named list, hooks the
 * cell update and click callbacks, then hides the panel until Show fills it. Claiming grants the
 * reward, shows it in the log popup, adds it to the report, and rebuilds the list with false where
 * Show passes true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就界面
/// </summary>
public class ChengJiuUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text desText;

    private ScroViewList dateScroList = null;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;

        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        // Last sibling makes it the last active child under the root, the panel drawn on top.
        transform.SetAsLastSibling();

        UpdateInfo(true);

        titleText.text = LgManager.GetLgById(521);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    void UpdateInfo(bool b)
    {
        List<CellDataInfo> showList = new List<CellDataInfo>();
        // Fills showList with every achievement and returns how many are finished, for the
        // counter.
        int finishnum = Game.GameDataManager.GetChengJiuList(showList);
        desText.text = string.Format("{0}/{1}", finishnum, showList.Count);
        dateScroList.UpdateShow(showList, b);
    }

    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        ChengJiuInfo info = (ChengJiuInfo)dataInfo;

        Text name = cell.transform.Find("name").GetComponent<Text>();
        Text des = cell.transform.Find("des").GetComponent<Text>();
        Text jindu = cell.transform.Find("jindu").GetComponent<Text>();
        Text reward = cell.transform.Find("reward").GetComponent<Text>();
        Button getbtn = cell.transform.Find("get").GetComponent<Button>();
        Text gettext = getbtn.transform.Find("Text").GetComponent<Text>();

        long cur = 0;
        long max = 100;
        info.GetCurValue(ref cur, ref max);
        // Clamped so progress never shows past the goal: a value of 150 against 100 shows 100/100.
        cur = System.Math.Min(cur, max);

        name.text = info.GetName();
        des.text = info.GetDes();
        jindu.text = string.Format("{0}/{1}", cur, max);
        reward.text = info.GetRewardStr();

        // 完成后可领取一次
        bool en = Game.Instance.IsEnglish();
        // A claimed achievement keeps its button visible, labelled as claimed, so the click
        // handler must reject it.
        if (info.IsGet)
        {
            getbtn.gameObject.SetActive(true);
            gettext.text = en ? "Claimed" : "已领取";
        }
        else if (info.IsFinish())
        {
            getbtn.gameObject.SetActive(true);
            gettext.text = en ? "Claim" : "领取";
        }
        else
        {
            getbtn.gameObject.SetActive(false);
        }
    }

    void DateCellClick(CellDataInfo dateInfo, int type)
    {
        ChengJiuInfo info = (ChengJiuInfo)dateInfo;
        // Rejects claimed or unfinished entries, since the button can still be clicked after
        // claiming.
        if (info.IsGet || !info.IsFinish())
        {
            return;
        }

        info.GetReward();

        string content = string.Format("{0} {1}", info.GetName(), info.GetRewardStr());
        Game.Instance.LogTextUI.Show(content, LogType.LogType_good);
        Game.GameDataManager.AddReport(content);
        UpdateInfo(false);
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
