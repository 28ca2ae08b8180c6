/*
 * A panel that shows a list of CellDataInfo entries in a ScroViewList. Init finds the list,
 * initialises it, hooks up the cell update and click delegates, and hides the panel. Show with
 * data makes the panel visible, puts it in front and passes the list on. Show without arguments
 * does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhangDanUI : MonoBehaviour,IUIManager
{
    private  Text titleText;


    private ScroViewList dateScroList;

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
    }

    public void Show(List<CellDataInfo> datainfo)
    {
        this.gameObject.SetActive(true);
        transform.SetAsLastSibling();
        // The entries go to the list's UpdateShow along with a true flag.
        dateScroList.UpdateShow(datainfo, true);
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void OnUpdateCellInfo(ScroViewCell cell,CellDataInfo dataInfo)
    {

    }

    private void DateCellClick(CellDataInfo dateInfo,int type)
    {

    }

    public void BackClick()
    {
        Hide();
    }


}
