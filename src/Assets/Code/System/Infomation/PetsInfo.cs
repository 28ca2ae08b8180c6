/*
 * Models one pet: its type, name, birth date, predicted and actual death dates, four attributes
 * and flags, and derives age, lifespan, prices and the breakthrough check from them. The four
 * attributes are stored shifted by a fixed offset. AddPetsAttr, SetPetsAttr and GetPetsAttr add or
 * remove that offset, so callers see only the unshifted value. Setting DateOfBirth also rolls the
 * predicted death date from the type's average life, so Petstype should be set first. The
 * quarterly JiDuEndSettlement drains health once the predicted date has passed and may record the
 * death, and Save and Open write and read the same XML attributes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

//每个宠物的类
public class PetsInfo : CellDataInfo
{
    /// <summary>
    /// Offset added to every stored attribute, so a new pet's visible attributes start at 0. Save
    /// writes the shifted values, so changing this constant changes the visible values of pets
    /// loaded from a save.
    /// </summary>
    const float initAttrValue = 22468;
    public PetsInfo()
    {
        Reset();
    }

    public PetsInfo(int petsId)
    {
        Reset();
        this.PetsId = petsId;
    }

    public int PetsId 
    {
        get;
        private set;
    }

    //宠物类型
    public PetsType Petstype
    {
        get;
        set;
    }


    //购买的价格，没啥卵用
    public long BuyPrice
    {
        get;
        set;
    }

    //是否能进行渡劫
    public bool IsCanDuJie()
    {
        // A pet that has already broken through or is dead returns false before any attribute is
        // read.
        if (DuJie || IsDead()) {
                           return false;
                       }//已经渡劫了 ，或者已经死了

        bool ret = false;
        int max = GlobaleData.PetsAttrMax();
        int zs = (int)GetPetsAttr(PetsAttr.PetsAttr_zs);
        int yz = (int)GetPetsAttr(PetsAttr.PetsAttr_yz);
        int jk = (int)GetPetsAttr(PetsAttr.PetsAttr_jk);
        int xq = (int)GetPetsAttr(PetsAttr.PetsAttr_xq);
        // All four visible attributes, truncated to int, must equal GlobaleData.PetsAttrMax
        // exactly. AddPetsAttr and SetPetsAttr cap each attribute at that maximum, so this means
        // every attribute is full.
        if (zs == max && yz == max && jk == max && xq == max)
        {
            ret = true;
        }
        return ret;
    }

    //宠物名字
    public string NameStr
    {
        // Readable only inside this class, by GetName and Save; GetName falls back to the type's
        // name when this is empty.
        private get;
        set;
    }

    //宠物性别 true为男，false为女。
    public bool Sex
    {
        get;
        set;
    }

    //是否渡劫
    public bool DuJie
    {
        get;
        set;
    }

    //死亡的日期，如果是0 表示没死
    public int DateOfDead
    {
        // Set only through SetDead or Open; IsDead treats any positive day as dead.
        get;
        private set;
    }

    //预计死亡日期
    public int DateOfYuJiDead
    {
        // Rolled whenever DateOfBirth is set, and pulled earlier by JiDuEndSettlement when health
        // is low.
        get;
        set;
    }

    //是否宠物激活
    public bool IsActive
    {
        get;
        set;
    }

    //智商
    private float zhishang = initAttrValue;
    //出生日期
    int dateofBirth;

    //颜值
    private float yanzhi = initAttrValue;
    //健康
    private float jiankang = initAttrValue;
    //心情
    private float xinqing = initAttrValue;



    //宠物初始化
    private void Reset()
    {
        // -1 marks a pet built without an id; the int constructor or Open replaces it.
        this.PetsId = -1;
        this.NameStr = string.Empty;
    }

    //是否死了
    public bool IsDead()
    {
        // A zero or negative date counts as alive.
        return 0 < this.DateOfDead;
    }


    //年龄
    public int Age()
    {
        return Age2(Game.GameDataManager.Day);
    }

    //根据指定时间计算出年龄
    public int Age2(int day)
    {
        // A dead pet stops ageing: its age is taken at the death date rather than at the day
        // passed in.
        if (DateOfDead != 0) {
                           day = DateOfDead;
                       }

        // Days lived counting the birth day itself; the floor of 1 keeps a day before the birth
        // date from giving a zero or negative span.
        day = day - DateOfBirth + 1;

        day = Mathf.Max(1, day);

        TimeInfo info = GlobaleData.GetTimeInfo(day);

        return info.year - 1;
    }

    //出生日期
    public int DateOfBirth
    {
        get
        {
            return dateofBirth;
        }
        set
        {
            dateofBirth = value;
            // Lifespan in years is drawn by GlobaleData.NormalRand around this type's average
            // life, so Petstype must already be set; it is floored at 2 years.
            int age = (int)GlobaleData.NormalRand(GetAverageLife(), 2);
            age = Mathf.Max(2, age);
            // A year counts as 360 days here, plus an offset from PeopleInfoEnum.RandomBirthday.
            // For example, birth day 1000 with a 25-year roll gives 1000 + 9000 plus that offset.
            this.DateOfYuJiDead = dateofBirth + age * 360 + PeopleInfoEnum.RandomBirthday();
        }
    }

    //增加属性，负数表示减少
    public void AddPetsAttr(PetsAttr type, float v)
    {
        // The cap is applied in stored, shifted units, so the visible value never exceeds
        // PetsAttrMax. There is no lower bound, so negative amounts can push a visible value below
        // 0, and unknown types change nothing.
        var max = initAttrValue + GlobaleData.PetsAttrMax() ;
        if (type == PetsAttr.PetsAttr_zs)
        {
            this.zhishang += v;
            zhishang = Mathf.Min(zhishang, max);
        }
        else if (type == PetsAttr.PetsAttr_yz)
        {
            this.yanzhi += v;
            yanzhi = Mathf.Min(yanzhi, max);
        }
        else if (type == PetsAttr.PetsAttr_jk)
        {
            this.jiankang += v;
            jiankang = Mathf.Min(jiankang, max);
        }
        else if (type == PetsAttr.PetsAttr_xq)
        {
            this.xinqing += v;
            xinqing = Mathf.Min(xinqing, max);
        }
    }


    //设置指定属性一定的值
    public void SetPetsAttr(PetsAttr type, float v)
    {
        // The cap is applied to the visible value before the offset is added. Values below 0 are
        // kept as given, and unknown types change nothing.
        var max = GlobaleData.PetsAttrMax();
        v = Mathf.Min(v, max);
        v += initAttrValue;
        if (type == PetsAttr.PetsAttr_zs)
        {
            this.zhishang = v;
        }
        else if (type == PetsAttr.PetsAttr_yz)
        {
            this.yanzhi = v;
        }
        else if (type == PetsAttr.PetsAttr_jk)
        {
            this.jiankang = v;
        }
        else if (type == PetsAttr.PetsAttr_xq)
        {
            this.xinqing = v;
        }
    }

    //获取指定属性
    public float GetPetsAttr(PetsAttr type)
    {
        // Removes the offset to give the visible value; an unknown type yields 0.
        if (type == PetsAttr.PetsAttr_zs)
        {
            return this.zhishang - initAttrValue;
        }
        else if (type == PetsAttr.PetsAttr_yz)
        {
            return this.yanzhi - initAttrValue;
        }
        else if (type == PetsAttr.PetsAttr_jk)
        {
            return this.jiankang - initAttrValue;
        }
        else if (type == PetsAttr.PetsAttr_xq)
        {
            return this.xinqing - initAttrValue;
        }
        return 0;
    }


    //获取宠物平均寿命
    public int GetAverageLife()
    {

        // Average lifespan in years per type, used by DateOfBirth, GetAddLifeMonth and
        // GetLianHuaCost; any unlisted type gets 50.
        switch (this.Petstype)
        {
            case PetsType.PetsType_tianyuanquan: return 30;
            case PetsType.PetsType_hashiqi: return 25;
            case PetsType.PetsType_jinmao: return 26;
            case PetsType.PetsType_songshu:  return 20;
            case PetsType.PetsType_tuzi: return 24;
            case PetsType.PetsType_mangshe: return 70;
            case PetsType.PetsType_mao: return 35;
            case PetsType.PetsType_wugui: return 100;
            case PetsType.PetsType_cangying: return 12;
            case PetsType.PetsType_konglong: return 150;
            case PetsType.PetsType_laohu:  return 80;
            case PetsType.PetsType_mazha:  return 15;
            case PetsType.PetsType_ji: return 20;
            case PetsType.PetsType_laoshu: return 17;
            case PetsType.PetsType_long: return 300;
            case PetsType.PetsType_ma: return 90;
            case PetsType.PetsType_niu: return 60;
            case PetsType.PetsType_wenzi: return 10;
            case PetsType.PetsType_xiezi: return 18;
            case PetsType.PetsType_zhu: return 22;
        }
        return 50;

    }
    //获取每次修仙增加的寿命月数 单位是月
    public int GetAddLifeMonth()
    {
        int avelife = this.GetAverageLife();
        float adddlifemonth  = avelife;
        // Types with an average of 50 or less draw around 3.5 times the average, e.g. about 105
        // months for a 30-year type. Longer-lived types sum a draw around 130 and one around the
        // years beyond 50, e.g. draws around 130 and 250 for a 300-year type. The sum is truncated
        // to int.
        if (avelife <= 50) {
                           adddlifemonth = GlobaleData.NormalRand(avelife * 3.5f, 5);

                       } else {
                           adddlifemonth = GlobaleData.NormalRand(130f, 5f) + GlobaleData.NormalRand(avelife - 50, 10);
                       }

        return (int)adddlifemonth;
    }

    //获取修炼所需要的经验
    public long GetLianHuaCost(int peoage)
    {
        int avelife = this.GetAverageLife();
        long avecost = avelife * 20000;
        long costlvl = peoage* 20000;
        peoage = Mathf.Max(9, peoage);

        if (peoage < 100) {
                           costlvl = peoage * 20000;
                       } else if (peoage < 200) {
                           costlvl = peoage * 40000;
                       } else if (peoage < 250) {
                           costlvl = peoage * 80000;
                       } else if (peoage < 350) {
                           costlvl = peoage * 150000;
                       } else if (peoage < 450) {
                           costlvl = peoage * 250000;
                       } else if (peoage < 550) {
                           costlvl = peoage * 550000;
                       } else if (peoage < 650) {
                           costlvl = peoage * 950000;
                       } else if (peoage < 750) {
                           costlvl = peoage * 4550000;
                       } else if (peoage < 850) {
                           costlvl = peoage * 9550000;
                       } else {
				           costlvl = peoage * 99990000;
			           }

        // The returned cost is average life × 20000 whatever age is passed, e.g. 600000 for a
        // 30-year type.
        return avecost;//修炼只考虑寿命的值
    }

    //获取宠物的购买单价
    private long GetBuyBasePrice()
    {
        // Types not listed keep 10 with no age part.
        long baseprice = 10;
        int brith = this.DateOfBirth;
        int cur = Game.GameDataManager.Day;
        // Every day since birth adds 1 to the price.
        int dayprice = (cur - brith);
        switch (this.Petstype)
        {
            case PetsType.PetsType_tianyuanquan:
                baseprice = 500 + dayprice;
                break;
            case PetsType.PetsType_hashiqi:
                baseprice = 2000 + dayprice;
                break;
            case PetsType.PetsType_jinmao:
                baseprice = 5000 + dayprice;
                break;
            case PetsType.PetsType_songshu:
                baseprice = 1000 + dayprice;
                break;
            case PetsType.PetsType_tuzi:
                baseprice = 100 + dayprice;
                break;
            case PetsType.PetsType_mangshe:
                baseprice = 3000 + dayprice;
                break;
            case PetsType.PetsType_mao:
                baseprice = 2500 + dayprice;
                break;
            case PetsType.PetsType_wugui:
                baseprice = 2800 + dayprice;
                break;
            case PetsType.PetsType_cangying:
                baseprice = 200 + dayprice;
                break;
            case PetsType.PetsType_konglong:
                baseprice = 28000 + dayprice;
                break;
            case PetsType.PetsType_laohu:
                baseprice = 18000 + dayprice;
                break;
            case PetsType.PetsType_mazha:
                baseprice = 200 + dayprice;
                break;
            case PetsType.PetsType_ji:
                baseprice = 300 + dayprice;
                break;
            case PetsType.PetsType_laoshu:
                baseprice = 600 + dayprice;
                break;
            case PetsType.PetsType_long:
                baseprice = 88800 + dayprice;
                break;
            case PetsType.PetsType_ma:
                baseprice = 7800 + dayprice;
                break;
            case PetsType.PetsType_niu:
                baseprice = 4800 + dayprice;
                break;
            case PetsType.PetsType_wenzi:
                baseprice = 100 + dayprice;
                break;
            case PetsType.PetsType_xiezi:
                baseprice = 1800 + dayprice;
                break;
            case PetsType.PetsType_zhu:
                baseprice = 1900 + dayprice;
                break;
        }
        // Integer division rounds down to a multiple of 50, e.g. a 2000 base at 130 days old gives
        // 2130 and then 2100.
        baseprice = (baseprice/ 50) * 50;//取整数
        return baseprice;
    }



    public long GetBuyPrice()
    {
        long baseprice = GetBuyBasePrice();
     
        // Each visible attribute is truncated to int and multiplied by its rate from GetRate, e.g.
        // a value of 10 at rate 200 adds 2000. Negative attributes lower the price.
        int zscaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_zs) * this.GetRate(PetsAttr.PetsAttr_zs);
        int yzcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_yz) * this.GetRate(PetsAttr.PetsAttr_yz);
        int xqcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_xq) * this.GetRate(PetsAttr.PetsAttr_xq);
        int jkcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_jk) * this.GetRate(PetsAttr.PetsAttr_jk);


        long retprice = baseprice + zscaptial + yzcaptial + xqcaptial + jkcaptial;
        return retprice;
    }

    //获取增减比率
    private int GetRate(PetsAttr type)
    {
       
        int index = (int)type;
        // The enum's integer value picks the rate; it is clamped into 0..3, so any other value
        // reuses the first or last entry.
        int[] attrrate = new int[] { 200, 250, 100, 110 };
        index = Mathf.Max(0, index);
        index = Mathf.Min(index, attrrate.Length - 1);
        return attrrate[index];
    }

    //获取卖出价格 返回的是金钱
    public long GetSellPrice()
    {

        // A dead pet sells for a flat 5, ignoring all other factors.
        if (IsDead())
        {
            return 5;
        }

        long baseprice = GetBuyBasePrice();

        int zs = (int)GetPetsAttr(PetsAttr.PetsAttr_zs);
        int yz = (int)GetPetsAttr(PetsAttr.PetsAttr_yz);
        int xq = (int)GetPetsAttr(PetsAttr.PetsAttr_xq);
        int jk = (int)GetPetsAttr(PetsAttr.PetsAttr_jk);

        int zscaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_zs) * this.GetRate(PetsAttr.PetsAttr_zs);
        int yzcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_yz) * this.GetRate(PetsAttr.PetsAttr_yz);
        int xqcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_xq) * this.GetRate(PetsAttr.PetsAttr_xq);
        int jkcaptial = (int)GetPetsAttr(PetsAttr.PetsAttr_jk) * this.GetRate(PetsAttr.PetsAttr_jk);

        //常模index
        int constIndex = 200;
        // Above 200, zs and yz earn an extra premium on top of their normal rate, e.g. a zs of 210
        // adds (210 − 200) × 2000 = 20000.
        if (constIndex < zs)
        {
            zscaptial += (zs - constIndex) * 2000; // 智商超常模，价格上浮
        }
        if (constIndex < yz)
        {
            yzcaptial += (yz - constIndex) * 2500;// 颜值超常模，价格上浮
        }
        long retprice = baseprice + zscaptial + yzcaptial + xqcaptial + jkcaptial;

        //如果健康失败，也削价
        if (jk <= 0)
        {
            // With zero or negative jk the total drops to one hundredth with a floor of 50, e.g.
            // 12345 becomes 123 and then rounds down to 100 below.
            retprice /= 100;
            retprice = (long)Mathf.Max(50, retprice);

        }

        retprice = (retprice/ 50) * 50;//取整数

        // Doubling comes after the rounding, so a pet that has broken through always sells for a
        // multiple of 100.
        if (this.DuJie)
        {
            retprice *= 2;
        }

        return retprice;
    }

    //增加动物的属性
    public void AddPetsAttr(PetsAttrInfo info)
    {
        // Goes through the capped adder, so the same upper limit holds.
        AddPetsAttr(info.petsAttr, info.num);
    }

    public void AddPetsAttr(List<PetsAttrInfo> infolist)
    {
        // Applied in list order; because only the top is capped, order matters when gains and
        // losses mix. At the cap, +10 then −10 ends 10 below it, while −10 then +10 ends at it.
        for (int i = 0; i < infolist.Count; i++) {
                           AddPetsAttr(infolist[i]);
                       }
    }

    //获取需要的体力值
    public int GetNeedTiLi()
    {
        return 14;
    }


    //获取名字
    public override string GetName()
    {
        // A null or empty custom name falls back to the type's default name from PeopleInfoEnum.
        if (this.NameStr == string.Empty || this.NameStr == null)
        {
            return PeopleInfoEnum.GetPetsInfo(this.Petstype).name;
        }
        return this.NameStr;
    }

    public string GetIconFile()
    {
        switch (this.Petstype)
        {
            case PetsType.PetsType_tianyuanquan:
                return "chongwu/tianyuanquan";
            case PetsType.PetsType_hashiqi:
                return "chongwu/hashiqi";
            case PetsType.PetsType_jinmao:
                return "chongwu/jinmaoquan";
            case PetsType.PetsType_songshu:
                return "chongwu/songshu";
           
            case PetsType.PetsType_tuzi:
                return "chongwu/tuzi";
            case PetsType.PetsType_mangshe:
                return "chongwu/she";
            case PetsType.PetsType_mao:
                return "chongwu/mao2";
            case PetsType.PetsType_wugui:
                return "chongwu/wugui";
            case PetsType.PetsType_cangying:
                return "chongwu/cangying";
            case PetsType.PetsType_konglong:
                return "chongwu/konglong";
            case PetsType.PetsType_laohu:
                return "chongwu/hu";
            case PetsType.PetsType_mazha:
                return "chongwu/huangchong";
            case PetsType.PetsType_ji:
                return "chongwu/ji";
            case PetsType.PetsType_laoshu:
                return "chongwu/laoshu"; 
            case PetsType.PetsType_long:
                return "chongwu/long"; 
            case PetsType.PetsType_ma:
                return "chongwu/ma";
            case PetsType.PetsType_niu:
                return "chongwu/niu";
            case PetsType.PetsType_wenzi:
                return "chongwu/wenzi";
            case PetsType.PetsType_xiezi:
                return "chongwu/xiezi";
            case PetsType.PetsType_zhu:
                return "chongwu/zhu";
        }


        // Any type not listed gets the hashiqi icon.
        return "chongwu/hashiqi";
        
    }
    //返回描述文字
    public string GetDes()
    {
        return PeopleInfoEnum.GetPetsInfo(this.Petstype).des;
    }

    //重置每月数据
    public void ResetMonthInfo()
    {
    }

    //设置动物死掉
    public void SetDead(int day)
    {
        // Any positive day marks the pet dead; passing 0 makes IsDead false again.
        DateOfDead = day;
    }

    //季度结算
    public void JiDuEndSettlement(int day)
    {
        // Dead pets are skipped, so the death date is recorded only once.
        if (IsDead()) {
                           return;
                       }

        int deathday = DateOfYuJiDead;

        // Past the predicted death date the pet loses health every settlement and may die; before
        // it, only very low health pulls the predicted date earlier.
        if (deathday < day) {
                           //快死了，需要有逻辑
                           int pertime = day - deathday;
                           // Integer Random.Range excludes its upper end, so the base loss is 3 to
                           // 6, plus one for every full 60 days overdue. For example, 130 days
                           // overdue gives a loss of 5 to 8.
                           float pjk = UnityEngine.Random.Range(3, 7) + pertime / 60;

                           string des = string.Format(LgManager.GetLgById(486),GetName(), pjk); //快要死了，健康值-X
                           Game.GameDataManager.AddReport(des, 0);

                           // Health has no lower cap, so it keeps falling below 0 on later
                           // settlements.
                           AddPetsAttr(PetsAttr.PetsAttr_jk, -pjk); //以每次3-7，随着时间流逝快要死，健康值越来越快，越来变快往下掉

                           float jk = GetPetsAttr(PetsAttr.PetsAttr_jk);

                           // 计算概率
                           int baseValue = 15;
                           // GlobaleData.LinearFunc turns the remaining health into a death chance
                           // from the pairs 0→1 and 15→0.01, so lower health makes death more
                           // likely.
                           float prob = GlobaleData.LinearFunc(0, baseValue, 1f, 0.01f, jk); 
                           //起始健康 和 最糟健康的概率

                           if (UnityEngine.Random.Range(0f, 1f) < prob)
                           {
                               // Death is recorded at the settlement day, not at the predicted
                               // date.
                               SetDead(day);
                           }

                       } else {
                           //快死了
                           int jk = (int)GetPetsAttr(PetsAttr.PetsAttr_jk);
                           // Health of 5 or below brings the predicted date forward by 50 to 99
                           // days at each settlement.
                           if (jk <= 5)
                           {
                               DateOfYuJiDead -= UnityEngine.Random.Range(50, 100);
                           }
                       }
    }

    public override string Save()
    {
        // Attributes are written in their stored, offset form, and Open reads them back unchanged.
        // The key spellings must match those in Open exactly, including bitrhday.
        string strvalue = string.Format("id=\"{0}\"  type=\"{1}\" namestr=\"{2}\" buyprice=\"{3}\" zhishang=\"{4}\" yanzhi=\"{5}\" jiankang=\"{6}\" xinqing=\"{7}\"  bitrhday=\"{8}\" deathday=\"{9}\" yujideath=\"{10}\" isactive=\"{11}\" sex=\"{12}\" dujie=\"{13}\" >",
            this.PetsId, (int)this.Petstype, this.NameStr == null ? string.Empty : this.NameStr, this.BuyPrice,
            this.zhishang, this.yanzhi, this.jiankang, this.xinqing, this.DateOfBirth, this.DateOfDead, this.DateOfYuJiDead, this.IsActive ? 1 : 0, this.Sex ? 1 : 0, this.DuJie ? 1 : 0);

        string xmlstr = string.Format("<pet {0}\n</pet>", strvalue);

        return xmlstr;
    }

    public override void Open(XmlElement peoElm)
    {
        // Every attribute read without a HasAttribute check must be present and numeric, otherwise
        // Parse throws.
        this.PetsId = int.Parse(peoElm.GetAttribute("id"));
        this.Petstype = (PetsType)int.Parse(peoElm.GetAttribute("type"));

        this.NameStr = peoElm.GetAttribute("namestr");


        this.BuyPrice = long.Parse(peoElm.GetAttribute("buyprice"));
        this.zhishang = float.Parse(peoElm.GetAttribute("zhishang"));
        this.yanzhi = float.Parse(peoElm.GetAttribute("yanzhi"));
        this.jiankang = float.Parse(peoElm.GetAttribute("jiankang"));
        this.xinqing = float.Parse(peoElm.GetAttribute("xinqing"));
        // Sets the field instead of DateOfBirth, so the saved predicted death date is kept rather
        // than rolled again.
        this.dateofBirth = int.Parse(peoElm.GetAttribute("bitrhday"));
        this.DateOfDead = int.Parse(peoElm.GetAttribute("deathday"));
        this.DateOfYuJiDead = int.Parse(peoElm.GetAttribute("yujideath"));
        this.IsActive = int.Parse(peoElm.GetAttribute("isactive")) == 1;
        if (peoElm.HasAttribute("sex"))
        {
            this.Sex = int.Parse(peoElm.GetAttribute("sex")) == 1;
        }
        else
        {
            // Saves without a sex attribute get a random one.
            this.Sex = UnityEngine.Random.Range(0, 2) == 1; //加一个兼容，以前没得性别属性
        }

        // Without a dujie attribute, DuJie keeps its current value.
        if (peoElm.HasAttribute("dujie"))
        {
            this.DuJie = int.Parse(peoElm.GetAttribute("dujie")) == 1;
        }
    }
}
