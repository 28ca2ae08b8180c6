/// <summary>
/// 出生地（0..26 对应省份表）
/// </summary>
public enum PlaceType
{
}
