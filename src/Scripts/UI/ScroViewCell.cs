/*
 * Each cell keeps its list and data item; its buttons forward that item with a type code to the
 * list's CellClick.
 */
using UnityEngine;

/// <summary>
/// 滚动列表的单元格
/// </summary>
public class ScroViewCell : MonoBehaviour
{
    private ScroViewList parentList;
    private CellDataInfo dataInfo;

    public void SetInfo(ScroViewList list, CellDataInfo data)
    {
        parentList = list;
        dataInfo = data;
    }

    // 单元格上的按钮调用 0 整行 -1 改名/升级 -2 解锁 1..4 宠物操作
    public void ClickEvent(int type)
    {
        // SetInfo must have run first, or parentList is null here.
        parentList.CellClick(dataInfo, type);
    }
}
