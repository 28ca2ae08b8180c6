/// <summary>
/// 产业类型
/// </summary>
public enum ProduceType
{
    /// <summary>
    /// FamilyManager creates one produce entry for each value from 0 to 9.
    /// </summary>
    ProduceType_0 = 0,
    ProduceType_1 = 1,
    ProduceType_2 = 2,
    ProduceType_3 = 3,
    ProduceType_4 = 4,
    ProduceType_5 = 5,
    ProduceType_6 = 6,
    ProduceType_7 = 7,
    ProduceType_8 = 8,
    ProduceType_9 = 9
}
