/// <summary>
/// 列表刷新单元格回调
/// </summary>
public delegate void ScroViewUpdateDelegate(ScroViewCell cell, CellDataInfo data);
