/*
 * A generic list panel whose title, cell fill and click handlers, description text and data all
 * come from a CommonListInfo passed to Show(info). Init finds the title and ScroViewList by child
 * name and binds empty handlers, which Show(info) replaces with the caller's. Show(info) must come
 * before the parameterless Show or any update, because UpdateInfo reads commoninfo. Callers can
 * redraw through DireUpdate or swap the data with DirUpdateList, and the back and refresh buttons
 * pass 0 to the caller's optional events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;

public class CommonListUI001 : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text btntext;

    private Text titleText;
    private ScroViewList dateScroList;

    private CellDataInfo selDateInfo;
    
    CommonListInfo commoninfo;
    
    
    [SerializeField]
    private GameObject downNode;
    [SerializeField]
    private Text downDesText;
    
    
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
        titleText = transform.Find("title").GetComponent<Text>();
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
    }

    public void Show(CommonListInfo info)
    {
        commoninfo = info;
        titleText.text = info.titleStr;
        dateScroList.onUpdateDelegate = info.onCellUpdate;
        dateScroList.onClickDelegate = info.oncellClick;
        Show();
        btntext.text = LgManager.GetLgById(536);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Hides the bottom description node when desstr is null or empty; otherwise it shows the node
    /// with that text. It then hands dateInfoList and b to the list.
    /// </summary>
    void UpdateInfo(bool b)
    {
        if (commoninfo.desstr == string.Empty || commoninfo.desstr == null)
        {
            downNode.SetActive(false);
        }
        else
        {
            downNode.SetActive(true);
            downDesText.text = commoninfo.desstr;
        }
        dateScroList.UpdateShow(commoninfo.dateInfoList,b);
    }

    
    public void DireUpdate()
    {
        UpdateInfo(false);
    }

   
    public void DirUpdateList(List<CellDataInfo> datelist)
    {
        commoninfo.dateInfoList = datelist;
        UpdateInfo(false);
    }

    private void OnUpdateCellInfo( ScroViewCell cell, CellDataInfo dataInfo)
    {
        
    }


    private void DateCellClick(CellDataInfo dateInfo, int type)
    {
    }

    /// <summary>
    /// onCloseEvent is optional and receives 0; the main game UI is refreshed before this panel
    /// hides.
    /// </summary>
    public void BackClick()
    {
        if (commoninfo.onCloseEvent != null)
        {
            commoninfo.onCloseEvent(0);
        }
        Game.Instance.UpdateInfo();
        Hide();
    }

    public void OnRefreshListClick()
    {
        if (commoninfo.onRefreshEvent != null)
        {
            commoninfo.onRefreshEvent(0);
        }
        
    }
}
