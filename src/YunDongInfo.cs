/*
 * Holds one activity's progress for a person (type, level, experience, times played) and derives
 * per-type stamina cost, money cost, icon path, labels and rewards from the type. Train is the
 * progression path: GetAddScore builds a score from level, the player's attributes and the VIP
 * buff, the score is added to experience, and the total is compared with GetCurLvlMaxExp to decide
 * a level-up; reaching the top level fires AddLvlCJ. AddAttrInfo applies the per-type side effects
 * to a PeopleInfo: random attribute gains, money won or lost, and extensions of DateOfYuJiDead.
 * playerCount and exp are stored with a constant offset added, which the getters subtract, and
 * Save and Open write and read these raw values.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class YunDongInfo : CellDataInfo{    
    /// <summary>
    /// playerCount holds the real count plus this offset, so a fresh instance reports 0 from
    /// GetPlayerCount.
    /// </summary>
    private const int initPlayCount = 3251;
    private int playerCount = initPlayCount;
    /// <summary>
    /// exp holds the real experience plus this offset; GetExp subtracts it and ResetExp restores
    /// it.
    /// </summary>
    private const long initexp = 5474;
    private long exp = initexp;

    public YunDongInfo()
    {
    }

    public YunDongType YundongType{ get; set; }
    public int Level { get; private set; }

    public int GetPlayerCount()
    {
        // Example: after two AddPlayerCount calls the field is 3253 and this returns 2.
        return this.playerCount - initPlayCount;
    }

    public void AddPlayerCount()
    {
        this.playerCount = this.playerCount + 1;
    }

    public long GetExp()
    {
        return this.exp - initexp;
    }

    private void ResetExp()
    {
        // Sets visible experience back to 0, as used after a level-up in Train.
        this.exp = initexp;
    }

    public void CopyInfo(YunDongInfo other)
    {
        // Copies the raw offset-carrying fields directly, so no conversion is needed; YundongType
        // is not copied and stays as set on this instance.
        this.Level = other.Level;
        this.playerCount = other.playerCount;
        this.exp = other.exp;
    }

    public string GetDes()
    {
        return PeopleInfoEnum.GetYongDongDes(this.YundongType);
    }

    public string GetIconFile()
    {
        // A type not listed falls through to the same path used for wugong.
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    return "yundong/paobu";
                }
            case YunDongType.YunDongType_xiangqi:
                {
                    return "yundong/xiangqi";
                }
            case YunDongType.YunDongType_weiqi:
                {
                    return "yundong/weiqi";
                }
            case YunDongType.YunDongType_wugong:
                {
                    return "yundong/wushu";
                }
            case YunDongType.YunDongType_pingpangqiu:
                {
                    return "yundong/pingpangqiu";
                }
            case YunDongType.YunDongType_yujia:
                {
                    return "yundong/yujia";
                }
            case YunDongType.YunDongType_puke:
                {
                    return "yundong/dapai";
                }
            case YunDongType.YunDongType_majiang:
                {
                    return "yundong/majiang";
                }            
        }
        return "yundong/wushu";
    }

    public override string GetName()
    {
        return PeopleInfoEnum.GetYongDongType(this.YundongType);
    }

    //需要体力
    public int GetNeedTiLi()
    {
        // Stamina cost is fixed per type and does not depend on Level; unlisted types cost 40.
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    return 38;
                }
            case YunDongType.YunDongType_xiangqi:
                {
                    return 30;
                }
            case YunDongType.YunDongType_weiqi:
                {
                    return 34;
                }
            case YunDongType.YunDongType_wugong:
                {
                    return 40;
                }
            case YunDongType.YunDongType_pingpangqiu:
                {
                    return 26;
                }
            case YunDongType.YunDongType_yujia:
                {
                    return 28;
                }
            case YunDongType.YunDongType_puke:
                {
                    return 38;
                }
            case YunDongType.YunDongType_majiang:
                {
                    return 42;
                }
        }
        return 40;
    }

    //需要花费的金钱
    public long GetNeedMoney()
    {
        // Arithmetic is done in int and then widened to long. Integer division makes xiangqi and
        // pingpangqiu step every two levels, e.g. xiangqi at Level 5 gives (5/2)*3 = 6. The two
        // card games grow with Level squared, e.g. puke at Level 3 gives 30 + 3*10*3 = 120. This
        // value is also the base for the win and loss ranges in AddAttrInfo.
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    return 0;
                }
            case YunDongType.YunDongType_xiangqi:
                {
                    return (this.Level / 2) * 3;
                }
            case YunDongType.YunDongType_weiqi:
                {
                    return this.Level * 4;
                }
            case YunDongType.YunDongType_wugong:
                {
                    return 10 +  (this.Level / 2) * 5;
                }
            case YunDongType.YunDongType_pingpangqiu:
                {
                    return (this.Level / 2) * 5;
                }
            case YunDongType.YunDongType_yujia:
                {
                    return 20 + this.Level * 5;
                }
            case YunDongType.YunDongType_puke:
                {
                    return 30 + this.Level * 10 * this.Level;
                }
            case YunDongType.YunDongType_majiang:
                {
                    return 50 + this.Level * 20 * this.Level;
                }
        }
        return 1000;
    }

    /// <summary>
    /// 当前等级描述
    /// </summary>
    /// <returns></returns>
    public string GetLvlStr()
    {
        return YunDongInfo.GetYunDongLvlStr(this.YundongType, this.Level);
    }
    /// <summary>
    /// 当前等级描述和经验表
    /// </summary>
    /// <returns></returns>
    public string GetLvlAndExpStr()
    {
        string lvlstr = GetLvlStr();
        // Train never raises Level past GetMaxLevel() - 1, so this test is true only at the top
        // level, where only the label is shown and the exp/needed pair is dropped.
        if (GetMaxLevel() - 1 <= this.Level)
        {
            return string.Format("{0}",lvlstr);
        }
        return string.Format("{0} ({1}/{2})", lvlstr, GetExp(), GetCurLvlMaxExp());        
    }


    //最大等级
    public int GetMaxLevel()
    {
        return YunDongInfo.GetMaxLevel(this.YundongType);
    }

    /// <summary>
    /// 最大的描述
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetLvlMaxStr(YunDongType type)
    {
        // Passes the value of GetMaxLevel itself as the level, which is one more than the highest
        // Level that Train assigns.
        return YunDongInfo.GetYunDongLvlStr(type, YunDongInfo.GetMaxLevel(type));
    }
    /// <summary>
    /// 等级描述
    /// </summary>
    /// <param name="type"></param>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public static string GetYunDongLvlStr(YunDongType type, int lvl)
    {
        // Stays empty for a type that no case handles.
        string lvlstr = string.Empty;
        switch (type)
        {
            case YunDongType.YunDongType_paobu:
                {
                    lvlstr = PeopleInfoEnum.PaoBuName(lvl);
                }
                break;
            case YunDongType.YunDongType_xiangqi:
                {
                    lvlstr = PeopleInfoEnum.XiangQiName(lvl);
                }
                break;
            case YunDongType.YunDongType_weiqi:
                {
                    lvlstr = PeopleInfoEnum.WeiQiName(lvl);
                }
                break;
            case YunDongType.YunDongType_wugong:
                {
                    lvlstr = PeopleInfoEnum.WuGongName(lvl);
                }
                break;
            case YunDongType.YunDongType_pingpangqiu:
                {
                    lvlstr = PeopleInfoEnum.PingPangName(lvl);
                }
                break;
            case YunDongType.YunDongType_yujia:
                {
                    lvlstr = PeopleInfoEnum.YuJiaName(lvl);
                }
                break;
            case YunDongType.YunDongType_puke:
                {
                    lvlstr = PeopleInfoEnum.DizhuName(lvl);
                }
                break;
            case YunDongType.YunDongType_majiang:
                {
                    lvlstr = PeopleInfoEnum.MaJiangName(lvl);
                }
                break;
            
        }
        return lvlstr;
    }

    /// <summary>
    /// 最大等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetMaxLevel(YunDongType type)
    {
        // Unlisted types report 100.
        switch (type)
        {
            case YunDongType.YunDongType_paobu:
                {
                    return PeopleInfoEnum.GetMaxPaoBuLvl();
                }
            case YunDongType.YunDongType_xiangqi:
                {
                    return PeopleInfoEnum.GetMaxXiqngQiLvl();
                }
            case YunDongType.YunDongType_weiqi:
                {
                    return PeopleInfoEnum.GetMaxWeiQiLvl();
                }
            case YunDongType.YunDongType_wugong:
                {
                    return PeopleInfoEnum.GetMaxWuGongLvl();
                }
            case YunDongType.YunDongType_pingpangqiu:
                {
                    return PeopleInfoEnum.GetMaxPingPangLvl();
                }
            case YunDongType.YunDongType_yujia:
                {
                    return PeopleInfoEnum.GetMaxYuJiaLvl();
                }
            case YunDongType.YunDongType_puke:
                {
                    return PeopleInfoEnum.GetMaxDiZhuLvl();
                }
            case YunDongType.YunDongType_majiang:
                {
                    return PeopleInfoEnum.GetMaxMaJiangLvl();
                }            
        }
        return 100;
    }

    public int DiffRate()
    {
        // Scales the total experience curve in GetCurLvlMaxExp, so a higher value means more
        // experience per level; unlisted types use 90.
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    return 60;
                }
            case YunDongType.YunDongType_xiangqi:
                {
                    return 90;
                }
            case YunDongType.YunDongType_weiqi:
                {
                    return 100;
                }
            case YunDongType.YunDongType_wugong:
                {
                    return 105;
                }
            case YunDongType.YunDongType_pingpangqiu:
                {
                    return 80;
                }
            case YunDongType.YunDongType_yujia:
                {
                    return 72;
                }
            case YunDongType.YunDongType_puke:
                {
                    return 90;
                }
            case YunDongType.YunDongType_majiang:
                {
                    return 95;
                }
        }
        return 90;
    }

    /// <summary>
    /// Applies one session's effects to info and returns the combined message. isReport becomes
    /// true only when DateOfYuJiDead is extended. isup, together with Level at the top, enables the
    /// large wugong bonus. ramdCnt and attrilist are passed to FamilyManager.RandomPeoAttr; some
    /// types put the same attribute in the list twice, and yujia leaves the list empty.
    /// </summary>
    public string AddAttrInfo(PeopleInfo info,ref bool isReport, bool isup)
    {
        isReport = false;
        int ramdCnt = 9;
        List<PeoAttr> attrilist = new List<PeoAttr>();
        long moneyAdd = GetNeedMoney();
        BigInteger2.BigInteger curMoney = info.Deposit;

        BigInteger2.BigInteger addmoney = 0;
        int yujidadd = 0;
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    ramdCnt = 8;
                    attrilist.Add(PeoAttr.PeoAttr_yz);
                    attrilist.Add(PeoAttr.PeoAttr_jk);
                    attrilist.Add(PeoAttr.PeoAttr_xq);
                    // The integer Random.Range excludes its upper bound, so this draws 0..99 and
                    // matches one value in 100, a 1% chance. The other single-value checks below
                    // work the same way.
                    if (UnityEngine.Random.Range(0, 100) == 88)
                    {
                        yujidadd = 1;
                    }
                }
                break;
            case YunDongType.YunDongType_xiangqi:
                {
                    ramdCnt = 9;
                    attrilist.Add(PeoAttr.PeoAttr_zs);
                    attrilist.Add(PeoAttr.PeoAttr_zs);
                    attrilist.Add(PeoAttr.PeoAttr_ms);
                    attrilist.Add(PeoAttr.PeoAttr_xq);
                }
                break;
            case YunDongType.YunDongType_weiqi:
                {
                    ramdCnt = 9;
                    attrilist.Add(PeoAttr.PeoAttr_zs);
                    attrilist.Add(PeoAttr.PeoAttr_zs);
                    attrilist.Add(PeoAttr.PeoAttr_ms);
                    attrilist.Add(PeoAttr.PeoAttr_xq);
                }
                break;
            case YunDongType.YunDongType_wugong:
                {
                    ramdCnt = 7;
                    attrilist.Add(PeoAttr.PeoAttr_jk);
                    attrilist.Add(PeoAttr.PeoAttr_jk);
                    attrilist.Add(PeoAttr.PeoAttr_ms);
                    attrilist.Add(PeoAttr.PeoAttr_xq);
                    // When the caller reports a level-up and Level is now the top level, the
                    // extension is 1200..1499 units. The integer upper bound is excluded. This
                    // takes the place of the 1% roll.
                    if (isup && GetMaxLevel() - 1 <= Level)
                    {
                        yujidadd = UnityEngine.Random.Range(1200,1500);
                    }
                    else if (UnityEngine.Random.Range(0, 100) == 66)
                    {
                        yujidadd = 1;
                    }
                }
                break;
            case YunDongType.YunDongType_pingpangqiu:
                {
                    ramdCnt = 7;
                    attrilist.Add(PeoAttr.PeoAttr_jk);
                    attrilist.Add(PeoAttr.PeoAttr_jk);
                    attrilist.Add(PeoAttr.PeoAttr_ms);
                    attrilist.Add(PeoAttr.PeoAttr_xq);

                    if (UnityEngine.Random.Range(0, 100) == 11)
                    {
                        yujidadd = 1;
                    }
                }
                break;
            case YunDongType.YunDongType_yujia:
                {
                    ramdCnt = 7;
                    if (UnityEngine.Random.Range(0, 100) == 44)
                    {
                        yujidadd = 1;
                    }
                }
                break;
            case YunDongType.YunDongType_puke:
                {
                    ramdCnt = 7;
                    attrilist.Add(PeoAttr.PeoAttr_ms);

                    // A win needs a deposit above 1 and a roll under 58, so it has a 58% chance.
                    // Otherwise the result is a loss. The float Random.Range includes both ends
                    // and the result is truncated. Example: with GetNeedMoney 120, a win is
                    // 120..840 and a loss is 120..480.
                    if (1 < curMoney && UnityEngine.Random.Range(0, 100) < 58)
                    {
                        addmoney = (long)UnityEngine.Random.Range((float)moneyAdd, (float)(moneyAdd * 7));
                    }
                    else
                    {
                        addmoney = -(long)UnityEngine.Random.Range((float)moneyAdd, (float)(moneyAdd * 4));
                    }
                }
                break;
            case YunDongType.YunDongType_majiang:
                {
                    ramdCnt = 6;
                    attrilist.Add(PeoAttr.PeoAttr_ms);

                    // Same scheme as puke with a 60% win chance: a win is moneyAdd..8×moneyAdd and
                    // a loss is moneyAdd..7×moneyAdd.
                    if (1 < curMoney && UnityEngine.Random.Range(0,100) < 60)
                    {
                        addmoney = (long)UnityEngine.Random.Range((float)moneyAdd, (float)(moneyAdd * 8));
                    }
                    else
                    {
                        addmoney = -(long)UnityEngine.Random.Range((float)moneyAdd, (float)(moneyAdd * 7));
                    }
                }
                break;
        }

        string attrAddInfo = FamilyManager.RandomPeoAttr(info, 1, ramdCnt, attrilist, 0);
        string addmoneyInfo = string.Empty;
        // A zero amount adds no text and makes no AddMoney call. Gains are booked as other income.
        // Losses pass the negative amount to AddMoney under the daily-life bill type, while the
        // message shows the positive magnitude.
        if (0 < addmoney)
        {
            addmoneyInfo = string.Format(LgManager.GetLgById(350), GlobaleData.MoneySplit(addmoney.ToString()));
            info.AddMoney(addmoney, BillType.BillType_othershouru);
        }
        else if (addmoney < 0)
        {
            addmoneyInfo = string.Format(LgManager.GetLgById(351), GlobaleData.MoneySplit((-addmoney).ToString()));
            info.AddMoney(addmoney, BillType.BillType_dailylife);
        }
        string resstr = attrAddInfo + addmoneyInfo;
        if (0 < yujidadd)
        {
            // Each unit of yujidadd pushes the date forward by 30, e.g. the wugong top-level bonus
            // of 1300 adds 39000.
            info.DateOfYuJiDead = info.DateOfYuJiDead + 30 * yujidadd;
            resstr += string.Format(LgManager.GetLgById(352), yujidadd);
            isReport = true;
        }
        return resstr;
    }

    /// <summary>
    /// 当前等级最大经验
    /// </summary>
    /// <returns></returns>
    public long GetCurLvlMaxExp()
    {        
        int tempMaxLvl = GetMaxLevel();
        float diffrate = DiffRate();        
        long maxlvl = tempMaxLvl;
        // The per-level requirement is min + maxx*Level, an arithmetic series whose sum over
        // levels 0..M-1 comes to about DiffRate*770. Example with DiffRate 100 and M = 10: the
        // total is 77000, maxx = 2*(77000 - 1000)/(10*9) = 1688 after integer division, so Level 0
        // needs 100 and Level 3 needs 5164.
        long max100total = (long)(diffrate*770);
        long min = 100;
        long maxx = (2 * (max100total - maxlvl * min)) / (maxlvl * (maxlvl - 1));
        long curlvlExpadd = min + maxx * this.Level;
        return curlvlExpadd;
    }

    /// <summary>
    /// 添加运动得分
    /// </summary>
    /// <returns></returns>
    public int GetAddScore()
    {
        //按照等级评分
        //属性评分
        //系统调整评分
        int tempMaxLvl = GetMaxLevel();
        // The midpoint is computed from Level and tempMaxLvl. The random score drawn around it is
        // clamped to 18..42 and then doubled, so this part contributes 36..84.
        float curmid = GlobaleData.LinearFunc(0, tempMaxLvl, 42, 18, this.Level);
        float score = GlobaleData.NormalRand(curmid, 3f);
        int max = 42;
        int min = 18;
        score = Mathf.Max(score, min);
        score = Mathf.Min(score, max);
                
        score *= 2;

        // Uses the player's own PeopleInfo from GameDataManager, not any PeopleInfo passed to
        // AddAttrInfo.
        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();

        //主属性
        float zhuscore = selfinfo.GetPeoAttr(PeoAttr.PeoAttr_zs);
        float jkscore = selfinfo.GetPeoAttr(PeoAttr.PeoAttr_jk);
        // Weighted attribute bonus, clamped to 1..26 and truncated. Example: zs 200 and jk 100
        // give 16 + 2 = 18.
        float attadd = zhuscore * 0.1f * 0.8f + jkscore * 0.1f * 0.2f;
        attadd = Mathf.Max(attadd, 1);
        attadd = Mathf.Min(attadd, 26);
        score += (int)attadd;

        // The VIP buff's yundongvalue is added without a clamp, so the final score can exceed 84 +
        // 26.
        int vipadd = Game.GameDataManager.FamilyM.GetVIPBuffInfo().yundongvalue;
        score += vipadd;

        // The float total is truncated toward zero.
        return (int)score;
    }
    /// <summary>
    /// 运动
    /// </summary>
    /// <returns></returns>
    public int Train(ref bool isuplvl)
    {
        // Adds one session's score to experience and may raise Level by at most one per call.
        // isuplvl reports whether that happened, and the score gained is returned.
        isuplvl = false;//是否升级
        int addscore = this.GetAddScore();       
        long maxexp = GetCurLvlMaxExp();        
        long curexp = GetExp() + addscore;        
        // residue must be strictly positive to level up, so reaching exactly maxexp is not enough.
        // Any excess is discarded because ResetExp sets experience to 0.
        long residue = curexp - maxexp;        
        int dengjiMaxLvl = GetMaxLevel() - 1;
        // At the top level (GetMaxLevel() - 1) no level-up happens, so experience keeps
        // accumulating in the else branch.
        if (0 < residue && Level < dengjiMaxLvl)
        {
            this.Level += 1;
            this.ResetExp();
            isuplvl = true;
            // The achievement counter rises once, when Level first reaches the top level, because
            // Level never passes it.
            if (dengjiMaxLvl == this.Level)
            {
                AddLvlCJ();
            }
        }
        else
        {
            // The offset is added back so that GetExp returns curexp.
            this.exp = curexp + initexp; 
        }
        // The play count rises on every call, whether or not a level-up happened.
        this.AddPlayerCount();
        return addscore;
    }
    public void AddLvlCJ()
    {
        // Increments the matching per-type counter on the shared ChengJiuM; unlisted types change
        // nothing.
        switch (this.YundongType)
        {
            case YunDongType.YunDongType_paobu:
                {
                    Game.GameDataManager.ChengJiuM.PaoBuMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_xiangqi:
                {
                    Game.GameDataManager.ChengJiuM.XiangQiMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_weiqi:
                {
                    Game.GameDataManager.ChengJiuM.WeiQiMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_wugong:
                {
                    Game.GameDataManager.ChengJiuM.WuShuMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_pingpangqiu:
                {
                    Game.GameDataManager.ChengJiuM.PingPingMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_yujia:
                {
                    Game.GameDataManager.ChengJiuM.YuJiaMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_puke:
                {
                    Game.GameDataManager.ChengJiuM.PuKeMaxCount += 1;
                }
                break;
            case YunDongType.YunDongType_majiang:
                {
                    Game.GameDataManager.ChengJiuM.MaJiangMaxCount += 1;
                }
                break;
        }
    }

    /// <summary>
    /// 保存信息
    /// </summary>
    /// <returns></returns>
    public override string Save()
    {
        // Writes the raw offset-carrying playerCount and exp, so Open can restore them without
        // conversion; changing either offset constant would change what existing saved values
        // mean.
        string xml = string.Format("<yundong type=\"{0}\" lvl=\"{1}\" playcount=\"{2}\" exp=\"{3}\" > </yundong>"
            , (int)this.YundongType, this.Level, this.playerCount, this.exp);
        return xml;
    }
    public override void Open(System.Xml.XmlElement peoElm)
    {
        // GetAttribute returns an empty string when an attribute is missing, and int.Parse or
        // long.Parse then throws FormatException, so every attribute written by Save must be
        // present.
        this.YundongType = (YunDongType)int.Parse(peoElm.GetAttribute("type"));
        this.Level = int.Parse(peoElm.GetAttribute("lvl"));
        this.playerCount = int.Parse(peoElm.GetAttribute("playcount"));
        this.exp = long.Parse(peoElm.GetAttribute("exp"));
    }
}
