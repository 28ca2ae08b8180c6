/*
 * Bundles a list panel's title, description, cell data, cell template and callbacks for cell
 * update, click, close and refresh into one value.
 */
using System.Collections.Generic;

/// <summary>
/// 通用列表界面的信息
/// </summary>
public struct CommonListInfo
{
    public string titleStr;
    public string desstr;
    public List<CellDataInfo> dateInfoList;
    public ScroViewUpdateDelegate onCellUpdate;
    public ScroViewClickDelegate oncellClick;
    public CommonCloseDelegate onCloseEvent;
    public CommonCloseDelegate onRefreshEvent;
    public ScroViewCell newcell;
}
