/*
 * Models one simulated person: identity, birth and death days, seven attributes kept in offset
 * form, money as a BigInteger2.BigInteger with a running bill per BillType, and relationship lists
 * of person ids that are resolved through the game's people manager. A birth starts with
 * HuaiYunEvent on the mother, which records the father id and a due day. JiDuEndSettlement, called
 * once per settlement period with the current day, calls BirthChild when the due day falls in the
 * same year and jidu; BirthChild picks a child count and calls DirBirthChild once per child to
 * blend the parents' attributes, genes and lifespan. The same settlement call also drives health
 * loss past the expected death day, death and estate handling, school, work, courtship, retirement
 * and living costs, in a fixed order with an early return on death. Save writes one XML peo
 * element and Open reads it back into a fresh instance, adding to its dictionaries and record
 * list.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Xml;
using System;



/// <summary>
/// Overrides GetName, Save and Open from CellDataInfo, so the base type can list, name and persist
/// people.
/// </summary>
public class PeopleInfo : CellDataInfo
{
    /// <summary>
    /// Set only by the id constructor and by Open; Reset leaves it at -1, so an instance built with
    /// the parameterless constructor has no usable id until Open runs.
    /// </summary>
    public int PeoPleID { get; private set; }

    private int surnameId;
    public int SurnameId
    {
        get { return surnameId;}
        set { surnameId = value; }

    }
    
    private int nameId;
    public int NameId
    {
        get { return nameId; }
        set { nameId = value; }
    }

    /// <summary>
    /// The getter is private; readers go through GetNamestr, which falls back to the PeopleName
    /// table (chosen by Sex and NameId) when this is null or empty.
    /// </summary>
    public string NameStr
    {
        private get;
        set;
    }
 
    /// <summary>
    /// GetBirthSex returns true for a girl, and DirBirthChild assigns that result here, so true
    /// means female for every born child.
    /// </summary>
    public bool Sex{ get; set; }  // True or False
    
    /// <summary>
    /// Zero means alive: IsDead tests for a value above 0, and Age2 freezes age at this day once it
    /// is set. Written by SetDead, by Open, and directly by BirthChild for a child that dies on its
    /// birth day.
    /// </summary>
    public int DateOfDead { get;private set; }//死亡时间
    /// <summary>
    /// Absolute day of expected death. Assigning DateOfBirth rerolls it, YanJiuGeneValue and
    /// AttrToLifeEffect push it later, and JiDuEndSettlement pulls it earlier when health is low;
    /// once the current day passes it, settlement drains health.
    /// </summary>
    public int DateOfYuJiDead { get; set; }


    /// <summary>
    /// Backing field for DateOfBirth; Open writes here directly so that loading does not trigger
    /// the setter and reroll DateOfYuJiDead.
    /// </summary>
    private int dateofBirth;
    public XueLiType XueLi { get; set; }
    public int MarryTime { get; set; }
    public PlaceType PlaceType { get; set; }
    public bool IsActive { get; set; }
    public bool IsPlayerFamily { get; set; }//是否玩家家族
    /// <summary>
    /// IsPlayerChild reads 0 as belonging to both parents, 1 as following the father and 2 as
    /// following the mother.
    /// </summary>
    public int FollowID { get; set; }//跟随id
    public int FatherID { get; set; }
    public int MotherID { get; set; }
  

    /// <summary>
    /// Arbitrary-precision balance that can go below zero, since charges in ChiFan, ChiNaiFen and
    /// DeadHandle are applied without a balance check; JiDuEndSettlement tests the player's Deposit
    /// against 0.
    /// </summary>
    private BigInteger2.BigInteger deposit = new BigInteger2.BigInteger(0);
    /// <summary>
    /// Every attribute field stores the real value plus this constant: SetPeoAttr adds it,
    /// GetPeoAttr subtracts it, and Save writes the stored form. Example: SetPeoAttr(PeoAttr_zs,
    /// 100) stores 5474 and GetPeoAttr then returns 100.
    /// </summary>
    private const float initAttrValue = 5374;

    /// <summary>
    /// Starting at the offset means each attribute reads as 0 through GetPeoAttr until it is set.
    /// </summary>
    private float qingshang = initAttrValue;//初始值
    private float zhishang = initAttrValue;//初始值
    private float yanzhi = initAttrValue;//初始值
    private float liangxin = initAttrValue;//初始值
    private float jiankang = initAttrValue;
    private float mingsheng = initAttrValue;
    private float xinqing = initAttrValue;

    private float qingshang_base = initAttrValue;//基础值
    private float zhishang_base = initAttrValue;//基础值
    private float yanzhi_base = initAttrValue;//基础值
    private float liangxin_base = initAttrValue;//基础值
    private float jiankang_base = initAttrValue;//基础值
    private float mingsheng_base = initAttrValue;//基础值
    private float xinqing_base = initAttrValue;//基础值
    
    private int xiangxing = 0;
    public int FuHuoCount { get;  set;} //复活计数 用来修改撞脸率


    public int TempTreeFrontID { get; set; }//临时用来检测关系的
    


    public int SpouseID { get; set; }//配偶id

    /// <summary>
    /// Same offset scheme as the attributes: GetLearnLevel subtracts the constant, SetLearnLevel
    /// adds it, and AddLearnLevel adds a raw delta, so a fresh person reads level 0.
    /// </summary>
    private const float initlearnlvl = 4325;
    private float learnlevel = initlearnlvl;

    /// <summary>
    /// Raised by one for each child DirBirthChild creates, and never lowered; it can therefore
    /// differ from childrenList, which RemoveChild shrinks.
    /// </summary>
    public int TotalChildNum { get; private set; }//总生育数量
    /// <summary>
    /// Counts only ids that AddLovers accepted; RemoveLover does not lower it, so it keeps counting
    /// past lovers.
    /// </summary>
    public int TotalLoverNum { get; private set; }//总情侣数量

    /// <summary>
    /// The four id lists below reject duplicates only through their Add methods; Open loads them as
    /// saved, without that check.
    /// </summary>
    private List<int> spouseList = new List<int>();//伴侣   
    /// <summary>
    /// GetCurLover treats the last element as the current lover, while JiDuEndSettlement's
    /// courtship step acts on the first element.
    /// </summary>
    private List<int> loversList = new List<int>();//情侣
    private List<int> oppositeSexlist = new List<int>();//异性缘
    private List<int> childrenList = new List<int>();//孩子 
    private const int initcof = 5391;//初始configure（亲密度） 5391==0
    //key是对方id
    private Dictionary<int, int> coflist = new Dictionary<int, int>();//configure（亲密度）列表   数量多的时候考虑用列表存储
    //数据有保存
    private Dictionary<GeneType, int> genelist = new Dictionary<GeneType, int>();//基因字典   key type value 强度
    /// <summary>
    /// Appended to only through AddRecord (called by GotoSchool) and saved in insertion order.
    /// </summary>
    private List<RecordInfo> recordinfolist = new List<RecordInfo>();

    //怀孕时间
    public int HuaiYunTime { get; set; }
    /// <summary>
    /// Id of the father for the pending birth; BirthChild resolves the father through it, and
    /// ResetHuaiYun sets it back to 0.
    /// </summary>
    public int HuaiYunId { get; set; }

    //怀孕结束时间
    public int HuaiYunEndTime { get; set; }


    /// <summary>
    /// One running total per BillType since the last ResetMonthInfo; AddBillInfo stores absolute
    /// amounts, and most callers pass amounts already multiplied by 3.
    /// </summary>
    private Dictionary<BillType, BillInfo> billinfoList = new Dictionary<BillType, BillInfo>();

    

    /// <summary>
    /// Owned by this person and never replaced; LeaveJob and ResetWorkInfo change its fields in
    /// place, and Save and Open delegate to it.
    /// </summary>
    private WorkInfo workinfo = new WorkInfo();
    private SchoolInfo schoolInfo = new SchoolInfo();

    /// <summary>
    /// Once true, JiDuEndSettlement stops trying to enrol this NPC in a school.
    /// </summary>
    public bool IsFinishLearn { get; set; }//是否学习完
    /// <summary>
    /// Both constructors go through Reset, so the only difference is whether PeoPleID is assigned.
    /// </summary>
    public PeopleInfo()
    {
        Reset();
    }
    public PeopleInfo(int peoId)
    {
        Reset();
        this.PeoPleID = peoId;
    }
    //保姆类型 0不适用 1 普通 2 昂贵 3昂贵中的昂贵
    private int baomuType = 0;
    /// <summary>
    /// A value above 0 makes JiDuEndSettlement charge the player for each of this person's
    /// settlements; it is set back to 0 when the player's Deposit goes negative or when this person
    /// becomes an adult.
    /// </summary>
    public int BaoMuType
    {
        get
        { return baomuType;}
        set { baomuType = value; }
    }
    /// <summary>
    /// Resets only the id and name; all other fields keep their field initializers.
    /// </summary>
    private void Reset()
    {
        PeoPleID = -1;
        NameStr = string.Empty;
    }
    /// <summary>
    /// A DateOfDead of 0 or below reads as alive.
    /// </summary>
    public bool IsDead()
    {
        return 0 < DateOfDead;//死亡时间
    }
    void AddRecord(RecordInfo info)
    {
        recordinfolist.Add(info);
    }
    /// <summary>
    /// Appends to the caller's list without clearing it and returns the list's total count, which
    /// includes any entries that were already there.
    /// </summary>
    public int GetRecordInfo(ref List<RecordInfo> datalist)
    {
        for (int i = 0; i < recordinfolist.Count; i++)
        {
            datalist.Add(recordinfolist[i]);
        }

        return datalist.Count;
    }

    public void AddOppositeSex(PeopleInfo info)
    {
        AddOppositeSex(info.PeoPleID);
    }

    /// <summary>
    /// Linear scan; a duplicate id is logged and ignored, so the list stays unique when filled
    /// through this method.
    /// </summary>
    public void AddOppositeSex(int oppositeid)
    {
        int key = oppositeid;
        for (int i = 0; i < this.oppositeSexlist.Count; i++)
        {
            if (this.oppositeSexlist[i] == key)
            {
                Debug.Log("重复的异性 ？？key:" + key);
                return;
            }
        }
        this.oppositeSexlist.Add(key);
    }

    /// <summary>
    /// Removes only the first matching id; does nothing when the id is absent.
    /// </summary>
    public void RemoveOppsiteSexPeo(PeopleInfo info)
    {
        int key = info.PeoPleID;
        for (int i = 0; i < this.oppositeSexlist.Count; i++)
        {
            if (this.oppositeSexlist[i] == key)
            {
                this.oppositeSexlist.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Ids that the people manager cannot resolve are skipped, so the list can grow by fewer than
    /// the number of stored ids.
    /// </summary>
    public int GetOppositeSexList(ref List<CellDataInfo> datelist)
    {
        var m = Game.GameDataManager.PeopleM;
        for (int i = 0; i < this.oppositeSexlist.Count; i++)
        {
            int key = this.oppositeSexlist[i];

            var peo = m.GetPeopleInfo(key);
            if (peo != null)
            {
                datelist.Add(peo);
            }
        }
        return datelist.Count;
    }


    public void AddSpouse(PeopleInfo info)
    {
        this.AddSpouse(info.PeoPleID);
    }
    /// <summary>
    /// Updates only spouseList; SpouseID, which Spouse() and the inheritance and courtship logic
    /// read, is a separate field this method leaves alone.
    /// </summary>
    public void AddSpouse(int spouseid)
    {
        int key = spouseid;

        for (int i = 0; i < this.spouseList.Count; i++)
        {
            if (this.spouseList[i] == key)
            {
                Debug.Log("重复的配偶 ？？key:" + key);
                return;
            }
        }
        this.spouseList.Add(key);
    }
    public int GetSpouseNum()
    {
        return this.spouseList.Count;
    }


    /// <summary>
    /// Casts each attribute index to GeneType, so gene types 0 up to PeoAttr_count-1 line up one to
    /// one with attributes. The effects come from FamilyManager's gene info, not from the parents'
    /// own genes. Example: a gene effect of 20 on index 1 adds 20 to attribute 1 through
    /// AddPeoAttr, which keeps the attribute cap.
    /// </summary>
    void YanJiuGeneValue(PeopleInfo target)
    {
        FamilyManager fM = Game.GameDataManager.FamilyM;
        for (int i = 0; i < (int)(PeoAttr.PeoAttr_count); i++)
        {
            PeoAttr attr = (PeoAttr)i;
            GeneInfo info = fM.GetGeneInfo((GeneType)(attr));
            if (info == null)
            {
                continue;
            }

            int value = info.GetEffectValue();
            target.AddPeoAttr(attr, value);
        }

        var info2 = fM.GetGeneInfo(GeneType.GeneType_cs);
        if (info2 != null)
        {
            int value = info2.GetEffectValue();
            // Lifespan gene: each point of effect moves the expected death day 360 days later, the
            // same days-per-year figure the DateOfBirth setter uses.
            target.DateOfYuJiDead += value * 360;
        }
    }

    public void RandAddGene()
    {
        // Range(0, 100) yields 0..99, so the roll equals 88 one time in 100; the gene then comes
        // from types 10..15, since the integer upper bound is exclusive.
        int value = UnityEngine.Random.Range(0, 100);
        if (88 == value)
        {
            //给宝宝增加遗传基因
            GeneType t = (GeneType)(UnityEngine.Random.Range(10, 16));
            this.AddGene(t, 1);
        }
    }

    /// <summary>
    /// 获取生的孩子的数量
    /// </summary>
    /// <param name="f">父亲</param>
    /// <param name="m">母亲</param>
    /// <param name="isplayerchild">是否是玩家小孩</param>
    /// <returns></returns>
    int GetCanBirthNum(PeopleInfo f, PeopleInfo m, bool isplayerchild)
    {
        // Non-player births always give one child here, though BirthChild can still raise single
        // births to twins or triplets afterwards.
        FamilyManager fM = Game.GameDataManager.FamilyM;
        if (false == isplayerchild)
        {
            return 1;
        }
        // Index = number of children. Index 1 holds a fixed weight of 1000, index 0 is never
        // summed, and indices 2..8 are filled in the loop below.
        float[] rand = new float[9];
        rand[0] = 0.0f;
        rand[1] = 1000;
        rand[2] = 0.0f;
        rand[3] = 0.0f;
        rand[4] = 0.0f;
        rand[5] = 0.0f;
        rand[6] = 0.0f;
        rand[7] = 0.0f;
        rand[8] = 0.0f;

        // Index i reads GeneType i+8, so children counts 2..8 map to gene types 10..16; each
        // parent who carries that gene adds 3 to the weight.
        for (int i = 2; i <= 8; ++i)
        {
            GeneType ty = (GeneType)(i + 8);
            var gene = fM.GetGeneInfo(ty);
            if (gene != null)
            {
                rand[i] = gene.GetEffectValue();
            }
            if (f.IsHaveGene(ty))
            {
                rand[i] += 3;
            }
            if (m.IsHaveGene(ty))
            {
                rand[i] += 3;
            }
        }

        float randtotal = 0.0f;
        // Weighted pick over indices 1..8. Example: twins gene effect 10 and only the father
        // carries it gives weights 1000 and 13, total 1013; a roll up to 1000 returns 1, a roll
        // above that returns 2.
        for (int i = 1; i < rand.Length; ++i)
        {
            randtotal += rand[i];
        }
        float temp = UnityEngine.Random.Range(0.0f, randtotal);

        //总概率

        float rd = 0.0f;
        for (int i = 1; i < rand.Length; i++)
        {
            rd += rand[i];
            if (temp <= rd)
            {
                return i;
            }
        }

        // Reached only if the roll is above the final cumulative sum, for example through float
        // rounding; the result is then a single child.
        return 1;
    }
    /// <summary>
    /// 获取性别 男孩就是false ，女孩就是true
    /// </summary>
    /// <returns></returns>
    bool GetBirthSex(PeopleInfo f, PeopleInfo m, bool isplayerchild)
    {
        // Non-player births: Range(0, 100) < 50 is true for 50 of 100 values, an even split.
        if (false == isplayerchild)
        {
            return UnityEngine.Random.Range(0, 100) < 50;
        }

        FamilyManager fM = Game.GameDataManager.FamilyM;

        var g1 = fM.GetGeneInfo(GeneType.GeneType_birthboy);
        var g2= fM.GetGeneInfo(GeneType.GeneType_birthgirl);

        // For player births both sides start at 50 and the girl result wins with chance
        // girl/(boy+girl). Example: a boy gene effect of 10 gives 60 against 50, so true with
        // chance 50/110.
        float boy = 50.0f;
        float girl = 50.0f;

        if (g1 != null)
        {
            boy += g1.GetEffectValue();
        }

        if (g2 != null)
        {
            girl += g2.GetEffectValue();
        }

        if (UnityEngine.Random.Range(0f, boy + girl) < girl)
        {
            return true;
        }
        return false;
    }
    //遗传
    void GeneYiChuan(PeopleInfo f, PeopleInfo m,PeopleInfo c)
    {
        // Builds the union of both parents' gene types without repeats, father's first, then gives
        // each type a 50% chance to pass on. At most three genes are inherited, each at strength 1
        // whatever the parent's strength, and because the budget is spent in list order the
        // father's genes are tried first.
        List<GeneType> flist = new List<GeneType>();
        List<GeneType> mlist = new List<GeneType>();

        f.GetGeneList(ref flist);
        m.GetGeneList(ref mlist);


        List<GeneType> datelist = new List<GeneType>();


        for (int i = 0; i < flist.Count; i++)
        {
            GeneType ty = flist[i];
            bool ishave = false;
            for (int j = 0; j < datelist.Count; j++)
            {
               if(datelist[j]==ty)
               {
                   ishave = true;
                   break;
               }
            }
            if(ishave==false)
            {
                datelist.Add(ty);
            }
        }

        for (int i = 0; i < mlist.Count; i++)
        {
            GeneType ty = mlist[i];
            bool ishave = false;
            for (int j = 0; j < datelist.Count; j++)
            {
                if (datelist[j] == ty)
                {
                    ishave = true;
                    break;
                }
            }
            if (ishave == false)
            {
                datelist.Add(ty);
            }
        }

        int key = datelist.Count;
        // Neither parent has a gene, so the child gets none.
        if(key==0)
        {
            return;
        }

        int cangjishu = 3;
        for (int i = 0; i < key; i++)
        {
            int gailv = UnityEngine.Random.Range(0, 100);
            if(gailv<50&&0<cangjishu)
            {
                //遗传
                c.AddGene(datelist[i],1);
                cangjishu--;
            }
        }
        
    }
    /// <summary>
    /// 生孩子
    /// </summary>
    public PeopleInfo  DirBirthChild(PeopleInfo boy,int birthday)
    {
        // Called on the mother: this is the girl and the boy argument is the father. The child
        // takes the father's surname and PlaceType.
        PeopleInfo girl = this;
        var peo_self = Game.GameDataManager.GetSelfInfo();
        bool isplayerchild = false;//是不是玩家孩子
        if (peo_self != null)
        {
            if (girl.PeoPleID == peo_self.PeoPleID || boy.PeoPleID == peo_self.PeoPleID)
            {
                // Counted once per child, so twins add 2 here, while AddBirthCJ counts a multiple
                // birth as one event.
                Game.GameDataManager.ChengJiuM.BirthChildNum++;
                isplayerchild = true;
            }
        }

        // The argument passed to GeneralPeopleInfo here is true, and the attribute and relation
        // setup below runs on the returned instance.
        PeopleInfo childinfo = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        childinfo.Sex = GetBirthSex(boy, girl, isplayerchild);
        childinfo.SurnameId = boy.SurnameId;
   
        childinfo.NameId = PeopleName.RandomName(childinfo.Sex);

        childinfo.PlaceType = boy.PlaceType;
        // Assigning DateOfBirth rerolls DateOfYuJiDead, so it must come before YanJiuGeneValue and
        // AttrToLifeEffect, which add to that day; set it later and those bonuses are lost.
        childinfo.DateOfBirth = birthday;

        childinfo.IsPlayerFamily = false;
        if (girl.IsPlayerFamily || boy.IsPlayerFamily)
        {
            childinfo.IsPlayerFamily = true;
        }

        // An all-max child needs the roll below to hit exactly 77, a 1 in totalvalue chance. For
        // player births each point of the VIP buff lowers totalvalue by 10, floored at 100 so that
        // 77 stays reachable. Example: a buff of 50 gives 1099-500=599, so 1 in 599.
        int totalvalue = 1099;
        
        

        if(isplayerchild)
        {
            totalvalue -= 10 * Game.GameDataManager.FamilyM.GetVIPBuffInfo().manshuxingvalue;
            totalvalue = Mathf.Max(100,totalvalue);
        }

        int ret = UnityEngine.Random.Range(0,totalvalue);
        int valuemax = GlobaleData.PeoAttrMax();

        bool ismanfen = false;
        if (ret == 77)
        {
            for (int i = 0; i < (int)(PeoAttr.PeoAttr_count); i++)
            {
                PeoAttr attr = (PeoAttr)i;
        
                childinfo.SetPeoAttr(attr,valuemax);
            }
        
        }
        else
        {
            // Normal case: each attribute blends the parents with a father weight of 0.3..0.7,
            // then scales by 0.3..0.4. Example: father 200, mother 100, weight 0.5 and scale 0.35
            // give 150*0.35=52.5.
            for (int i = 0; i < (int)(PeoAttr.PeoAttr_count); i++)
            {
                PeoAttr attr = (PeoAttr)i;
                float v_boy = boy.GetPeoAttr(attr);
                float v_girl = girl.GetPeoAttr(attr);

                float pro1 = UnityEngine.Random.Range(0.3f, 0.7f);
                float pro2 = 1.0f - pro1;

                float value = (v_boy * pro1 + v_girl * pro2) * UnityEngine.Random.Range(0.3f, 0.4f);  //父母数值比较大的不太行

                // Per attribute, a 1 in 400 roll (44) sets it to the maximum and stops further
                // rolls for this child; a 2 in 400 roll (88 or 99) replaces it with a random value
                // from 200 to valuemax-11, since the integer upper bound is exclusive.
                if (false == ismanfen)
                {
                    ret = UnityEngine.Random.Range(0, 400);
                    if (ret == 44)
                    {
                        value = valuemax;
                        ismanfen = true;
                    }
                    else if (ret == 88 || ret == 99)
                    {
                        value = UnityEngine.Random.Range(200, valuemax - 10);
                    }
                    
                }
                
                // Caps the special-roll and blended values; SetPeoAttr caps again before storing.
                value = Mathf.Min(value, valuemax);
        
                childinfo.SetPeoAttr(attr, value);
            }
        }
        
        if(isplayerchild)
        {
           
            // Family gene bonuses are added after the blending, so they stack on top of it;
            // AddPeoAttr still caps each attribute at valuemax.
            YanJiuGeneValue(childinfo);
        }


      
        //属性排名 剔除float
        if(isplayerchild)
        {
            // Achievement scan on truncated integer values: if every attribute is at the maximum
            // the PeoAttr_count sentinel is reported, otherwise only the last attribute found at
            // the maximum is reported.
            bool isall=true;
            PeoAttr manfen_attr = PeoAttr.PeoAttr_count;
           for (int i = 0; i < (int)(PeoAttr.PeoAttr_count); i++)
            {
                PeoAttr attr = (PeoAttr)i;
                int v_child = (int)childinfo.GetPeoAttr(attr);
                if(v_child<valuemax)
                {
                    isall = false;
                }

                if(valuemax <= v_child)
                {
                    manfen_attr = attr;
                }
		}

          if(isall)
          {
		      Game.GameDataManager.ChengJiuM.AddPeoAttrCount(PeoAttr.PeoAttr_count);
            }
            else
            {
                if(manfen_attr != PeoAttr.PeoAttr_count)
                {
                    Game.GameDataManager.ChengJiuM.AddPeoAttrCount(manfen_attr);
                }
            }
            
        }

        //遗传特点2
        GeneYiChuan(boy,girl,childinfo);

        // Runs after the gene bonuses, so the lifespan uses the final PeoAttr_jk and PeoAttr_xq
        // values.
        AttrToLifeEffect(childinfo);//属性转换成寿命
        // AddChildren re-sorts each parent's child list by birth day, so the new child is placed
        // in order.
        boy.AddChildren(childinfo);
        boy.TotalChildNum++;
        girl.AddChildren(childinfo);
        girl.TotalChildNum++;
        childinfo.FatherID = boy.PeoPleID;
        childinfo.MotherID = girl.PeoPleID;

        // Only the parents get a coflist entry for the child (10..49); the child gets no entry for
        // them.
        boy.AddCof(childinfo, UnityEngine.Random.Range(10, 50));
        girl.AddCof(childinfo, UnityEngine.Random.Range(10, 50));


        return childinfo;
    }
    
    /// <summary>
    /// Passes PeoAttr_jk and PeoAttr_xq, each with the ranges 0..max attribute and 0..1800, to
    /// GlobaleData.LinearFunc, and adds the sum of the two results, truncated to int, to the
    /// expected death day.
    /// </summary>
    void AttrToLifeEffect(PeopleInfo peo)
    {
     
        //需要先洗白属性
        float jk = peo.GetPeoAttr(PeoAttr.PeoAttr_jk);
        float xq = peo.GetPeoAttr(PeoAttr.PeoAttr_xq);

        float maxattr = GlobaleData.PeoAttrMax();
        float maxhptime = 30*60;
        float pro1 = GlobaleData.LinearFunc(0,maxattr,0,maxhptime,jk);
        float pro2 = GlobaleData.LinearFunc(0,maxattr,0,maxhptime,xq);
        
        peo.DateOfYuJiDead += (int)(pro1+pro2); 
    }
 
    /// <summary>
    /// 去上学
    /// </summary>
    public void GotoSchool(SchoolInfo targetschool,int kaixuetime)
    {
        // A kaixuetime of 0 means the school starts on the current game day.
        int day = Game.GameDataManager.Day;
        if(kaixuetime != 0)
        {
            day = kaixuetime;
        }
      
        //上学
        schoolInfo.CopyInfo(targetschool);
        schoolInfo.BeginDay = day;

        RecordInfo info = new RecordInfo();
        info.recordtype = RecordType.RecordType_school;
        info.data_0 = day;
        info.data_1 = (int)schoolInfo.SchoolType;
        info.data_2 = schoolInfo.Level;

        AddRecord(info);
    }

    /// <summary>
    /// Counts multiple births of 2 to 8 children; any other count is ignored.
    /// </summary>
    void AddBirthCJ(int num)
    {
        if(num==2)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_2++;
        }
        else if(num==3)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_3++;
        }
        else if(num==4)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_4++;
        }
        else if(num==5)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_5++;
        }
        else if(num==6)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_6++;
        }
        else if(num==7)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_7++;
        }
        else if(num==8)
        {
            Game.GameDataManager.ChengJiuM.ChildNum_8++;
        }

    }

    /// <summary>
    /// 生孩子
    /// </summary>
    public void BirthChild(List<PeopleInfo> childlist,int day)
    {
        Debug.Log(GetName()+ "准备生孩子");
        PeopleInfo girl = this;
        // The father comes from HuaiYunId, set earlier by HuaiYunEvent on this mother.
        int boyid = girl.HuaiYunId;
        PeoPleManager peM = Game.GameDataManager.PeopleM;
        PeopleInfo boy = peM.GetPeopleInfo(boyid);
        var peo_self = Game.GameDataManager.GetSelfInfo();
        bool isplayerchild =false;//是不是玩家孩子
        if(peo_self!=null)
        {            
            if (girl.PeoPleID == peo_self.PeoPleID || boy.PeoPleID == peo_self.PeoPleID)
            {
                isplayerchild = true;
            }
        }

        int birthnum = GetCanBirthNum(boy, girl, isplayerchild);

        // Any single birth, player or not, can still become twins or triplets: Range(50, 100)
        // yields 50..99, so 88 and 66 each come up 1 time in 50.
        if (1 == birthnum)
        {
           
            int value = UnityEngine.Random.Range(50, 100);

            if (value == 88)
            {
                birthnum = 2;
            }
            else if (value == 66)
            {
                birthnum = 3;
            }
        }

        // The multiple-birth achievement counts only births where the player is a parent.
        if (2 <= birthnum)
        {
            if (peo_self != null)
            {
                if (girl.PeoPleID == peo_self.PeoPleID || boy.PeoPleID == peo_self.PeoPleID)
                {
                    AddBirthCJ(birthnum);
                }
            }
        }
        
        for (int i = 0; i < birthnum; i++)
        {
            // Every child is born on the stored due day, HuaiYunEndTime.
            var p=this.DirBirthChild(boy, this.HuaiYunEndTime);
            if(childlist!=null)
            {
                childlist.Add(p);
            }

            // While the player is alive, each child has a 9 in 100 chance of being marked dead on
            // its own birth day; it still stays in childlist and in both parents' child lists.
            if(IsCanUse(peo_self))
            {
                int gailv = UnityEngine.Random.Range(0,100);
                if(gailv<9)
                {
                    p.DateOfDead = p.DateOfBirth;
                }
            }
            
        }

       
        // Clears the pending birth after all children exist, so IsHuaiYun turns false and later
        // settlements do not repeat the birth.
        girl.ResetHuaiYun();
       
    }
    /// <summary>
    /// Returns false when either parent cannot be resolved, and true only when the mother's id is
    /// absent from the father's spouseList.
    /// </summary>
    public bool IsSiShengZi()
    {

        var father = this.Father();
        var mother = this.Mother();

        if (father == null || mother == null)
        {
            return false;
        }

        List<CellDataInfo> datelist = new List<CellDataInfo>();
        father.GetSpouseList(ref datelist);
        for (int i = 0; i < datelist.Count; ++i)
        {
            var peo = (PeopleInfo)datelist[i];
            if (peo.PeoPleID ==mother.PeoPleID)
            {
                return false;
            }
        }

        return true;
    }   
    #region HuaiYun SheHuaiTai
    //怀孕时间  boy girl birthdaytime
    public bool IsHuaiYun()
    {
        // A HuaiYunTime of 0 reads as no pending birth.
        return 0 < HuaiYunTime;
    }

    /// <summary>
    /// Whole 30-day months since HuaiYunTime, rounded down. Example: 75 days gives 2.
    /// </summary>
    public int HaveHuaiYunMonth()
    {
        int time = Game.GameDataManager.Day;
        int dif = time - this.HuaiYunTime;
        int month = dif / 30;

        return  month;
    }
    public void HuaiYunEvent(PeopleInfo father,int day)
    {
        this.HuaiYunId = father.PeoPleID;
        this.HuaiYunTime = day;

        // Due day is 270 days after the start plus Range(-29, 29), which yields -29..28. Example:
        // a start on day 1000 gives a due day from 1241 to 1298.
        this.HuaiYunEndTime = HuaiYunTime + 270 + UnityEngine.Random.Range(-29,29);//设置孩子出生的时间
        
    }

    public void ResetHuaiYun()
    {
        this.HuaiYunId = 0;
        this.HuaiYunTime = 0;
        this.HuaiYunEndTime = 0;
    }
    #endregion
    #region  loversList
    /// <summary>
    /// Returns null when there is no lover, and otherwise whatever the people manager returns for
    /// the last id added.
    /// </summary>
    public PeopleInfo GetCurLover()
    {
        int key = this.loversList.Count;

        if (this.loversList.Count == 0)
        {
            return null;
        }

        return Game.GameDataManager.PeopleM.GetPeopleInfo(this.loversList[key - 1]);
    }

    public int GetCurLoverNum()
    {
        return loversList.Count;
    }

    public void AddLovers(PeopleInfo info)
    {
        this.AddLovers(info.PeoPleID);
    }
    //不会剔除失恋的情侣 
    public void AddLovers(int loversid)
    {
        int key = loversid;

        for (int i = 0; i < this.loversList.Count; i++)
        {
            if (this.loversList[i] == key)
            {
                Debug.Log("重复的情侣 ？？key:" + key);
                return;
            }
        }
        this.loversList.Add(key);
        this.TotalLoverNum++;
    }
    /// <summary>
    /// Removes the first matching id and returns; TotalLoverNum is unchanged.
    /// </summary>
    public void RemoveLover(int loversid)
    {
        int key = loversid;
        for (int i = 0; i < this.loversList.Count; i++)
        {
            if(this.loversList[i] == key)
            {
                this.loversList.RemoveAt(i);
                return;
            }
        }
    }
    

    public bool IsLovers(int loversid)
    {
        for (int i = 0; i < this.loversList.Count; i++)
        {
            if (this.loversList[i] == loversid)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Only living, resolvable lovers are appended.
    /// </summary>
    public int GetLoverList(ref List<PeopleInfo>  datelist)
    {

        PeoPleManager peM = Game.GameDataManager.PeopleM;
        for (int i = 0; i < this.loversList.Count; i++)
        {
            PeopleInfo peo = peM.GetPeopleInfo(loversList[i]);
            if (IsCanUse(peo))
            {
                datelist.Add(peo);
            }
            
        }
        return datelist.Count;
    }
    #endregion

    /// <summary>
    /// Starts at 0.85 and adds up to 0.1 from PeoAttr_zs, 0.05 from PeoAttr_jk and 0.05 from
    /// PeoAttr_xq, each as a share of the attribute maximum, so the result is 0.85 to 1.05 for
    /// attributes within 0..max. Example: all three at half the maximum give 0.95.
    /// </summary>
    public float GetStudyLevel()
    {
        float maxattr = GlobaleData.PeoAttrMax();
        //正常学习的时候计算效率   学习水平 * 学习效率  叠加属性 心情与健康
        float pro1 = GetPeoAttr(PeoAttr.PeoAttr_zs) / maxattr*0.1f;
        float pro2 = GetPeoAttr(PeoAttr.PeoAttr_jk) / maxattr * 0.05f;
        float pro3 = GetPeoAttr(PeoAttr.PeoAttr_xq) / maxattr*0.05f ;
        return 0.85f + pro1 + pro2 + pro3;
    }

    #region childrenList

    public void AddChildren(PeopleInfo info)
    {
        AddChildren(info.PeoPleID);
    }

    public void SortChildren()
    {
        // Orders by birth day, then by id, so children born on the same day keep a stable order;
        // every id in the list must resolve, because the comparer reads both people.
        childrenList.Sort((int x,int y) =>{
            var p1 = Game.GameDataManager.PeopleM.GetPeopleInfo(x);
            var p2 = Game.GameDataManager.PeopleM.GetPeopleInfo(y);
            
            if(p1.DateOfBirth != p2.DateOfBirth)
            {
                return p1.DateOfBirth.CompareTo(p2.DateOfBirth);
            }

            return p1.PeoPleID.CompareTo(p2.PeoPleID);
        });
    }
    public int GetChildrenNum()
    {
       
        return childrenList.Count;
        
    }
    /// <summary>
    /// Leaves out ids that do not resolve and children who died at age 1 or younger; Age2 measures
    /// a dead child's age at its death day.
    /// </summary>
    public int GetChildrenNum2(int day)
    {
        //洗白 去掉年龄小于1死亡的孩子
        int num  = childrenList.Count;
        var peM = Game.GameDataManager.PeopleM;
        for (int i = 0; i < childrenList.Count; ++i)
        {
            var peo       = peM.GetPeopleInfo(childrenList[i]);
            if (peo == null || (peo.IsDead()==true && peo.Age2(day)<=1))
            {
                num --;
            }
        }

        return num;
    }


    /// <summary>
    /// Rejects duplicates, then re-sorts the whole list on every successful add.
    /// </summary>
    public void AddChildren(int childid)
    {
        int key = childid;
        for (int i = 0; i < this.childrenList.Count; i++)
        {
            if (this.childrenList[i] == key)
            {
                Debug.Log("重复的孩子 ？？key:" + key);
                return;
            }
        }
        this.childrenList.Add(key);

        SortChildren();
    }

    public PeopleInfo Father()
    {
        // Resolves the stored id through GameDataManager on each call, so the result follows
        // whatever that manager currently holds.
        return Game.GameDataManager.GetPeoPleInfo(FatherID);
    }

    public PeopleInfo Mother()
    {
        return Game.GameDataManager.GetPeoPleInfo(MotherID);
    }

    public PeopleInfo Spouse()
    {
        return Game.GameDataManager.GetPeoPleInfo(SpouseID);
    }


    /// <summary>
    /// Each lookup result is appended as returned, without a null or death check, and the caller's
    /// total count is returned.
    /// </summary>
    public int GetSpouseList(ref List<CellDataInfo> spolist)
    {

        for (int i = 0; i < this.spouseList.Count; i++)
        {
            int key = this.spouseList[i];


            PeopleInfo peo = Game.GameDataManager.GetPeoPleInfo(key);

            spolist.Add(peo);

        }
        return spolist.Count;

    }
    /// <summary>
    /// With ishandleDeath true only living, resolvable children are appended; otherwise each lookup
    /// result is appended as returned.
    /// </summary>
    public int GetChildrenList(ref List<CellDataInfo> childlist, bool ishandleDeath = false)
    {

        for (int i = 0; i < this.childrenList.Count; i++)
        {
            int key = this.childrenList[i];
            PeopleInfo peo = Game.GameDataManager.GetPeoPleInfo(key);

            if (ishandleDeath)
            {
                if (IsCanUse(peo))
                {
                    childlist.Add(peo);
                }
            }
            else
            {
                childlist.Add(peo);
            }
        }
        return childlist.Count;

    }
    /// <summary>
    /// Removes only the first match and leaves TotalChildNum unchanged.
    /// </summary>
    public void RemoveChild(int peoid)
    {
        for (int i = 0; i < this.childrenList.Count; i++)
        {
            int key = this.childrenList[i];
            if (peoid == key)
            {
                this.childrenList.RemoveAt(i);
                break;
            }
        }
    }

    #endregion


    #region coflist

    /// <summary>
    /// Returns the stored value minus the offset, and 0 when there is no entry, so a missing entry
    /// reads the same as one at the offset. Example: a stored 5421 returns 30.
    /// </summary>
    public int GetCof(PeopleInfo info)
    {
        int key = initcof; ;
        int id = info.PeoPleID;
        if (coflist.TryGetValue(id, out key))
        {
            return key - initcof;
        }
        return 0;
    }
    /// <summary>
    /// A new entry is stored as addvalue plus the offset and an existing one is raised by addvalue.
    /// Entries point one way only, so a mutual change needs a call on each person, as the courtship
    /// step does.
    /// </summary>
    public void AddCof(PeopleInfo info, int addvalue)
    {
        int key = addvalue;
        int id = info.PeoPleID;
        if (coflist.TryGetValue(id, out key))
        {
            key += addvalue;
            coflist[id] = key;
        }
        else
        {
            coflist.Add(id, addvalue + initcof);//+初始值
        }
    }
    #endregion


    #region genelist
    /// <summary>
    /// Appends the gene types in dictionary enumeration order without clearing the caller's list.
    /// </summary>
    public void GetGeneList(ref List<GeneType> datelist)
    {
        foreach (var item in genelist)
        {
            //遍历取得字典的key和value
             datelist.Add(item.Key);
        }
    }
    /// <summary>
    /// Keeps the larger of the existing and the new strength, so adding a weaker gene never lowers
    /// it.
    /// </summary>
    public void AddGene(GeneType type, int v)
    {
        int key = v;

        if (this.genelist.TryGetValue(type, out key))
        {
            key = Mathf.Max(v, key);//属性取高
            genelist[type] = key;
        }
        else
        {
            genelist.Add(type, v);
        }
    }
    public bool IsHaveGene(GeneType type)
    {
        return this.genelist.ContainsKey(type);
    }
    #endregion


    //学习进度
    public void AddLearnLevel(float v)
    {
        // Adds straight to the offset-stored value, which moves the level that GetLearnLevel
        // reports by the same amount.
        learnlevel += v;
    }
    public float GetLearnLevel()
    {
        return learnlevel - initlearnlvl;
    }
    public void SetLearnLevel(float v)
    {
        learnlevel =  v + initlearnlvl;
    }
    /// <summary>
    /// True only for a non-null person whose DateOfDead is not above 0.
    /// </summary>
    static public bool IsCanUse(PeopleInfo info)
    {
        return info != null && !info.IsDead();
    }


    /// <summary>
    /// 切奶粉
    /// </summary>
    void ChiNaiFen()
    {
        var parentslist = new List<PeopleInfo>();

        // Each parent returned by FamilyManager.GetParentsList pays an equal share; with no
        // parents the loop never runs, so the division by parentnum is never reached.
        var parentnum = FamilyManager.GetParentsList(ref parentslist, this, true);
        for (int i = 0; i < parentslist.Count; ++i)
        {
            float share  = 1.0f / parentnum;
            var   onepeo = parentslist[i];
            var   wage   = onepeo.GetWages();

            // Range bounds grow with the payer's wages. Example: two parents, wages 8000: bounds
            // 1080 and 2100; a roll of 1500 times the 0.5 share gives 750, charged as 2250 under
            // BillType_naifen.
            long min = 1000 + (long)(wage / 100.0f);
            long max = 2000 + (long)(wage / 80.0f);

            long m = (long)(share * UnityEngine.Random.Range(min, max));
            onepeo.AddMoney(-m * 3, BillType.BillType_naifen);
        }

    }

    /// <summary>
    /// True only when the player is a parent and FollowID is 0 or points at the player's side.
    /// Example: the father is the player and FollowID is 2, so the result is false.
    /// </summary>
    public bool IsPlayerChild()
    {
        var selfpeo = Game.GameDataManager.GetSelfInfo();
        if(selfpeo!=null)
        {
            if(this.FatherID==selfpeo.PeoPleID || this.MotherID==selfpeo.PeoPleID)
            {
                if(this.FollowID==0
                || ((this.FatherID==selfpeo.PeoPleID && this.FollowID==1) || (this.MotherID==selfpeo.PeoPleID&&this.FollowID==2)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Compares Age2 for the given day with GlobaleData.GetAdultAge(), so a dead person's age stays
    /// frozen at death.
    /// </summary>
    public bool IsAdult(int day)
    {
        return Age2(day) >= GlobaleData.GetAdultAge();
    }

    void ChiFan(int day)
    {
        // Age surcharge of 4 per full 30-day month of life, capped at 300 once 75 months have
        // passed.
        int birthTotalDay = this.GetBirthTotalDay(day);
        int month         = birthTotalDay/30;
        int addValue      = month*4;

        addValue = Mathf.Min(addValue,300);


       

        //成年人
        if(IsAdult(day))
        {
            //个人
            var wage = GetWages();
            // An adult pays their own cost: a roll between 350+wages/90 and 500+wages/75, plus the
            // surcharge, charged three times over as BillType_dailylife.
            long min = 350 + (long)(wage / 90.0f);
            long max = 500 + (long)(wage / 75.0f);

            //成年额外消耗
            long m    = (long) (1.0f * UnityEngine.Random.Range(min, max)) + addValue;
            AddMoney(-m * 3, BillType.BillType_dailylife);
        }
        else
        {
            var parentslist = new List<PeopleInfo>();

            var parentnum = FamilyManager.GetParentsList(ref parentslist, this, true);
            for (int i = 0; i < parentslist.Count; ++i)
            {
                float share  = 1.0f / parentnum;
                var   onepeo = parentslist[i];
                var   wage   = onepeo.GetWages();
                long min = 300 + (long)(wage / 90.0f);
                long max = 400 + (long)(wage / 75.0f);
                
                // For a minor each parent pays a share of the roll, but the whole age surcharge is
                // added to each parent's share rather than divided between them.
                long m = (long)(share * UnityEngine.Random.Range(min, max)) + addValue;
                onepeo.AddMoney(-m * 3, BillType.BillType_dailylife);
            }
        }

    }
    //死亡处理
    public void DeadHandle()
    {
        

        var selfpeo = Game.GameDataManager.GetSelfInfo();

        PeopleInfo spouse = Spouse();
        BigInteger2.BigInteger total = Deposit;
        int type = -1;
        BigInteger2.BigInteger getmoney = 0;
        BigInteger2.BigInteger getmoney_self = 0;

        //崽 配偶 父 母   判断死亡人的类型
         Func<PeopleInfo,int> func_GetType = (PeopleInfo p1) =>
         {
            int peoid = p1.PeoPleID;
            if(selfpeo.SpouseID == peoid)
            {
                return 1;//配偶
            }
            if(selfpeo.FatherID == p1.PeoPleID || selfpeo.MotherID == p1.PeoPleID)
            {
                return 3;//父母
            }   
            if(p1.FatherID == selfpeo.PeoPleID || p1.MotherID == selfpeo.PeoPleID)
            {
                return 2;//子女
            }
            return -1;//叔伯姑                
         };

        type = func_GetType(this);

        // Only a living SpouseID spouse inherits; spouseList is not consulted. The spouse receives
        // the whole deposit.
        if(IsCanUse(spouse))
        {//配偶存在
            getmoney = total;
            spouse.AddMoney(total, BillType.BillType_othershouru);
            if(spouse.PeoPleID == selfpeo.PeoPleID)
            {
                getmoney_self = getmoney;
            }
        }
        else
        {//配偶不存在
            //avg
            var childlist = new List<CellDataInfo>();
            // With no living spouse, the estate is split evenly among living children using
            // BigInteger division. Example: 1000 among 3 children gives 333 each.
            this.GetChildrenList(ref childlist, true);//处理死亡

            int avgnum = childlist.Count;
            if(0<avgnum)
            {

            
            getmoney = total / avgnum;

            for (int i = 0; i < childlist.Count; i++)
            {
                PeopleInfo cpeo = (PeopleInfo)childlist[i];
                if(cpeo.PeoPleID == selfpeo.PeoPleID)
                {
                    getmoney_self = getmoney;
                }
                cpeo.AddMoney(getmoney, BillType.BillType_othershouru);

            }
            }
            else
            {
                //父母

                var parentlist = new List<PeopleInfo>();        
                // With no living children either, the parents from GetParentsList split it the
                // same way; with none of these heirs nothing is paid out, though the deposit below
                // is still taken.
                FamilyManager.GetParentsList(ref parentlist, this,true);


                int avgnum2 = parentlist.Count;
                if(0<avgnum2)
                {

                
                getmoney = total / avgnum2;

                for (int i = 0; i < avgnum2; i++)
                {
                
                    PeopleInfo cpeo = parentlist[i];
                    if(cpeo.PeoPleID == selfpeo.PeoPleID)
                    {
                        getmoney_self = getmoney;
                    }
                    cpeo.AddMoney(getmoney, BillType.BillType_othershouru);

                }
                }               
            }

          
        }


        // Brings the deposit to zero and books the estate amount under this person's
        // BillType_dailylife, then sets PeoAttr_jk to 0.
        this.AddMoney(-total, BillType.BillType_dailylife);
        this.SetPeoAttr(PeoAttr.PeoAttr_jk, 0);


        // Only the player's spouse, children and parents raise an event, carrying the amount the
        // player received, or 0.
        if(0<type)
        {
            RelativesDeathEvent e1 = new RelativesDeathEvent();
            e1.targetPeoId = this.PeoPleID;
            e1.getmoney    = getmoney_self;
            e1.peotype     = type;
            Game.GameDataManager.GameEventM.AddGameEvent(e1);
        }
    }

    /// <summary>
    /// 判断是不是玩家
    /// </summary>
    /// <returns></returns>
    public bool IsPlayer()
    {
        // True only when the player exists and has this person's id.
        var selfpeo = Game.GameDataManager.GetSelfInfo();
        if(selfpeo !=null)
        {
            if(selfpeo.PeoPleID==this.PeoPleID)
            {
                return true;
            }
        }
        return false;
    }

    public void JiDuEndSettlement(int day)
    {
        // Dead people skip the whole settlement, so nothing below runs twice after a death.
        if (IsDead())
        {
            return;
        }

         var selfpeo = Game.GameDataManager.GetSelfInfo();
         bool isself = PeoPleID == selfpeo.PeoPleID;



        int age = Age2(day);
        
        bool isplayerchild = IsPlayerChild();

        //疾病缠身
       

        int deathday = DateOfYuJiDead;

        // Past the expected death day, health drops by 5..9 (integer Range) plus one point per 50
        // overdue days. Example: 120 days overdue adds 2.
        if (deathday < day)
        {
            int pertime = day- deathday;


            float jkloss = UnityEngine.Random.Range(5, 10) + pertime / 50;

            // The health-loss report uses language entry 340 and is shown only to the player.
            string str = string.Format(LgManager.GetLgById(340), jkloss);


            if (isself)
            {
                Game.GameDataManager.AddReport(str, 0);

                
            }
            
            AddPeoAttr(PeoAttr.PeoAttr_jk, -jkloss);

            //血量
            float curhp = GetPeoAttr(PeoAttr.PeoAttr_jk);
            const int xueliang = 20;
            // Current health goes to GlobaleData.LinearFunc with the pairs (0, 20) and (1, 0.01);
            // the person dies when a 0..1 roll falls below the result.
            float ret = GlobaleData.LinearFunc(0, xueliang, 1f, 0.01f, curhp);

            if (UnityEngine.Random.Range(0.0f, 1.0f) < ret)
            {
                SetDead(day);
            }
        }
        else
        {
            // Before the expected day, health of 10 or less moves that day earlier by 200..399
            // days on each settlement.
            int jk =(int)GetPeoAttr(PeoAttr.PeoAttr_jk);
            if (jk <= 10)
            {
                DateOfYuJiDead -= UnityEngine.Random.Range(200, 400);
            }

        }



        // After a death the player gets a SelfDeathEvent and no estate handling, while others go
        // through DeadHandle; the return skips all payments, births and other steps below.
        if (this.IsDead())
        {
            if (isself)
            {
                //玩家死亡
                SelfDeathEvent e1 = new SelfDeathEvent();
                Game.GameDataManager.GameEventM.AddGameEvent(e1);
            }
            else
            {
                this.DeadHandle();
            }
            return;
        }

        //支付学校费用
        schoolInfo.MonthEndSettlement(this,day);

        if(false == isself)
        {
            //保姆服务
            int type = this.BaoMuType;
            // The nanny cost is taken from the player, three times GetBaoMuCost, and attributes
            // rise through RandomPeoAttr by 25 per type level. Example: type 2 passes 50.
            if(0<type && IsPlayerChild())
            {
                long m = GlobaleData.GetBaoMuCost(type);
                long total = m*3;

                var fM = Game.GameDataManager.FamilyM;
                fM.AddSelfMoney(-total, BillType.BillType_dailylife);


                int addvalue = 25 * type;
                FamilyManager.RandomPeoAttr(this, 1, addvalue, null, 0);

                //钱不够
                if (selfpeo.Deposit < 0)
                {
                    this.BaoMuType = 0;
                    
                    string s = string.Format(LgManager.GetLgById(466), this.GetName());
                    Game.GameDataManager.AddReport(s, 0);
                }

                if(IsAdult(day))
                {
                    this.BaoMuType = 0;
                }


            }
        }
       


        // Chance of 40 minus twice the age, in percent, to earn 30..299; at age 20 and over the
        // chance is 0 or below, so it never happens. Example: age 5 gives 30%.
        if (!IsPlayerChild() && !isself)//来自社区外的孩子 每个月有几率自己赚钱
        {
            int gailv = 40 - age * 2;

            if(UnityEngine.Random.Range(0,100)<gailv)
            {
                AddMoney(UnityEngine.Random.Range(30,300),BillType.BillType_othershouru);
            }
        }

        //打工的时候赚钱 
        workinfo.JiDuEndSettlement(this,day);






        //工作年龄以上的人 会自由找工作
        if (!isself)
        {
            // NPCs between working age and retirement age try FindWork with a 20% chance each
            // settlement, whether or not they already have a job.
            if (age < GlobaleData.GetTuiXiuAge() && !isself)
            {
                if (GlobaleData.GetWorkAge() <= age)
                {

                    if (this.GetWorkInfo().Worktype == WorkType.WorkType_null)
                    {//没有工作


                        if (UnityEngine.Random.Range(0, 100) < 20)
                        {
                            var winfo = FamilyManager.FindWork(this, false);//不会恋爱
                            if (winfo != null)
                            {
                                Debug.Log(GetName() + "找到一个工作" + GetWorkTypeName());
                            }
                            else
                            {
                                Debug.Log(GetName() + "：没有找到工作");
                            }
                        }


                    }
                    else
                    {
                        if (UnityEngine.Random.Range(0, 100) < 20)
                        {
                            var winfo = FamilyManager.FindWork(this, false);//不会恋爱
                            if (winfo != null)
                            {
                                Debug.Log(GetName() + "换了一个新工作工作" + GetWorkTypeName());
                            }
                        }
                    }
                }
                
            }
        }


        //结婚   
        //生宝宝
        if (IsHuaiYun())
        {
            // Births happen when the due day and the current day share both year and jidu in
            // GlobaleData.GetTimeInfo, so the birth is tied to the settlement covering the due
            // day.
            int endday = this.HuaiYunEndTime;
            TimeInfo info2 = GlobaleData.GetTimeInfo(endday);
            TimeInfo info3 = GlobaleData.GetTimeInfo(day);

            if (info2.year == info3.year && info2.jidu == info3.jidu)
            {
                //生宝宝了
                List<PeopleInfo> datelist = new List<PeopleInfo>();
                this.BirthChild(datelist, endday);
            }
        }

        //开学
        int birthmonth = this.HaveBirthJiDu( day);
        if(!isself && birthmonth== GlobaleData.GotoSchoolAgeLimit()*4 && schoolInfo.SchoolType==SchoolType.School_null && isplayerchild)
        {
            ChildKaiXueEVent e1 = new ChildKaiXueEVent(day);
            e1.targetid = this.PeoPleID;
            Game.GameDataManager.GameEventM.AddGameEvent(e1);
        }

        // Other NPCs of school age with XueLi at most 4 and no school either drop out for good (8%
        // when XueLi is 2 or more) or are enrolled in a randomly chosen school.
        if (!isself && !isplayerchild && GlobaleData.GotoSchoolAgeLimit() <= age  && IsFinishLearn == false && schoolInfo.SchoolType==SchoolType.School_null && (int)XueLi<=4)
        {//学校类型为null，状态：未完成学习，年级满足条件，成绩一般

            if(2 <= (int)(XueLi)  && UnityEngine.Random.Range(0, 100) < 8)
            {//状态为NPC  8%的概率放弃学业 
                this.IsFinishLearn = true;   
                this.ResetSchoolInfo();//注意。调用这里了！！！！！
                Debug.Log(GetName() + "放弃学习了");
            }
            else
            {
                List<CellDataInfo> datelist = new List<CellDataInfo>(); 
                Game.GameDataManager.GetSchoolInfo(this,ref datelist);//找个学校


                if(0<datelist.Count)
                {
                    int key = UnityEngine.Random.Range(0,datelist.Count);

                    //同一个学校
                    if(this.FatherID==selfpeo.FatherID || this.MotherID==selfpeo.MotherID)
                    {
                        key = UnityEngine.Random.Range(0,datelist.Count/2);
                    }

                    SchoolInfo targetschool = (SchoolInfo)datelist[key];
                    this.GotoSchool(targetschool, day);//去上学
                    Debug.Log(this.GetName() + "age"+age+",去了" + targetschool.GetName());
                }

            }
        }

        //恋爱
        //谈恋爱
        if (IsPlayerFamily == true && isself == false && IsAdult(day))
        {
            bool havespouse = IsCanUse(Spouse());//是否有配偶
            int curlovernum = GetCurLoverNum();

            if (false == havespouse)
            {
                //成年的时候才能恋爱
                if(IsAdult(day))
                {
                    if (curlovernum == 0)
                    {
                        //没有配偶 没有情侣
                        //找对象
                        if (UnityEngine.Random.Range(0, 100) < 20)
                        {
                            PeopleInfo targetp = FamilyManager.GeneralLover(this);//找情侣

                           if(isplayerchild)
                           {
                                 Debug.Log(GetName()+":找到了对象 "+targetp.GetName());
                                  //找到情侣
                                ChildGetLoverEvent e1 = new ChildGetLoverEvent();
                                e1.targetPeoId = this.PeoPleID;
                                Game.GameDataManager.GameEventM.AddGameEvent(e1);
                           }
                            
                        }
                    }
                    else if(0<curlovernum)
                    {
                        //没有配偶 有情侣
                        //结婚？  分手
                        PeopleInfo targetp = Game.GameDataManager.PeopleM.GetPeopleInfo(loversList[0]);
                        if (IsCanUse(targetp))
                        {
                            if (UnityEngine.Random.Range(0, 100) < 25)
                            {
                                // A 25% chance adds the same NormalRand(8, 2) closeness to both
                                // sides, then a separate 35% chance proposes, which succeeds when
                                // the lover's closeness toward this person reaches
                                // XiangQinUI.GetCofQiuHunLimit().
                                int cof = (int)(GlobaleData.NormalRand(8, 2));
                                this.AddCof(targetp, cof);
                                targetp.AddCof(this, cof);
                            }
                           
                            //没有配偶就发起求婚
                            if (UnityEngine.Random.Range(0, 100) < 35)
                            {
                                int cof = targetp.GetCof(this);
                                int qiuhunlimit = XiangQinUI.GetCofQiuHunLimit();
                                if (qiuhunlimit <= cof)
                                {
                                    FamilyManager.JieHun(this, targetp, day);

                                    if(isplayerchild)
                                    {
                                          Debug.Log(GetName()+":结婚： "+targetp.GetName());

                                         ChildGetSpouceEvent e1 = new ChildGetSpouceEvent();
                                         e1.targetPeoId = this.PeoPleID;
                                         Game.GameDataManager.GameEventM.AddGameEvent(e1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //情侣去世了 分手
                            this.RemoveLover(loversList[0]);
                        }
                    }
                }             
            }
            else if (havespouse == true && UnityEngine.Random.Range(0, 100) < 60)
            {
                //怀孕判定
                if(FamilyManager.IsHaveBirthWish(this, Spouse(), day) && this.GetChildrenNum()<4)
                {
                    // Married people, on a 60% roll, call FamilyManager.Qinmi only while the
                    // birth-wish test passes and they have fewer than 4 children.
                    FamilyManager.Qinmi(this, Spouse(), day, false);
                }
            }
        }


        //退休
        if (!isself && GlobaleData.GetTuiXiuAge() < this.Age() &&
            this.GetWorkInfo().Worktype != WorkType.WorkType_null)
        {
            //20% 几率退休
            if (UnityEngine.Random.Range(0, 100) < 20)
            {
                this.ResetWorkInfo();

                if(selfpeo.FatherID==this.PeoPleID || selfpeo.MotherID==this.PeoPleID)
                {
                    //父母退休了
                    
                    ParentsTuiXiuEvent e1 = new ParentsTuiXiuEvent(day);
                    e1.targetPeoId = this.PeoPleID;
                    Game.GameDataManager.GameEventM.AddGameEvent(e1);
                }
            }
        }

        if(IsAdult(day))
        {
            //成年人吃饭
            ChiFan(day);

        
            if (this.IsPlayerFamily)
            {
                // An adult in the player's family with positive wages pays wages/20, times three,
                // to each living parent. Example: wages 6000 pay 900 to each parent.
                long money = this.GetWages();
                if(0<money)
                {//心意 有钱才交心意
                    long xinyi = GetWages() / 20;

                    var p1 = Father();
                    if(p1!=null && p1.IsDead()==false)
                    {
                        this.AddMoney(-xinyi*3,BillType.BillType_dailylife);
                        p1.AddMoney(xinyi*3,BillType.BillType_dailylife);
                    }

                    var m1 = Mother();
                    if(m1!=null && m1.IsDead()==false)
                    {
                        this.AddMoney(-xinyi*3,BillType.BillType_dailylife);
                        m1.AddMoney(xinyi*3,BillType.BillType_dailylife);
                    }
                }
                           
            }
        }
        else
        {
            //孩子
            int nan_ji = 30;
             // Children under 720 days old go through ChiNaiFen; older children go through ChiFan,
             // both paid by the parents.
             int birthTotalDay = GetBirthTotalDay(day);

            if( birthTotalDay < nan_ji*24 )
            {
               ChiNaiFen();
            }
            else
            {
                ChiFan(day);
            }
            

        }
      

    }

    public string GetWorkTypeName()
    {
        return workinfo.GetName();
    }

    /// <summary>
    /// Unlike ResetWorkInfo, this also clears BeginWorkTime.
    /// </summary>
    public void LeaveJob()
    {
        workinfo.Worktype = WorkType.WorkType_null;
        workinfo.BeginWorkTime = 0;
    }
    public WorkInfo GetWorkInfo()
    {
        return workinfo;
    }
    

    public SchoolInfo GetSchoolInfo()
    {
        return schoolInfo;
    }
    //是不是学生
    public bool IsStudent()
    {
        return (schoolInfo.SchoolType != SchoolType.School_null);
    }
    /// <summary>
    /// Clears the type, the opened flag and the student list in place, so IsStudent turns false.
    /// </summary>
    public void ResetSchoolInfo()
    {
        schoolInfo.SchoolType = SchoolType.School_null;
        schoolInfo.IsHaveOpened = false;
        schoolInfo.DelAllStudent();
       
    }

    public void ResetWorkInfo()
    {
        workinfo.Worktype = WorkType.WorkType_null;
    }

    //重置 月度开支账本
    public void ResetMonthInfo()
    {
        billinfoList.Clear();
    }

    /// <summary>
    /// Stores absolute amounts, so income and expense of one type add up. Example: -300 and then
    /// +100 under one type total 400. Each update stores a new BillInfo built from the old total.
    /// </summary>
    private void AddBillInfo(BillType type,long v)
    {
        v = Math.Abs(v);//取绝对值


        BillInfo info;
        if(!billinfoList.TryGetValue(type,out info))
        {

            info = new BillInfo();
            info.billtype = type;
            info.money = v;//注意加了3倍的
            billinfoList.Add(type, info);
        }
        else
        {
            BillInfo info2=new BillInfo();
            info2.billtype = type;
            info2.money = info.money + v;
            billinfoList[type] = info2;
        }
    }

    public Dictionary<BillType, BillInfo> GetBillinfoList()
    {
        return billinfoList;
    }


    #region attr
    

    public void AddPeoAttr(PeoAttrInfo info)
    {
        AddPeoAttr(info.peoAttr, info.num);
    }

    public void AddPeoAttr(List<PeoAttrInfo> infolist)
    {
        for (int i = 0; i < infolist.Count; i++)
        {
            AddPeoAttr(infolist[i]);
        }
    }

    public void AddPeoAttr(PeoAttr type, float v)
    {
        // Only an upper cap is applied, in stored form; unknown types change nothing.
        float valuemax = initAttrValue + GlobaleData.PeoAttrMax();

        if (type == PeoAttr.PeoAttr_qs)
        {
            qingshang += v;
            qingshang = Mathf.Min(qingshang, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_zs)
        {
            zhishang += v;
            zhishang = Mathf.Min(zhishang, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_yz)
        {
            yanzhi += v;
            yanzhi = Mathf.Min(yanzhi, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_lx)
        {
            liangxin += v;
            liangxin = Mathf.Min(liangxin, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_jk)
        {
            jiankang += v;
            jiankang = Mathf.Min(jiankang, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_ms)
        {
            mingsheng += v;
            mingsheng = Mathf.Min(mingsheng, valuemax);
        }

        else if (type == PeoAttr.PeoAttr_xq)
        {
            xinqing += v;
            xinqing = Mathf.Min(xinqing, valuemax);
        }
    }


    public void SetPeoAttr(PeoAttr type, float v)
    {
        // Caps the real value before adding the offset; unknown types are ignored.
        float valuemax = GlobaleData.PeoAttrMax();

        v = Mathf.Min(v, valuemax);
        v += initAttrValue;//映射上初始值

        if (type == PeoAttr.PeoAttr_qs)
        {
            qingshang = v;
        }

        else if (type == PeoAttr.PeoAttr_zs)
        {
            zhishang = v;
        }

        else if (type == PeoAttr.PeoAttr_yz)
        {
            yanzhi = v;
        }

        else if (type == PeoAttr.PeoAttr_lx)
        {
            liangxin = v;
        }

        else if (type == PeoAttr.PeoAttr_jk)
        {
            jiankang = v;
        }

        else if (type == PeoAttr.PeoAttr_ms)
        {
            mingsheng = v;
        }

        else if (type == PeoAttr.PeoAttr_xq)
        {
            xinqing = v;
        }
    }

    public float GetPeoAttr(PeoAttr type)
    {
        if (type == PeoAttr.PeoAttr_qs)
        {
            return qingshang - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_zs)
        {
            return zhishang - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_yz)
        {
            return yanzhi - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_lx)
        {
            return liangxin - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_jk)
        {
            return jiankang - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_ms)
        {
            return mingsheng - initAttrValue;
        }

        else if (type == PeoAttr.PeoAttr_xq)
        {
            return xinqing - initAttrValue;
        }
        // Unknown types read as 0.
        return 0;
    }
    #endregion
    public BigInteger2.BigInteger Deposit
    {
        get { return deposit; }
        private set { this.deposit = value; }
    }

    public void SetInitDeposit(BigInteger2.BigInteger money)
    {
        this.Deposit = money;
    }
    
    public void AddMoney(BigInteger2.BigInteger money, BillType type)
    {
        this.Deposit += money;

        long v;
        // Amounts too large for a long are booked as long.MaxValue; negative amounts parse as
        // negative and AddBillInfo then takes their absolute value.
        AddBillInfo(type, long.TryParse(money.ToString(), out v) ? v : long.MaxValue);//超出 long 的金额记成最大值
    }


    #region 姓名 地点 星座 出生  


    public string GetSurName()
    {
        return PeopleName.GetSurName(SurnameId);
    }
    public string GetNamestr()
    {
        if(NameStr == null || NameStr == string.Empty)
        {
            return PeopleName.GetName(Sex, NameId);
        }
        return NameStr;
        
    }


    /// <summary>
    /// English puts the given name first with a space; otherwise the surname comes first with no
    /// separator.
    /// </summary>
    public override  string  GetName()
    {
        if(Game.Instance.IsEnglish())
        {
            return GetNamestr() +" "+GetSurName();
        }
        return GetSurName()+GetNamestr();
    }


    public string GetPlaceName()
    {
        return PeopleInfoEnum.PlaceName(this.PlaceType);
    }

    public XingZuo GetXingZuo()
    {
        return PeopleInfoEnum.GetXingZuo(this.DateOfBirth);
    }

    public string GetXingZuoName()
    {
        return PeopleInfoEnum.XingZuoName(GetXingZuo());
    }


    #endregion


    #region birthday
    public bool IsThisJiDuBirth(int jidu)
    {
        return (GetBirthInfo().jidu == jidu);
    }




    public int HaveBirthMonth(int day)
    {
        // Whole 30-day months since birth, using integer division. Example: 95 days gives 3.
        day -= DateOfBirth;
        int month = day / 30;

        return month;
    }

    public int HaveBirthJiDu(int day)
    {
        int month = HaveBirthMonth(day);

        // Groups months in threes starting at 1: months 1-3 give 1 and months 4-6 give 2; month 0
        // also gives 1, because -1/3 truncates to 0.
        int jidu = (month - 1) / 3+1;

        return jidu;
    }

    public int Age()
    {
       return Age2(Game.GameDataManager.Day);
    }

    public int Age2(int day)
    {
       // Once dead, age is measured at the death day, not at the day passed in.
       if(DateOfDead!=0)
       {
           day = DateOfDead;
       }  

        // Counts the birth day as day 1, floors the count at 1, and returns the GetTimeInfo year
        // minus 1.
        day = day - DateOfBirth + 1;

        day = Mathf.Max(1,day);

        var info = GlobaleData.GetTimeInfo(day);
        return info.year -1;

    }


    /// <summary>
    /// 生日
    /// </summary>
    public int DateOfBirth
    {
        get { return dateofBirth; }
        set
        {
            this.dateofBirth = value;

            // Rolls a lifespan in years from NormalRand(68, 9), clamps it to 20..99, then converts
            // it at 360 days per year plus RandomBirthday() into an absolute day. Any earlier
            // adjustment to DateOfYuJiDead is overwritten.
            this.DateOfYuJiDead = (int)(GlobaleData.NormalRand(68,9));
            this.DateOfYuJiDead = Mathf.Max(20,this.DateOfYuJiDead);
            this.DateOfYuJiDead = Mathf.Min(99,this.DateOfYuJiDead);
            this.DateOfYuJiDead = dateofBirth+ this.DateOfYuJiDead*360 + PeopleInfoEnum.RandomBirthday();
        }
    }

    public TimeInfo GetBirthInfo()
    {
        TimeInfo info =GlobaleData.GetTimeInfo(DateOfBirth);
        return info;
    }

    public int BirthMonth()
    {
        return GetBirthInfo().month;
    }

    public bool IsBirth()
    {
        int day = Game.GameDataManager.Day;
        int birthday = this.DateOfBirth;

        // Strict comparison, so someone born today reads as not yet born.
        return birthday < day;
    }

    public int GetBirthTotalDay(int day)
    {
        // Counts days from DateOfBirth to Game.GameDataManager.Day and returns 0 when that is zero
        // or negative.
        int day2 =Game.GameDataManager.Day;
        int birthday = this.DateOfBirth;
        int ret = day2 - birthday;
        if (ret <= 0)
        {
            return 0;
        }
        return ret;
    }

    //设置死亡
    public void SetDead(int day)
    {
        this.DateOfDead = day;
    }

     #endregion


    public long GetWages()
    {
      return  workinfo.GetWages();
    }


    public string GetBirthStr()
    {
        TimeInfo info = GetBirthInfo();
     

        
        return string.Format(LgManager.GetLgById(20),info.month,info.day);
    }

    /// <summary>
    /// Produces the form &lt;key&gt;1,2,3&lt;/key&gt;; an empty list gives &lt;key&gt;&lt;/key&gt;.
    /// </summary>
    static public string ListToString(string keystr, List<int> datelist)
    {
        string str = string.Format("<{0}>", keystr);

        int key = datelist.Count;
        for (int i = 0; i < key; i++)
        {
            if (i < (key - 1))
            {
                str = string.Format("{0}{1},", str, datelist[i]);
            }
            else
            {
                str = string.Format("{0}{1}", str, datelist[i]);
            }
        }
        str = string.Format("{0}</{1}>", str, keystr);
        return str;
    }

    /// <summary>
    /// Clears the list first; empty text leaves it empty, otherwise every comma-separated part must
    /// parse as an int.
    /// </summary>
    static public void StringToList(XmlNode nodeinfo, ref List<int> datelist)
    {
        datelist.Clear();
        XmlElement peoElm = (XmlElement)(nodeinfo);
        string str = peoElm.InnerText;
        if(str==string.Empty)
        {
            return;
        }
        string[] strlist = str.Split(',');
        int key = strlist.Length;

        for (int i = 0; i < key; i++)
        {
            datelist.Add(int.Parse(strlist[i]));
        }
    }
    public override string Save()
    {
        // Attributes, learnlevel and coflist values are written in their stored offset form, and
        // the deposit as a decimal string, so Open can read them back without conversion.
        string str = string.Format("id=\"{0}\" surnameid=\"{1}\" nameid=\"{2}\" namestr=\"{3}\" sex=\"{4}\" birth=\"{5}\" death=\"{6}\" yujideath=\"{7}\" xueli=\"{8}\" marrttime=\"{9}\" place=\"{10}\" isactive=\"{11}\" isplayerfamily=\"{12}\" follow=\"{13}\" father=\"{14}\" mother=\"{15}\" deposit=\"{16}\" qs=\"{17}\" zs=\"{18}\" yz=\"{19}\" lx=\"{20}\" jk=\"{21}\" ms=\"{22}\" xq=\"{23}\" qs_b=\"{24}\" zs_b=\"{25}\" yz_b=\"{26}\" lx_b=\"{27}\" jk_b=\"{28}\" ms_b=\"{29}\" xq_b=\"{30}\" xiangxin=\"{31}\" spouse=\"{32}\" totalchild=\"{33}\" totallover=\"{34}\" huaiyuntime=\"{35}\" huaiyunid=\"{36}\" learnlevel=\"{37}\"  isfinishlearn=\"{38}\" fuhuocount=\"{39}\" huaiyunendtime=\"{40}\" baomu=\"{41}\" >",
            PeoPleID, SurnameId, NameId, this.NameStr, Sex == true ? 1 : 0, DateOfBirth, DateOfDead, DateOfYuJiDead, (int)XueLi, MarryTime, (int)this.PlaceType, IsActive == true ? 1 : 0, IsPlayerFamily == true ? 1 : 0, FollowID, FatherID, MotherID, deposit.ToString(), qingshang, zhishang, yanzhi, liangxin, jiankang, mingsheng, xinqing, qingshang_base, zhishang_base, yanzhi_base, liangxin_base, jiankang_base, mingsheng_base, xinqing_base, xiangxing, SpouseID, TotalChildNum, TotalLoverNum, HuaiYunTime, HuaiYunId, learnlevel, IsFinishLearn == true ? 1 : 0, FuHuoCount, HuaiYunEndTime, BaoMuType);//直接存
        // Child element order: the four id lists, coflist, genelist2 (entries named cof, gene type
        // as an int), recordlist, then the school and work elements.
        string str1 = ListToString("spoucelist", spouseList);
        string str2 = ListToString("loverlist", loversList);
        string str3 = ListToString("oppositesexlist", oppositeSexlist);
        string str4 = ListToString("childlist", childrenList);



        string str5 = string.Empty;
        foreach (var item in coflist)
        {
            //遍历取得字典的key和value
            str5 = string.Format("{0}\n<cof id=\"{1}\" v=\"{2}\"></cof>", str5, item.Key, item.Value);

        }
        string str6 = string.Format("<coflist>{0}\n</coflist>", str5);


        string str7 = string.Empty;
        foreach (var item in genelist)
        {
            //遍历取得字典的key和value
            str7 = string.Format("{0}\n<cof id=\"{1}\" v=\"{2}\"></cof>", str7, (int)item.Key, item.Value);
        }
        string str8 = string.Format("<genelist2>{0}\n</genelist2>", str7);

        string str9 = string.Empty;
        for (int i = 0; i < recordinfolist.Count; i++)
        {
            str9 = string.Format("{0}\n{1}", str9, recordinfolist[i].Save());
        }
        string str10 = string.Format("<recordlist>{0}\n</recordlist>", str9);

        string worklist = GetWorkInfo().Save();

        string schoolist = GetSchoolInfo().Save();
        string s= string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}\n{8}", str1, str2, str3, str4, str6,str8,str10, schoolist, worklist);


        string s2 = string.Format("<peo {0}\n{1}\n</peo>", str, s);

        return s2;
    }

    /// <summary>
    /// Mirrors Save. Every attribute except fuhuocount and baomu, and every element except
    /// genelist2, must be present, since GetAttribute returns an empty string for a missing
    /// attribute and int.Parse then throws.
    /// </summary>
    public override void Open(XmlElement peoElm)
    {
        this.PeoPleID = int.Parse(peoElm.GetAttribute("id"));
        this.SurnameId = int.Parse(peoElm.GetAttribute("surnameid"));
        this.NameId = int.Parse(peoElm.GetAttribute("nameid"));
        this.NameStr = (peoElm.GetAttribute("namestr"));
        this.Sex = int.Parse(peoElm.GetAttribute("sex")) == 1 ? true : false;
        // Writes the backing field so the saved yujideath is not overwritten by the setter's
        // reroll.
        this.dateofBirth = int.Parse(peoElm.GetAttribute("birth"));
        this.DateOfDead = int.Parse(peoElm.GetAttribute("death"));
        this.DateOfYuJiDead = int.Parse(peoElm.GetAttribute("yujideath"));
        this.XueLi = (XueLiType)int.Parse(peoElm.GetAttribute("xueli"));
        this.MarryTime = int.Parse(peoElm.GetAttribute("marrttime"));
        this.PlaceType = (PlaceType)int.Parse(peoElm.GetAttribute("place"));
        this.IsActive = int.Parse(peoElm.GetAttribute("isactive")) == 1 ? true : false;
        this.IsPlayerFamily = int.Parse(peoElm.GetAttribute("isplayerfamily")) == 1 ? true : false;
        this.FollowID = int.Parse(peoElm.GetAttribute("follow"));
        this.FatherID = int.Parse(peoElm.GetAttribute("father"));
        this.MotherID = int.Parse(peoElm.GetAttribute("mother"));
        this.deposit = new BigInteger2.BigInteger(peoElm.GetAttribute("deposit"), 10);
        this.qingshang = float.Parse(peoElm.GetAttribute("qs"));
        this.zhishang = float.Parse(peoElm.GetAttribute("zs"));
        this.yanzhi = float.Parse(peoElm.GetAttribute("yz"));
        this.liangxin = float.Parse(peoElm.GetAttribute("lx"));
        this.jiankang = float.Parse(peoElm.GetAttribute("jk"));
        this.mingsheng = float.Parse(peoElm.GetAttribute("ms"));
        this.xinqing = float.Parse(peoElm.GetAttribute("xq"));

        this.qingshang_base = float.Parse(peoElm.GetAttribute("qs_b"));
        this.zhishang_base = float.Parse(peoElm.GetAttribute("zs_b"));
        this.yanzhi_base = float.Parse(peoElm.GetAttribute("yz_b"));
        this.liangxin_base = float.Parse(peoElm.GetAttribute("lx_b"));
        this.jiankang_base = float.Parse(peoElm.GetAttribute("jk_b"));
        this.mingsheng_base = float.Parse(peoElm.GetAttribute("ms_b"));
        this.xinqing_base = float.Parse(peoElm.GetAttribute("xq_b"));
        this.xiangxing = int.Parse(peoElm.GetAttribute("xiangxin"));
        this.SpouseID = int.Parse(peoElm.GetAttribute("spouse"));
        this.TotalChildNum = int.Parse(peoElm.GetAttribute("totalchild"));
        this.TotalLoverNum = int.Parse(peoElm.GetAttribute("totallover"));
        this.HuaiYunTime = int.Parse(peoElm.GetAttribute("huaiyuntime"));
        this.HuaiYunId = int.Parse(peoElm.GetAttribute("huaiyunid"));
        this.learnlevel = float.Parse(peoElm.GetAttribute("learnlevel"));
        this.IsFinishLearn = int.Parse(peoElm.GetAttribute("isfinishlearn")) == 1 ? true : false;
        // A missing fuhuocount reads as 0.
        this.FuHuoCount = 0;
        if (peoElm.HasAttribute("fuhuocount"))
        {
            this.FuHuoCount = int.Parse(peoElm.GetAttribute("fuhuocount"));
        }

        this.HuaiYunEndTime = int.Parse(peoElm.GetAttribute("huaiyunendtime"));

        // A missing baomu keeps the current BaoMuType, which is 0 on a fresh instance.
        if(peoElm.HasAttribute("baomu"))
        {
             this.BaoMuType = int.Parse(peoElm.GetAttribute("baomu"));
        }
       

        StringToList(peoElm.SelectSingleNode("spoucelist"), ref spouseList);
        StringToList(peoElm.SelectSingleNode("loverlist"), ref loversList);
        StringToList(peoElm.SelectSingleNode("oppositesexlist"), ref oppositeSexlist);
        StringToList(peoElm.SelectSingleNode("childlist"), ref childrenList);

        XmlNodeList coflistnodelist = peoElm.SelectSingleNode("coflist").ChildNodes;//字典数事实上拿到的是跟节点下的所有子节点的集合  
        foreach (XmlElement cofElm in coflistnodelist)//遍历  
        {
            int peoid = int.Parse(cofElm.GetAttribute("id"));
            int value = int.Parse(cofElm.GetAttribute("v"));
            // Values stay in offset form to match GetCof; a repeated id, or a second Open on the
            // same instance, makes Dictionary.Add throw.
            coflist.Add(peoid, value);
        }

        if(peoElm.SelectSingleNode("genelist2")!=null)
        {
             XmlNodeList genelistnodelist = peoElm.SelectSingleNode("genelist2").ChildNodes;//字典数事实上拿到的是跟节点下的所有子节点的集合  
            foreach (XmlElement geneElm in genelistnodelist)//遍历  
            {
                GeneType t = (GeneType)(int.Parse(geneElm.GetAttribute("id")));
                int value = int.Parse(geneElm.GetAttribute("v"));
                genelist.Add(t, value);
            }
        }
        else
        {
            // Without genelist2 the gene dictionary keeps its current contents and only a log line
            // is written.
            Debug.Log("not find genelist2 ");
        }
       
        XmlNodeList recordlist = peoElm.SelectSingleNode("recordlist").ChildNodes;
        foreach (XmlElement record_child in recordlist)//遍历  
        {
            RecordInfo info = new RecordInfo();
            info.Open(record_child);
            recordinfolist.Add(info);
        }

        // Work and school state load last, through their own Open methods.
        workinfo.Open((XmlElement)peoElm.SelectSingleNode("work"));

        schoolInfo.Open((XmlElement)peoElm.SelectSingleNode("school"));
    }
}
