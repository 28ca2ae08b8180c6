/// <summary>
/// 履历类型
/// </summary>
public enum RecordType
{
    RecordType_school//上学
}
