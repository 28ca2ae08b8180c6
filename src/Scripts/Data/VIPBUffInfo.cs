/// <summary>
/// VIP加成
/// </summary>
public class VIPBUffInfo
{
    public int huaiyunvalue;//怀孕
    public int yundongvalue;//运动
    public int tiaoguoadsvalue;//跳过广告
    public int manshuxingvalue;//满属性
    public int addtilivalue;//体力
    public int petDujievalue;//宠物渡劫
    public int petlianhuavalue;//宠物炼化
    public int petpeibanvalue;//宠物陪伴
}
