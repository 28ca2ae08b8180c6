/// <summary>
/// 列表点击单元格回调
/// </summary>
public delegate void ScroViewClickDelegate(CellDataInfo data, int type);
