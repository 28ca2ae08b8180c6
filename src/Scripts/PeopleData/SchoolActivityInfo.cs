/*
 * Describes one school activity by its type: the name and description are looked up in the
 * PeopleInfoEnum activity table, the stamina cost is fixed in code per type, and the money cost is
 * always zero for every activity.
 */
using UnityEngine;
using DG.Tweening;
public class SchoolActivityInfo : CellDataInfo {
    public SchoolActivityInfo() { }
    //类型ID
    public SchoolActivityType SchoolactivityType {
        get;
        set;
    }

    //名称
    public override string GetName()
    {
        return PeopleInfoEnum.GetSchoolActivity(SchoolactivityType).name;
    }

    //所需体力
    public int GetNeedTiLi()
    {
        // Only activity_wuyin and activity_paomeizi have their own stamina cost; every other
        // activity type falls through to the shared default of 15.
        if(SchoolactivityType==SchoolActivityType.activity_wuyin)
        {
            return 20;
        }
        else if(SchoolactivityType == SchoolActivityType.activity_paomeizi)
{
            return 17;
        }
        else
        {
            return 15;
        }


    }
    //所需金额
    public long GetNeedMoney()
    {
        return 0;
    }

    //说明
    public string GetDes()
    {
        return PeopleInfoEnum.GetSchoolActivity(SchoolactivityType).des;
    }

}
