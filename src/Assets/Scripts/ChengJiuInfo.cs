/*
 * Represents one goal entry, chosen by a ChengJiuType and carrying a claimed flag, whose progress
 * comes from live counters on Game.GameDataManager.ChengJiuM. GetCurValue is the core: it picks
 * the counter and the target for the type and stores the target in MaxValue. IsFinish, GetDes and
 * Save all go through GetCurValue, so each of them refreshes MaxValue as a side effect.
 * GetRewardInfo maps the type to a money or life reward; GetReward applies that reward to the
 * player and GetRewardStr formats it for display. Save and Open round-trip only the type and the
 * claimed flag as XML attributes, and Save writes finished entries only.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// Overrides GetName, Save and Open of CellDataInfo; DailySettlement keeps the base no-op.
/// </summary>
public class ChengJiuInfo : CellDataInfo
{
    public int desId;
    public ChengJiuInfo()
    {

    }
    /// <summary>
    /// Every branch in the class switches on this value: the name, the description template, the
    /// reward table, and the counter and target used for progress. Open sets it from the saved
    /// integer.
    /// </summary>
    public ChengJiuType ChengJiutype
    {
        get;
        set;
    }
    /// <summary>
    /// Set to true by GetReward and restored by Open. Save writes it as 1 or 0, but only for
    /// finished entries.
    /// </summary>
    public bool IsGet
    {
        get;
        set;
    }
    /// <summary>
    /// Two enum ranges take their names from other tables by offset. The distance from
    /// ChengJiuType_paobu is cast to YunDongType, and the distance from
    /// ChengJiuType_xingzuo_shuiping is cast to XingZuo. Both ranges must therefore list their
    /// members in the same order as the values 0, 1, 2 and so on of those enums. Example:
    /// ChengJiuType_paobu gives offset 0, which is (YunDongType)0. Types outside both ranges use
    /// the name field of their PeopleInfoEnum entry.
    /// </summary>
    public override string GetName()
    {
        if ((int)ChengJiuType.ChengJiuType_paobu <= (int)ChengJiutype
            && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_majiang)
        {
            int value = (int)ChengJiutype - (int)ChengJiuType.ChengJiuType_paobu;
            return PeopleInfoEnum.GetYongDongType((YunDongType)value);
        }
        else if ((int)ChengJiuType.ChengJiuType_xingzuo_shuiping <= (int)ChengJiutype
           && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_xingzuo_mojie)
        {
            int value = (int)ChengJiutype - (int)ChengJiuType.ChengJiuType_xingzuo_shuiping;

            return PeopleInfoEnum.XingZuoName((XingZuo)value);
        }
        return PeopleInfoEnum.GetChenhgJiuStruct(ChengJiutype).name;

    }
    
    /// <summary>
    /// Fills the PeopleInfoEnum description template for the type, and the template's placeholders
    /// must match the branch taken. Counting ranges insert the target, the sport range inserts the
    /// sport name and a level text, and the constellation range inserts the XingZuo name. The range
    /// tests compare numeric enum values, so moving a member within ChengJiuType can move it into
    /// another branch.
    /// </summary>
    public string GetDes()
    {
        // Both starting values are always replaced, because GetCurValue assigns both refs at its
        // end; only max is used below.
        long cur = 0;
        long max = 100;
        GetCurValue(ref cur, ref max);

        string src = PeopleInfoEnum.GetChenhgJiuStruct(ChengJiutype).des;
        // Every type whose numeric value lies between chengjiuType_work1 and
        // ChengJiuType_lingyan100 gets its target as {0}. Example: chengjiuType_work10 gets max
        // 10, so a template with {0} shows 10.
        if ((int)ChengJiutype >= (int)ChengJiuType.chengjiuType_work1
            && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_lingyan100)
        {
            return string.Format(src, max);
        }
        else if ((int)ChengJiutype >= (int)ChengJiuType.ChengJiuType_paobu
            && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_majiang)
        {
            int value = (int)ChengJiutype - (int)ChengJiuType.ChengJiuType_paobu;
            string yungdongStr = PeopleInfoEnum.GetYongDongType((YunDongType)value);
            // The second placeholder {1} receives the level text from YunDongInfo for that sport;
            // the target max is not inserted in this branch.
            string line = YunDongInfo.GetLvlMaxStr((YunDongType)value);
            return string.Format(src, yungdongStr, line);
        }
        else if ((int)ChengJiutype >= (int)ChengJiuType.ChengJiuType_produce1
            && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_produce10)
        {
            return string.Format(src, max);
        }
        else if ((int)ChengJiutype >= (int)ChengJiuType.ChengJiuType_xingzuo_shuiping
            && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_xingzuo_mojie)
        {
            int value = (int)ChengJiutype - (int)ChengJiuType.ChengJiuType_xingzuo_shuiping;
            string line = PeopleInfoEnum.XingZuoName((XingZuo)value);
            return string.Format(src, line);
        }
        else if ((int)ChengJiutype >= (int)ChengJiuType.ChengJiuType_shenshouatt_0
           && (int)ChengJiutype <= (int)ChengJiuType.ChengJiuType_lianhua_255)
        {
            return string.Format(src, max);
        }
        
        // Types outside all five ranges return the template without formatting.
        return src;
    }
    /// <summary>
    /// Holds the target from the last GetCurValue call and is 0 until that method first runs. A
    /// type with no case in its switch leaves the value unchanged. Only this class can set it.
    /// </summary>
    public long MaxValue
    {
        get;
        private set;
    }
    /// <summary>
    /// Marks the entry as claimed, then applies the reward from GetRewardInfo to the player
    /// returned by Game.GameDataManager.GetSelfInfo. Callers must first confirm IsFinish and that
    /// IsGet is still false, because this method pays out on every call.
    /// </summary>
    public void GetReward()
    {
        IsGet = true;
		PeopleInfo peo = Game.GameDataManager.GetSelfInfo ();
		RewardInfo rewardInfo = GetRewardInfo ();
		if (rewardInfo.type == RewardType.RewardType_money) {
			peo.AddMoney (rewardInfo.rewardvalue, BillType.BillType_othershouru);
		} else if (rewardInfo.type == RewardType.RewardType_life) {
			// Life rewards extend DateOfYuJiDead by 30 per unit. Example: ChengJiuType_paobu's 40
			// adds 1200, and ChengJiuType_all's 520 adds 15600.
			peo.DateOfYuJiDead += (int)(rewardInfo.rewardvalue * 30);
		}

        
    }
    /// <summary>
    /// An entry counts as finished once the adjusted counter reaches the target. Example: WorkCount
    /// 12 with a default value of 2 gives cur 10, which meets chengjiuType_work10's max of 10 but
    /// not chengjiuType_work20's 20. Each call also refreshes MaxValue.
    /// </summary>
    public bool IsFinish()
    {

        long cur = 0;
        long max = 100;
        GetCurValue(ref cur, ref max);

        if (max <= cur)
        { 
            return true;

        }
        return false;
    }

    /// <summary>
    /// Returns an empty string for unfinished entries, so only finished entries appear in the saved
    /// XML. The type is written as its integer value and IsGet as 1 or 0. Because IsFinish reads
    /// the live counters, the output depends on the manager's state at the moment of saving.
    /// </summary>
    public override string Save()
    {
        string str = string.Empty;
        if (IsFinish())
        {
            str = string.Format("<chengjiu type=\"{0}\" isGet=\"{1}\"/>",
                (int)ChengJiutype, IsGet ? 1 : 0);
        }
        return str;
    }
    /// <summary>
    /// Expects the two attributes that Save writes. XmlElement.GetAttribute returns an empty string
    /// when an attribute is missing, and int.Parse then throws FormatException, so both type and
    /// isGet must be present. Any isGet value other than 1 reads as false.
    /// </summary>
    public override void Open(XmlElement peoElm)
    {
        this.ChengJiutype = (ChengJiuType)(int.Parse(peoElm.GetAttribute("type")));
        this.IsGet = (int.Parse(peoElm.GetAttribute("isGet")) == 1);
    }
    /// <summary>
    /// Money rewards pass the amount as a digit string through GlobaleData.MoneySplit. Life rewards
    /// place the amount between LgManager texts 390 and 379. Any other reward type gives an empty
    /// string.
    /// </summary>
    public string GetRewardStr()
    {
		string des = string.Empty;
		RewardInfo r = GetRewardInfo ();
		if (r.type == RewardType.RewardType_money) {
			des =string.Format ("{0}", GlobaleData.MoneySplit(r.rewardvalue.ToString()));
		} else if (r.type == RewardType.RewardType_life) {
			des = string.Format ("{0} {1}{2}",LgManager.GetLgById(390),r.rewardvalue,LgManager.GetLgById(379));
		}
		return des;

			
    }
	/// <summary>
	/// Builds a new RewardInfo on every call with a default of 10000 money, which types without a
	/// case keep. Life rewards go to ChengJiuType_paobu (40), ChengJiuType_wushu (50),
	/// ChengJiuType_pingping (50), ChengJiuType_yujia (80) and ChengJiuType_all (520); every other
	/// case pays money.
	/// </summary>
	public RewardInfo GetRewardInfo() {
		RewardInfo ri = new RewardInfo ();

		ri.rewardvalue = 10000;
		ri.type = RewardType.RewardType_money;

      
        // Tiered cases pay more for higher targets. Example: the five chengjiuType_work tiers,
        // with targets 1, 10, 20, 50 and 100, pay 1000, 2000, 5000, 10000 and 20000.
        switch (ChengJiutype)
        {
            // Each single-attribute tiancai case pays 1000000, and chengjiu_tiancai_attr_all pays
            // 8000000.
            case ChengJiuType.chengjiu_tiancai_qs:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_zs:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_yz:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_lx:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_jk:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_ms:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_xq:
			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiu_tiancai_attr_all:

			ri.rewardvalue = 8000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_work1:

			ri.rewardvalue = 1000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_work10:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_work20:

			ri.rewardvalue = 5000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_work50:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_work100:

			ri.rewardvalue = 20000;
				ri.type = RewardType.RewardType_money;
                break;
            // The girl and boy tiers match each other: 1000, 2000, 5000, 10000, 50000 and 100000
            // for targets 1, 5, 20, 50, 100 and 200.
            case ChengJiuType.chengjiuType_girl1:

			ri.rewardvalue = 1000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_girl5:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_girl20:

			ri.rewardvalue = 5000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_girl50:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_girl100:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_girl200:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy1:

			ri.rewardvalue = 1000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy5:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy20:

			ri.rewardvalue = 5000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy50:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy100:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_boy200:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            // The chengjiuType_palyads tiers range from 1000 at a target of 5 up to 5000000 at
            // 1314.
            case ChengJiuType.chengjiuType_palyads5:

			ri.rewardvalue = 1000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads10:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads50:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads100:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads520:

			ri.rewardvalue = 800000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads888:

			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_palyads1314:

			ri.rewardvalue = 5000000;
				ri.type = RewardType.RewardType_money;
                break;
            // The jiehun tiers pay 2000 to 100000 for targets 1 to 50; the lihun tiers pay 10000
            // and 50000 for targets 1 and 5.
            case ChengJiuType.chengjiuType_jiehun:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_jiehun5:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;

            case ChengJiuType.chengjiuType_jiehun20:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_jiehun50:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_lihun:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.chengjiuType_lihun5:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            // The child tiers rise from 2000 to 1000000, even though each of them has a target of
            // 1 on its own counter.
            case ChengJiuType.ChengJiuType_child1:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child2:

			ri.rewardvalue = 8000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child3:

			ri.rewardvalue = 20000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child4:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child5:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child6:

			ri.rewardvalue = 200000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child7:

			ri.rewardvalue = 800000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_child8:

			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lingyan1:

			ri.rewardvalue = 2000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lingyan5:

			ri.rewardvalue = 6000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lingyan20:

			ri.rewardvalue = 20000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lingyan50:

			ri.rewardvalue = 60000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lingyan100:

			ri.rewardvalue = 150000;
				ri.type = RewardType.RewardType_money;
                break;
            // Among the sport cases, paobu, wushu, pingping and yujia pay life; xiangqi, weiqi,
            // puke and majiang pay money.
            case ChengJiuType.ChengJiuType_paobu:

			ri.rewardvalue = 40;
				ri.type = RewardType.RewardType_life;
                break;
            case ChengJiuType.ChengJiuType_xiangqi:

			ri.rewardvalue = 500000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_weiqi:

			ri.rewardvalue = 800000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_wushu:

			ri.rewardvalue = 50;
				ri.type = RewardType.RewardType_life;
                break;
            case ChengJiuType.ChengJiuType_pingping:

			ri.rewardvalue = 50;
				ri.type = RewardType.RewardType_life;
                break;
            case ChengJiuType.ChengJiuType_yujia:

			ri.rewardvalue = 80;
				ri.type = RewardType.RewardType_life;
                break;
            case ChengJiuType.ChengJiuType_puke:

			ri.rewardvalue = 300000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_majiang:

			ri.rewardvalue = 500000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_produce1:

			ri.rewardvalue = 300000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_produce5:

			ri.rewardvalue = 600000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_produce10:

			ri.rewardvalue = 1500000;
				ri.type = RewardType.RewardType_money;
                break;
            // Every xingzuo case pays 10000 except ChengJiuType_xingzuo_tianxie, which pays 50000.
            case ChengJiuType.ChengJiuType_xingzuo_shuiping:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shuangyu:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_baiyang:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_jinniu:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shuangzi:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_juxie:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shizi:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_chunv:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_tiancheng:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_tianxie:

			ri.rewardvalue = 50000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_sheshou:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_mojie:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            // The shenshouatt and lianhua tiers scale from 10000 up to 1000000000 at
            // ChengJiuType_lianhua_255.
            case ChengJiuType.ChengJiuType_shenshouatt_0:

			ri.rewardvalue = 10000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_shenshouatt_5:

			ri.rewardvalue = 100000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_shenshouatt_30:

			ri.rewardvalue = 1000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_5:

			ri.rewardvalue = 500000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_10:

			ri.rewardvalue = 800000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_20:

			ri.rewardvalue = 2000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_50:

			ri.rewardvalue = 8000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_100:

			ri.rewardvalue = 10000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_200:

			ri.rewardvalue = 100000000;
				ri.type = RewardType.RewardType_money;
                break;
            case ChengJiuType.ChengJiuType_lianhua_255:

			ri.rewardvalue = 1000000000;
				ri.type = RewardType.RewardType_money;
                break;
            // ChengJiuType_all pays 520 life units, which GetReward turns into 15600 added to
            // DateOfYuJiDead.
            case ChengJiuType.ChengJiuType_all:

			ri.rewardvalue = 520;
				ri.type = RewardType.RewardType_life;
                break;
            // Keeps the 10000 money set at the top.
            default:
                break;
        }
		return ri;
	}

    /// <summary>
    /// Picks the ChengJiuM counter for this type, subtracts the manager's default value and stores
    /// the target in MaxValue, then copies both into the refs. Tiered types share one counter and
    /// differ only in target. Example: all five chengjiuType_work tiers read WorkCount against 1,
    /// 10, 20, 50 and 100. The refs are always overwritten, so their incoming values do not matter.
    /// </summary>
    public void GetCurValue(ref long cur, ref long max)
    {
        long curvalue = 0;
        // Counters are read from the shared manager on each call, so results reflect its state at
        // that moment.
        var chengjiuM = Game.GameDataManager.ChengJiuM;
        // Read once and subtracted from every counter below; ChengJiuType_all does not use it.
        int curDefaultValue = chengjiuM.GetDefaultValue();
        switch (ChengJiutype)
        {
            // The tiancai cases have a target of 1. Example: a default of 0 with PeoAttrCount_qs
            // at 1 gives cur 1, which meets max 1.
            case ChengJiuType.chengjiu_tiancai_qs:
                curvalue = chengjiuM.PeoAttrCount_qs - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_zs:
                curvalue = chengjiuM.PeoAttrCount_zs - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_yz:
                curvalue = chengjiuM.PeoAttrCount_yz - curDefaultValue; 
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_lx:
                curvalue = chengjiuM.PeoAttrCount_lx - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_jk:
                curvalue = chengjiuM.PeoAttrCount_jk - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_ms:
                curvalue = chengjiuM.PeoAttrCount_ms - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_xq:
                curvalue = chengjiuM.PeoAttrCount_xq - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiu_tiancai_attr_all:
                curvalue = chengjiuM.PeoAttrCount_all - curDefaultValue;
                MaxValue = 1;
                break;
            // The work, girl, boy, palyads, jiehun, lihun, lingyan, produce, shenshouatt and
            // lianhua families each feed one shared counter into ascending targets.
            case ChengJiuType.chengjiuType_work1:
                curvalue = chengjiuM.WorkCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiuType_work10:
                curvalue = chengjiuM.WorkCount - curDefaultValue;
                MaxValue = 10;
                break;
            case ChengJiuType.chengjiuType_work20:
                curvalue = chengjiuM.WorkCount - curDefaultValue;
                MaxValue = 20;
                break;
            case ChengJiuType.chengjiuType_work50:
                curvalue = chengjiuM.WorkCount - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.chengjiuType_work100:
                curvalue = chengjiuM.WorkCount - curDefaultValue;
                MaxValue = 100;
                break;
            // GirlCount is checked against 1, 5, 20, 50, 100 and 200, and the boy tiers use the
            // same targets on BoyCount.
            case ChengJiuType.chengjiuType_girl1:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiuType_girl5:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.chengjiuType_girl20:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue = 20;
                break;
            case ChengJiuType.chengjiuType_girl50:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.chengjiuType_girl100:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue = 100;
                break;
            case ChengJiuType.chengjiuType_girl200:
                curvalue = chengjiuM.GirlCount - curDefaultValue;
                MaxValue =200;
                break;
            case ChengJiuType.chengjiuType_boy1:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiuType_boy5:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.chengjiuType_boy20:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue =20;
                break;
            case ChengJiuType.chengjiuType_boy50:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.chengjiuType_boy100:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue = 100;
                break;
            case ChengJiuType.chengjiuType_boy200:
                curvalue = chengjiuM.BoyCount - curDefaultValue;
                MaxValue = 200;
                break;
            // PlayAdsCount targets are 5, 10, 50, 100, 520, 888 and 1314, and the same figures
            // appear in the case names.
            case ChengJiuType.chengjiuType_palyads5:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.chengjiuType_palyads10:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 10;
                break;
            case ChengJiuType.chengjiuType_palyads50:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.chengjiuType_palyads100:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 100;
                break;
            case ChengJiuType.chengjiuType_palyads520:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 520;
                break;
            case ChengJiuType.chengjiuType_palyads888:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 888;
                break;
            case ChengJiuType.chengjiuType_palyads1314:
                curvalue = chengjiuM.PlayAdsCount - curDefaultValue;
                MaxValue = 1314;
                break;
            // MarryCount feeds targets 1, 5, 20 and 50; LiHunCount feeds 1 and 5.
            case ChengJiuType.chengjiuType_jiehun:
                curvalue = chengjiuM.MarryCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiuType_jiehun5:
                curvalue = chengjiuM.MarryCount - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.chengjiuType_jiehun20:
                curvalue = chengjiuM.MarryCount - curDefaultValue;
                MaxValue = 20;
                break;
            case ChengJiuType.chengjiuType_jiehun50:
                curvalue = chengjiuM.MarryCount - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.chengjiuType_lihun:
                curvalue = chengjiuM.LiHunCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.chengjiuType_lihun5:
                curvalue = chengjiuM.LiHunCount - curDefaultValue;
                MaxValue =5;
                break;
            // ChengJiuType_child1 reads BirthChildNum, and child2 to child8 each read their own
            // ChildNum counter with a target of 1. These tiers therefore advance through separate
            // counters rather than one growing count.
            case ChengJiuType.ChengJiuType_child1:
                curvalue = chengjiuM.BirthChildNum - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child2:
                curvalue = chengjiuM.ChildNum_2 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child3:
                curvalue = chengjiuM.ChildNum_3 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child4:
                curvalue = chengjiuM.ChildNum_4 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child5:
                curvalue = chengjiuM.ChildNum_5 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child6:
                curvalue = chengjiuM.ChildNum_6 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child7:
                curvalue = chengjiuM.ChildNum_7 - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_child8:
                curvalue = chengjiuM.ChildNum_8 - curDefaultValue;
                MaxValue = 1;
                break;
            // LingYangChildNum feeds targets 1, 5, 20, 50 and 100.
            case ChengJiuType.ChengJiuType_lingyan1:
                curvalue = chengjiuM.LingYangChildNum - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_lingyan5:
                curvalue = chengjiuM.LingYangChildNum - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.ChengJiuType_lingyan20:
                curvalue = chengjiuM.LingYangChildNum - curDefaultValue;
                MaxValue = 20;
                break;
            case ChengJiuType.ChengJiuType_lingyan50:
                curvalue = chengjiuM.LingYangChildNum - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.ChengJiuType_lingyan100:
                curvalue = chengjiuM.LingYangChildNum - curDefaultValue;
                MaxValue = 100;
                break;
            // Each sport case reads its own max counter with a target of 1, which matches the
            // offset order used by GetName and GetDes.
            case ChengJiuType.ChengJiuType_paobu:
                curvalue = chengjiuM.PaoBuMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xiangqi:
                curvalue = chengjiuM.XiangQiMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_weiqi:
                curvalue = chengjiuM.WeiQiMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_wushu:
                curvalue = chengjiuM.WuShuMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_pingping:
                curvalue = chengjiuM.PingPingMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_yujia:
                curvalue = chengjiuM.YuJiaMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_puke:
                curvalue = chengjiuM.PuKeMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_majiang:
                curvalue = chengjiuM.MaJiangMaxCount - curDefaultValue;
                MaxValue = 1;
                break;
            // ProduceSize feeds targets 1, 5 and 10.
            case ChengJiuType.ChengJiuType_produce1:
                curvalue = chengjiuM.ProduceSize - curDefaultValue;
                MaxValue =1;
                break;
            case ChengJiuType.ChengJiuType_produce5:
                curvalue = chengjiuM.ProduceSize - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.ChengJiuType_produce10:
                curvalue = chengjiuM.ProduceSize - curDefaultValue;
                MaxValue = 10;
                break;
            // Each xingzuo case reads the counter for its own sign with a target of 1.
            case ChengJiuType.ChengJiuType_xingzuo_shuiping:
                curvalue = chengjiuM.XingZuoCount_shuiping-curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shuangyu:
                curvalue = chengjiuM.XingZuoCount_shuangyu - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_baiyang:
                curvalue = chengjiuM.XingZuoCount_baiyang - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_jinniu:
                curvalue = chengjiuM.XingZuoCount_jinniu - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shuangzi:
                curvalue = chengjiuM.XingZuoCount_shuangzi - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_juxie:
                curvalue = chengjiuM.XingZuoCount_juxie - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_shizi:
                curvalue = chengjiuM.XingZuoCount_shizi - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_chunv:
                curvalue = chengjiuM.XingZuoCount_chunv - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_tiancheng:
                curvalue = chengjiuM.XingZuoCount_tiancheng - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_tianxie:
                curvalue = chengjiuM.XingZuoCount_tianxie - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_sheshou:
                curvalue = chengjiuM.XingZuoCount_sheshou - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_xingzuo_mojie:
                curvalue = chengjiuM.XingZuoCount_mojie - curDefaultValue;
                MaxValue = 1;
                break;
            // ShenShouAttact feeds targets 1, 5 and 30.
            case ChengJiuType.ChengJiuType_shenshouatt_0:
                curvalue = chengjiuM.ShenShouAttact - curDefaultValue;
                MaxValue = 1;
                break;
            case ChengJiuType.ChengJiuType_shenshouatt_5:
                curvalue = chengjiuM.ShenShouAttact - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.ChengJiuType_shenshouatt_30:
                curvalue = chengjiuM.ShenShouAttact - curDefaultValue;
                MaxValue = 30;
                break;
            // LianYao feeds targets 5, 10, 20, 50, 100, 200 and 255.
            case ChengJiuType.ChengJiuType_lianhua_5:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 5;
                break;
            case ChengJiuType.ChengJiuType_lianhua_10:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 10;
                break;
            case ChengJiuType.ChengJiuType_lianhua_20:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 20;
                break;
            case ChengJiuType.ChengJiuType_lianhua_50:
                curvalue= chengjiuM.LianYao - curDefaultValue;
                MaxValue = 50;
                break;
            case ChengJiuType.ChengJiuType_lianhua_100:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 100;
                break;
            case ChengJiuType.ChengJiuType_lianhua_200:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 200;
                break;
            case ChengJiuType.ChengJiuType_lianhua_255:
                curvalue = chengjiuM.LianYao - curDefaultValue;
                MaxValue = 255;
                break;
            // This case reads no counter: cur stays 0 against max 1, so IsFinish returns false for
            // it and Save writes nothing for it.
            case ChengJiuType.ChengJiuType_all:

                curvalue = 0;
                MaxValue = 1;
                break;
        }
        // A type with no case keeps curvalue 0 and the previous MaxValue, which is 0 on a new
        // instance, and the refs receive those values.
        cur = curvalue;
        max = MaxValue;
    }
}
