/*
 * Shows a list of data items in a scroll view, reusing a growing pool of cells under its content.
 * UpdateShow clones the template as needed, binds each item, hides the leftover cells and can jump
 * back to the top. Cells report clicks through CellClick. InitInfo must run before UpdateShow,
 * because it fetches the ScrollRect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 滚动列表：每条数据一个单元格，单元格按序号命名
/// </summary>
public class ScroViewList : MonoBehaviour
{
    public ScroViewUpdateDelegate onUpdateDelegate;
    public ScroViewClickDelegate onClickDelegate;

    [SerializeField]
    private ScroViewCell cellPrefab;        // 单元格模板

    private ScrollRect scrollRect;
    /// <summary>
    /// The pool only grows, and item i always uses cell i.
    /// </summary>
    private List<ScroViewCell> cellList = new List<ScroViewCell>();

    public void InitInfo()
    {
        scrollRect = GetComponent<ScrollRect>();
        // Clones of this hidden template start inactive until the loop activates them.
        cellPrefab.gameObject.SetActive(false);
    }

    public void UpdateShow(List<CellDataInfo> datalist, bool b)
    {
        int count = 0;
        // A null list counts as empty and hides every cell.
        if (datalist != null)
        {
            count = datalist.Count;
        }

        for (int i = 0; i < count; i++)
        {
            if (cellList.Count <= i)
            {
                ScroViewCell newcell = Instantiate(cellPrefab);
                newcell.gameObject.name = i.ToString();
                newcell.transform.SetParent(scrollRect.content);
                cellList.Add(newcell);
            }

            ScroViewCell cell = cellList[i];
            cell.gameObject.SetActive(true);
            cell.SetInfo(this, datalist[i]);
            if (onUpdateDelegate != null)
            {
                onUpdateDelegate(cell, datalist[i]);
            }
        }

        // 多余的单元格隐藏
        for (int i = count; i < cellList.Count; i++)
        {
            cellList[i].gameObject.SetActive(false);
        }

        // 回到顶部
        if (b)
        {
            // A y value of 1 means the top of the content.
            scrollRect.normalizedPosition = new Vector2(0f, 1f);
        }
    }

    public void CellClick(CellDataInfo data, int type)
    {
        if (onClickDelegate != null)
        {
            onClickDelegate(data, type);
        }
    }
}
