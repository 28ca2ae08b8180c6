/*
 * Describes one activity a character can choose at work. Its name and description come from
 * PeopleInfoEnum, GetNeedTiLi returns a fixed cost for each ActivityType, and GetNeedMoney derives
 * a money cost from the wages passed in.
 */
using UnityEngine;

public class WorkActivityInfo: CellDataInfo
{
    public WorkActivityInfo()
    {
    }

    public WorkActivityType ActivityType
    {
        get; set;
    }


    public override string GetName()
    {
        return PeopleInfoEnum.GetWorkActivity(ActivityType).name;
    }

    public int GetNeedTiLi()
    {
        switch (ActivityType)
        {
            case WorkActivityType.activity_chifan:
                return 19;
            case WorkActivityType.activity_huilu:
                return 17;
            case WorkActivityType.activity_paimapi:
                return 15;
            case WorkActivityType.activity_nuliwork:
                return 25;
            case WorkActivityType.activity_lizhi:
                return 0;
            case WorkActivityType.activity_uplvl:
                return 12;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Only chifan and huilu cost money. Each averages two fractions of wages (wages/99 and
    /// wages/88, or wages/115 and wages/102), truncates the result to tens and applies a floor of
    /// 50 or 30. For wages 10000, chifan gives (101.0+113.6)/2 = 107, which becomes 100, and huilu
    /// gives (87.0+98.0)/2 = 92, which becomes 90. Every other type returns 0.
    /// </summary>
    public long GetNeedMoney(long wages)
    {
        long ret = 0;
        switch (ActivityType)
        {
            case WorkActivityType.activity_chifan:
                ret = (long)((wages / 99f + wages / 88f) / 2f )/ 10 * 10;
                return (long)Mathf.Max(ret,50);
            case WorkActivityType.activity_huilu:
                ret = (long)((wages / 115f + wages / 102f) / 2f) / 10 * 10;
                return (long)Mathf.Max(ret, 30);
            default:
                break;
        }
        return ret;
    }

    public string GetDes()
    {
        return PeopleInfoEnum.GetWorkActivity(ActivityType).des;
    }
}
