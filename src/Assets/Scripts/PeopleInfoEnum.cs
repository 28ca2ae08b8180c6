/*
 * Static lookup and formatting helpers for the game's people, schools, jobs, pets, houses, skills
 * and achievements. Most methods turn an enum or an integer level into an array index, clamp it,
 * and return the entry from an English or a Chinese table. The table is chosen by
 * Game.Instance.IsEnglish() at the moment of each call, so a language switch takes effect on the
 * next call. Because every table is indexed by position, its order must match the numeric values
 * of its enum. The other methods derive kinship terms from two PeopleInfo records, size schools in
 * 360-day years, roll random birthdays, jobs and birthplaces, map a day of the year to a star
 * sign, and build tiered rank names from skill levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only static members; nothing is written after static initialisation, so the methods can be
/// called in any order. Getters that clamp with Mathf.Min return the last table row for any value
/// above the table's range. Getters that also clamp with Mathf.Max return the first row for
/// negative values. Getters that do neither index the array with the raw value.
/// </summary>
public class PeopleInfoEnum {
    /// <summary>
    /// Shared text for an unknown value. Several tables end with it, so an index clamped to the
    /// last row lands on it. Some getters also return it directly for a negative enum value.
    /// </summary>
    private const string unkonwstr = "unKonw";

    /// <summary>
    /// 获得学校学业最大值
    /// </summary>
    public static int GetSchoolLearnLvlMax(SchoolType type) {
        // Stays 0 for any school type the switch does not list, so an unlisted type gets a
        // learning cap of zero.
        int ret = 0;
        // Despite its name, day holds the number of school years from GetSchoolYearNum. The cap
        // below is a per-year amount multiplied by that count.
        int day = GetSchoolYearNum(type);
        switch (type) {
            case SchoolType.School_youeryuan:
                // One year at 1000 per year gives a cap of 1000.
                ret = 1000 * day;
                break;
            case SchoolType.School_xiaoxue:
                // Six years at 10000 per year gives 60000.
                ret = 10000 * day;
                break;
            case SchoolType.School_chuzhong:
                // Three years at 20000 gives 60000, the same total as the six-year stage.
                ret = 20000 * day;
                break;
            case SchoolType.School_gaozhong:
                // Three years at 30000 gives 90000.
                ret = 30000 * day;
                break;
            case SchoolType.School_daxue:
                // Four years at 40000 gives 160000, the largest cap of the five stages.
                ret = 40000 * day;
                break;
        }
        return ret;
    }
    /// <summary>
    /// 学校需要的时间(天)
    /// </summary>
    public static int GetSchoolDay(SchoolType type) {
        // Game years are counted as 360 days, matching the 12×30 calendar used by RandomBirthday
        // and GetXingZuo. For example, six years comes to 2160 days. An unlisted type falls back
        // to one year, which gives 360.
        return GetSchoolYearNum(type) * 360;
    }
    public static int GetSchoolYearNum(SchoolType type) {
        // Default of one year for any type not matched below. This keeps GetSchoolDay positive for
        // an unlisted type.
        int ret = 1;
        switch (type) {
            case SchoolType.School_youeryuan:
                ret = 1;
                break;
            case SchoolType.School_xiaoxue:
                ret = 6;
                break;
            case SchoolType.School_chuzhong:
                ret = 3;
                break;
            case SchoolType.School_gaozhong:
                ret = 3;
                break;
            case SchoolType.School_daxue:
                ret = 4;
                break;
        }
        return ret;
    }

    public static int RandomBirthday() {
        // Unity's integer Random.Range excludes its upper bound. The month index is therefore
        // 0..11 and the day 1..29, giving a day of the year from 1 to 359 in 30-day months. For
        // example, month index 3 and day 15 give 3*30+15 = 105. Day 30 of a month is never rolled.
        return UnityEngine.Random.Range(0, 12) * 30 + UnityEngine.Random.Range(1, 30);
    }

    public static WorkType RandomWorkType(bool sex) {
        // Unity's integer Random.Range excludes max, so values 1..32 are drawn. This covers every
        // real job row of workType_en/cn and skips both the "---" row at 0 and the trailing
        // unkonwstr row at 33.
        int min = 1;
        int max = 33;
        WorkType t = (WorkType)UnityEngine.Random.Range(min, max);
        // A sex value of true is treated as female elsewhere in this class (see GetTeSuGuanXi and
        // GetParentsChengHu). In that case a programmer result is redrawn once, but the redraw can
        // land on programmer again, so the job is made less likely rather than excluded.
        if (sex && t == WorkType.WorkType_chengxuyuan) {
            t = (WorkType)UnityEngine.Random.Range(min, max);
        }
        // The same single redraw for sex false and a nurse result. Only one of the two checks can
        // act on a given call, because each depends on the sex flag.
        if (!sex && t == WorkType.WorkType_hushi) {
            t = (WorkType)UnityEngine.Random.Range(min, max);
        }
        return t;
    }
    //读取特殊关系
    public static ChengHuType GetTeSuGuanXi(PeopleInfo selfinfo, PeopleInfo target) {
        // The answer depends only on the target's sex and ID and on the self record's spouse and
        // lover links. No other field of the target is read.
        bool targetSex = target.Sex;
        int targetID = target.PeoPleID;
        // Returned unchanged when the target is neither the spouse nor a lover, so callers can use
        // ChengHuType_null as "no special relation".
        ChengHuType ret = ChengHuType.ChengHuType_null;
        // The spouse test runs first, so a person who is both the spouse and on the lover list is
        // reported as wife or husband. A target of sex true is labelled wife.
        if (selfinfo.SpouseID == targetID) {
            ret = (targetSex ? ChengHuType.ChengHuType_wife : ChengHuType.ChengHuType_husband);
            return ret;
        }
        // Lover branch. The label depends on whether self currently has a spouse who is still
        // alive, not on the target.
        if (selfinfo.IsLovers(target.PeoPleID)) {
            PeopleInfo Spouse = selfinfo.Spouse();
            // A missing or dead spouse makes the lover an ordinary girlfriend or boyfriend. Only a
            // living spouse turns the lover into the secret-lover type.
            if (Spouse != null && !Spouse.IsDead()) {
                ret = ChengHuType.ChengHuType_dixiaqingren;
                return ret;
            }
            ret = targetSex ? ChengHuType.ChengHuType_girlfriend : ChengHuType.ChengHuType_boyfriend;
            return ret;
        }
        return ret;
    }
    public static ChengHuType GetSpouseChengHu(bool selfSex) {
        // Gives the term for self's spouse: a self of sex true (female) gets husband, otherwise
        // wife.
        return selfSex ? ChengHuType.ChengHuType_husband : ChengHuType.ChengHuType_wife;
    }
    public static string GetSpouseChengHuStr(bool selfSex) {
        // Goes through GetChengHu, so the text follows the current language.
        return GetChengHu(GetSpouseChengHu(selfSex));
    }
    //取得兄弟姐妹称呼
    public static ChengHuType GetBrotherChengHu(PeopleInfo selfinfo, PeopleInfo brother) {
        // DateOfBirth values are compared as plain integers; a smaller number means an earlier
        // birth.
        int selfDay = selfinfo.DateOfBirth;
        int brotherDay = brother.DateOfBirth;
        // True when self was born after the sibling, which makes the sibling the elder. For
        // example, self 500 and sibling 300 gives an elder label. Equal birth values give the
        // younger label.
        bool bigBrother = selfDay > brotherDay;
        bool sex = brother.Sex;
        if (sex) {
            // Sex true picks the sister terms and false the brother terms, consistent with true
            // meaning female throughout the class.
            return bigBrother ? ChengHuType.ChengHuType_elder_sister : ChengHuType.ChengHuType_young_sister;
        }
        return bigBrother ? ChengHuType.ChengHuType_elder_brother : ChengHuType.ChengHuType_young_brother;
    }
    //取得爷爷奶奶、姥爷姥姥、父亲母亲辈分称呼
    public static ChengHuType GetParentsChengHu(PeopleInfo selfinfo, PeopleInfo parents) {
        // Names the sex value that counts as female, so the comparison below reads as "parent is
        // female".
        const bool female = true;

        // Whether the parent gets the first-level term (mom or dad) or the Advanced_ term. It is
        // decided only by self's FollowID and the parent's sex.
        bool firstLvl = false;
        int selffollowID = selfinfo.FollowID;
        bool parentsSex = parents.Sex;
        // FollowID 0: both parents get the first-level terms.
        if (selffollowID == 0) {
            firstLvl = true;
        } else if (selffollowID == 1) {
            firstLvl = !parentsSex;
        } else {
            firstLvl = parentsSex == female;
        }
        // With sex true (female) the result is mom or Advanced_mother; otherwise dad or
        // Advanced_father.
        if (parentsSex) {
            return firstLvl ? ChengHuType.ChengHuType_mom : ChengHuType.ChengHuType_Advanced_mother;
        }
        return firstLvl ? ChengHuType.ChengHuType_dad : ChengHuType.ChengHuType_Advanced_father;
    }
    /// <summary>
    /// Eleven labels indexed by the numeric WorkTermType value. The Chinese table below must keep
    /// the same order and length.
    /// </summary>
    static string[] worktermtype_en = new string[] { "EQ", "IQ", "Looks", "Moral", "Health", "Fame", "Mood", "Education", "Age limit", "Knowledge level", "Boss satisfied" };
    static string[] worktermtype_cn = new string[] { "情商", "智商", "颜值", "良心", "健康", "名声", "心情", "学历", "年龄上限", "知识水平", "老板满意度" };
    public static string GetWorkTermType(WorkTermType type) {
        int index = (int)type;
        // WorkTermType values between the yundong FIRST and LAST markers stand for "reach the top
        // level of a sport". They never reach the label tables.
        if (WorkTermType.WorkTermType_yundong_FIRST <= type && type <= WorkTermType.WorkTermType_yundong_LAST) {
            // The offset from FIRST becomes a YunDongType. For example, FIRST+2 maps to
            // YunDongType value 2.
            YunDongType yuntype = (YunDongType)(type - WorkTermType.WorkTermType_yundong_FIRST);
            int maxlevel = YunDongInfo.GetMaxLevel(yuntype);
            // maxlevel - 1 is the highest valid level index, so the text names the top rank of
            // that sport.
            string lvlstr = YunDongInfo.GetYunDongLvlStr(yuntype, maxlevel - 1);
            return string.Format(Game.Instance.IsEnglish() ? "“{0}” Reach “{1}” levels" : "“{0}”达到“{1}”", GetYongDongType(yuntype), lvlstr);
        }

        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = worktermtype_en.Length;
            // Negative values read the first label. Values above the range read the last one,
            // "Boss satisfied" or its Chinese counterpart.
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return worktermtype_en[index];
        }
        int len_cn = worktermtype_cn.Length;
        index = Mathf.Max(0, index);
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return worktermtype_cn[index];
    }
    /// <summary>
    /// Twenty kinship terms indexed by ChengHuType. The Chinese table must have the same length and
    /// order. Both use the same English word for the two brother rows, the two sister rows and both
    /// grandparent pairs, while the Chinese table tells those rows apart.
    /// </summary>
    static string[] chenghu_en = new string[] {
        "Father",
        "Mother",
        "Stepfather",
        "Stepmother",
        "Brother",
        "Sister",
        "Brother",
        "Sister",
        "Grandpa",
        "Grandma",
        "Grandpa",
        "Grandma",
        "Children",
        "Wife",
        "Husband",
        "Illegitimate children",
        "Undercover lover",
        "Boyfriend",
        "Girlfriend",
        "Yourself"
    };
    static string[] chenghu_cn = new string[] { "父亲", "母亲", "继父", "继母", "哥哥", "姐姐", "弟弟", "妹妹", "爷爷", "奶奶", "外公", "外婆", "子女", "妻子", "丈夫", "私生子", "知己", "男朋友", "女朋友", "自己" };
    public static string GetChengHu(ChengHuType type) {
        // Negative types, which may include ChengHuType_null, are answered with "???" before any
        // table is read.
        if ((int)type < 0) {
            return "???";
        }
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = chenghu_en.Length;
            index = Mathf.Max(0, index);
            // Values past the end return the last row, the word for oneself.
            index = Mathf.Min(len_en - 1, index);//最长等级
            return chenghu_en[index];
        } else {
            int len_cn = chenghu_cn.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_cn - 1, index);//最长等级
            return chenghu_cn[index];
        }
    }
    /// <summary>
    /// Seventeen gene rows. The row position, not the GeneType stored inside each struct, decides
    /// which row GetGeneInfoStruct returns. The {0} in each description is left for the caller to
    /// fill with the bonus amount, in units of one or per mille depending on the row.
    /// </summary>
    static GeneInfoStruct[] geneinfoarr_en = new GeneInfoStruct[] {
        new GeneInfoStruct(GeneType.GeneType_qs,"EQ Gene","Initial EQ +{0}"),
        new GeneInfoStruct(GeneType.GeneType_zs,"IQ Gene","Initial IQ +{0}"),
        new GeneInfoStruct(GeneType.GeneType_yz,"Looks Gene","Initial Looks +{0}"),
        new GeneInfoStruct(GeneType.GeneType_lx,"Moral Gene","Initial Moral +{0}"),
        new GeneInfoStruct(GeneType.GeneType_jk,"Health Gene","Initial Health +{0}"),
        new GeneInfoStruct(GeneType.GeneType_ms,"Fame Gene","Initial Fame +{0}"),
        new GeneInfoStruct(GeneType.GeneType_xq,"Mood Gene","Initial Mood +{0}"),
        new GeneInfoStruct(GeneType.GeneType_cs,"Longevity Gene","Life limit +{0} years"),
        new GeneInfoStruct(GeneType.GeneType_birthgirl,"Birth Girl Gane","+{0}‰ (milli) chance of a girl being born"),
        new GeneInfoStruct(GeneType.GeneType_birthboy,"Birth Boy Gene","+{0}‰ (milli) chance of a boy being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_2,"Twins Gene","+{0}‰ (milli) chance of a twins being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_3,"Triplets Gene","+{0}‰ (milli) chance of a triplets being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_4,"Quadruplets Gene","+{0}‰ (milli) chance of a quadruplets being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_5,"Quintuplets Gene","+{0}‰ (milli) chance of a quintuplets being born)"),
        new GeneInfoStruct(GeneType.GeneType_birth_6,"Sextuplets Gene","+{0}‰ (milli) chance of a sextuplets being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_7,"Septuplets Gene","+{0}‰ (milli) chance of a septuplets being born"),
        new GeneInfoStruct(GeneType.GeneType_birth_8,"Octuplets Gene","+{0}‰ (milli) chance of a octuplets being born")
    };
    /// <summary>
    /// Chinese counterpart of geneinfoarr_en, in the same row order so that one index serves both
    /// languages.
    /// </summary>
    static GeneInfoStruct[] geneinfoarr_cn = new GeneInfoStruct[] {
        new GeneInfoStruct(GeneType.GeneType_qs,"情商基因","初始情商值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_zs,"智商基因","初始智商值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_yz,"颜值基因","初始颜值值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_lx,"良心基因","初始良心值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_jk,"健康基因","初始健康值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_ms,"名声基因","初始名声值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_xq,"心情基因","初始心情值 +{0}"),
        new GeneInfoStruct(GeneType.GeneType_cs,"长寿基因","生命上限 +{0}年"),
        new GeneInfoStruct(GeneType.GeneType_birthgirl,"生女孩基因","生女孩子的几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birthboy,"生男孩基因","生男孩子的几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_2,"双胞胎基因","生双胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_3,"三胞胎基因","生三胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_4,"四胞胎基因","生四胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_5,"五胞胎基因","生五胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_6,"六胞胎基因","生六胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_7,"七胞胎基因","生七胞胎几率 +{0}‰ (千分之)"),
        new GeneInfoStruct(GeneType.GeneType_birth_8,"八胞胎基因","生八胞胎几率 +{0}‰ (千分之)")
    };
    /// <summary>
    /// Returns the struct from the table, not a newly built one. Negative values give the first
    /// gene row and large values give the last.
    /// </summary>
    public static GeneInfoStruct GetGeneInfoStruct(GeneType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = geneinfoarr_en.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return geneinfoarr_en[index];
        } else {
            int len_cn = geneinfoarr_cn.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_cn - 1, index);//最长等级
            return geneinfoarr_cn[index];
        }
    }
    /// <summary>
    /// Six boss-interaction activities, each with a title and a flavour line, indexed by
    /// WorkActivityType.
    /// </summary>
    static WorkActivityStruct[] worklactivity_en = new WorkActivityStruct[] {
        new WorkActivityStruct(WorkActivityType.activity_chifan,"Chatting with the boss over dinner","There's nothing a meal can't fix, and if there is, let's have more than one"),
        new WorkActivityStruct(WorkActivityType.activity_huilu,"Gifts for the boss","You have to be in his shoes before you can control his life"),
        new WorkActivityStruct(WorkActivityType.activity_paimapi,"Flattering","People tend to remember the messages that they love to hear"),
        new WorkActivityStruct(WorkActivityType.activity_nuliwork,"Work hard","If I work hard enough, the boss will live the life he wants!"),
        new WorkActivityStruct(WorkActivityType.activity_lizhi,"Application to leave","The world is so big, I want to see it"),
        new WorkActivityStruct(WorkActivityType.activity_uplvl,"Apply for promotion","Boss, come here! I want to talk to you.")
    };
    /// <summary>
    /// Chinese version with the same six rows in the same order.
    /// </summary>
    static WorkActivityStruct[] worklactivity_cn = new WorkActivityStruct[] {
        new WorkActivityStruct(WorkActivityType.activity_chifan,"和老板吃饭聊天","没有什么是吃一顿解决不了的，如果有，那就多吃几顿吧"),
        new WorkActivityStruct(WorkActivityType.activity_huilu,"给老板买东西","必先投其所好，然后得制其命"),
        new WorkActivityStruct(WorkActivityType.activity_paimapi,"和老板谈心","人们往往都能记住那些自己爱听的信息"),
        new WorkActivityStruct(WorkActivityType.activity_nuliwork,"拼命工作","只要我够努力，老板一定会过上他想要的生活！"),
        new WorkActivityStruct(WorkActivityType.activity_lizhi,"申请离职","世界那么大，我想去看看"),
        new WorkActivityStruct(WorkActivityType.activity_uplvl,"申请晋升","老板，你过来！我想和你谈谈")
    };
    /// <summary>
    /// Out-of-range values clamp to the first or the last activity instead of throwing.
    /// </summary>
    public static WorkActivityStruct GetWorkActivity(WorkActivityType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = worklactivity_en.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return worklactivity_en[index];
        } else {
            int len_cn = worklactivity_cn.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_cn - 1, index);//最长等级
            return worklactivity_cn[index];
        }
    }
    /// <summary>
    /// Nineteen school activities, from studying through playground games to ball sports, indexed
    /// by SchoolActivityType. The Chinese table must stay in the same order.
    /// </summary>
    static SchoolActivityStruct[] schoolactivity_en = new SchoolActivityStruct[] {
        new SchoolActivityStruct(SchoolActivityType.activity_study,"Study hard","No attention is paid to what goes on outside the window, only to the books of the sages."),
        new SchoolActivityStruct(SchoolActivityType.activity_paiyipai,"You take one, I'll take one","You shoot one, I shoot one, a child in a plane; you shoot two, I shoot two, two children in pigtails"),
        new SchoolActivityStruct(SchoolActivityType.activity_dahuilang,"The Big Bad Wolf is coming","The teacher plays the Big Bad Wolf and the students play the lambs"),
        new SchoolActivityStruct(SchoolActivityType.activity_dunluobo,"Carrot Squat","White carrot squatting after white carrot squatting"),
        new SchoolActivityStruct(SchoolActivityType.activity_laoyinxiaoji,"Eagle catching a chick","One person is the ”eagle“, the head of the line is the “hen” and the rest are the “chicks”"),
        new SchoolActivityStruct(SchoolActivityType.activity_mutouren,"Wooden man","We are all wooden men, no talking, no moving, no walking, no laughing"),
        new SchoolActivityStruct(SchoolActivityType.activity_zuomicang,"Hide-and-seek","Blindfolded game of finding the hider"),
        new SchoolActivityStruct(SchoolActivityType.activity_diushoujuan,"Handkerchief toss","Throw, throw, throw the handkerchief, gently put it behind the child's back and don't tell him"),
        new SchoolActivityStruct(SchoolActivityType.activity_paomeizi,"Pick up girls","Before I met you, I was at peace with myself; after I met you, I am at peace with you"),
        new SchoolActivityStruct(SchoolActivityType.activity_paoshuaige,"Pick up a handsome guy","You'd better have nothing and then let me be all you have"),
        new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng,"Jump Rope","A sport game in which one or more people perform various jumps in a rope with a loop."),
        new SchoolActivityStruct(SchoolActivityType.activity_raokouling,"tongue twisters","The tongue twister is also known as the sharp tongue, the eating tongue and the arguing tongue. It is a traditional folk language game"),
        new SchoolActivityStruct(SchoolActivityType.activity_caimiyu,"Riddles","A cryptic expression that alludes to something or a text, etc. for speculation"),
        new SchoolActivityStruct(SchoolActivityType.activity_tijianzi,"Key kicker","It is a simple and easy fitness exercise and a traditional folk sport"),
        new SchoolActivityStruct(SchoolActivityType.activity_dadanzu,"Playing marbles","A children's game that became popular in the second half of the 20th century"),
        new SchoolActivityStruct(SchoolActivityType.activity_changge,"Singing","A beautiful sound in rhythmic tones for enjoyment"),
        new SchoolActivityStruct(SchoolActivityType.activity_lanqiu,"Basketball","A core Olympic sport, it is a hand-centred physical combat sport"),
        new SchoolActivityStruct(SchoolActivityType.activity_zuqiu,"Football","A foot-based sport in which the ball is controlled and dominated by the feet, known as the “world's number one sport”."),
        new SchoolActivityStruct(SchoolActivityType.activity_yumaoqiu,"Badminton","Badminton is a game that originated in India and was formed in England")
    };
    /// <summary>
    /// Chinese titles and descriptions matching schoolactivity_en row for row.
    /// </summary>
    static SchoolActivityStruct[] schoolactivity_cn = new SchoolActivityStruct[] {
        new SchoolActivityStruct(SchoolActivityType.activity_study,"努力学习","两耳不闻窗外事,一心只读圣贤书"),
        new SchoolActivityStruct(SchoolActivityType.activity_paiyipai,"你拍一我拍一","你拍一，我拍一，一个小孩坐飞机;你拍二，我拍二，两个小孩梳小辫"),
        new SchoolActivityStruct(SchoolActivityType.activity_dahuilang,"大灰狼来了","老师扮演大灰太狼，学生扮演小羊"),
        new SchoolActivityStruct(SchoolActivityType.activity_dunluobo,"萝卜蹲","白萝卜蹲白萝卜蹲完红萝卜蹲"),
        new SchoolActivityStruct(SchoolActivityType.activity_laoyinxiaoji,"老鹰抓小鸡","一人做“老鹰”，排头做“母鸡”，其余做“小鸡”"),
        new SchoolActivityStruct(SchoolActivityType.activity_mutouren,"木头人","我们都是木头人，不许说话不许动，不许走路不许笑！"),
        new SchoolActivityStruct(SchoolActivityType.activity_zuomicang,"捉迷藏","蒙住眼睛寻找躲藏者的游戏"),
        new SchoolActivityStruct(SchoolActivityType.activity_diushoujuan,"丢手绢","丢，丢，丢手绢，轻轻的放在小朋友的后面大家不要告诉他"),
        new SchoolActivityStruct(SchoolActivityType.activity_paomeizi,"泡妹子","没遇见你之前，我，随遇而安，遇见你之后，我，以你为安"),
        new SchoolActivityStruct(SchoolActivityType.activity_paoshuaige,"泡帅哥","你最好一无所有，然后让我做你的全部"),
        new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng,"跳绳","是一人或众人在一根环摆的绳中做各种跳跃动作的运动游戏"),
        new SchoolActivityStruct(SchoolActivityType.activity_raokouling,"绕口令","绕口令又称急口令、吃口令、拗口令等。是一种民间传统的语言游戏"),
        new SchoolActivityStruct(SchoolActivityType.activity_caimiyu,"猜谜语","指暗射事物或文字等供人猜测的隐语"),
        new SchoolActivityStruct(SchoolActivityType.activity_tijianzi,"踢键子","是一项简便易行的健身运动，是一项传统民间体育活动"),
        new SchoolActivityStruct(SchoolActivityType.activity_dadanzu,"打弹珠","一种流行于20世纪下半叶的儿童游戏"),
        new SchoolActivityStruct(SchoolActivityType.activity_changge,"唱歌","以有节奏的音调发出美妙的声音，给人以享受"),
        new SchoolActivityStruct(SchoolActivityType.activity_lanqiu,"篮球","是奥运会核心比赛项目，是以手为中心的身体对抗性体育运动"),
        new SchoolActivityStruct(SchoolActivityType.activity_zuqiu,"足球","是一项以脚为主，控制和支配球的体育运动项目,被称为“世界第一运动”"),
        new SchoolActivityStruct(SchoolActivityType.activity_yumaoqiu,"羽毛球","羽毛球运动是起源于印度，形成于英国")
    };
    /// <summary>
    /// Negative values give the study row and values past the end give the last sport.
    /// </summary>
    public static SchoolActivityStruct GetSchoolActivity(SchoolActivityType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = schoolactivity_en.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return schoolactivity_en[index];
        }
        int len_cn = schoolactivity_cn.Length;
        index = Mathf.Max(0, index);
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return schoolactivity_cn[index];
    }
    /// <summary>
    /// Twenty pets indexed by PetsType. The name column is in English, and the description column
    /// holds the same text as the Chinese table.
    /// </summary>
    static PetsInfoStruct[] petsinfoarr_en = new PetsInfoStruct[] {
        new PetsInfoStruct(PetsType.PetsType_tianyuanquan,"Chinese Field Dog","传统称呼为“土狗”，北方有的地方又叫“柴狗”，属于亟待拯救的本土犬种。现在城镇化也广泛把中华田园犬当作宠物狗"),
        new PetsInfoStruct(PetsType.PetsType_hashiqi,"Siberian Husky","西伯利亚雪橇犬（俄语：Сибирский хаски ， 英语：Siberian Husky  ）,  常见别名 哈士奇,昵称为二哈"),
        new PetsInfoStruct(PetsType.PetsType_jinmao,"Golden Retriever","金毛寻回犬是最常见的家犬之一它属于匀称、有力、活泼的一个犬种，表情友善，个性热情、机警、自信而且不怕生，性格讨人喜欢"),
        new PetsInfoStruct(PetsType.PetsType_songshu,"Squirrel","松鼠，隶属啮齿目松鼠科，泛指一大类尾巴上披有蓬松长毛的啮齿类动物，现存约有58属285种，分布遍及南极以外的各大洲"),
        new PetsInfoStruct(PetsType.PetsType_tuzi,"rabbit","具有管状长耳（耳长大于耳宽数倍），簇状短尾，比前肢长得多的强健后腿"),
        new PetsInfoStruct(PetsType.PetsType_mangshe,"Python bivittatus","蟒蛇（学名：Python bivittatus）是蟒科，蟒属大型爬行动物"),
        new PetsInfoStruct(PetsType.PetsType_mao,"cat","是全世界家庭中较为广泛的宠物，头圆、颜面部短，前肢五指，后肢四趾，趾端具锐利而弯曲的爪，爪能伸缩。夜行性"),
        new PetsInfoStruct(PetsType.PetsType_wugui,"Reeves' Turtle","乌龟（学名：Mauremys reevesii）是龟科、拟水龟属爬行动物，属半水半栖、半陆性爬行动物。"),
        new PetsInfoStruct(PetsType.PetsType_cangying,"House Fly","苍蝇是完全变态的昆虫，其繁殖力很强。苍蝇的食性非常复杂，属于杂食性蝇类，可以取食各种物质"),
        new PetsInfoStruct(PetsType.PetsType_konglong,"Dinosaur","恐龙（英文名：Dinosaur），是指三角龙，现代鸟类和梁龙最近的共同祖先及其所有后代"),
        new PetsInfoStruct(PetsType.PetsType_laohu,"Tiger","虎（学名：Panthera tigris ；英文名：Tiger）：是哺乳纲的大型猫科动物；四肢健壮有力；尾粗长，具黑色环纹，尾端黑色"),
        new PetsInfoStruct(PetsType.PetsType_mazha,"locusts","蝗虫，俗称“蚂蚱”，属直翅目，包括蚱总科（Tetrigoidea）、蜢总科（Eumastacoidea）、蝗总科（Locustoidea）的种类，全世界有超过10000种"),
        new PetsInfoStruct(PetsType.PetsType_ji,"Chicken","鸡是一种家禽，家鸡源出于野生的原鸡，其驯化历史至少约4000年，但直到1800年前后鸡肉和鸡蛋才成为大量生产的商品"),
        new PetsInfoStruct(PetsType.PetsType_laoshu,"Mouse","老鼠是哺乳纲、啮齿目、鼠科的啮齿类动物，俗称“耗子”，繁殖方式是胎生，是哺乳动物中繁殖最快、生存能力很强的动物。全世界有鼠类大约480种"),
        new PetsInfoStruct(PetsType.PetsType_long,"Loong","传说多为其能显能隐，能细能巨，能短能长。春分登天，秋分潜渊，呼风唤雨"),
        new PetsInfoStruct(PetsType.PetsType_ma,"horse","马在动物分类学中分类为：脊椎动物亚门、哺乳纲、奇蹄目、马科、马属、马。是一种草食性动物，现存家马和普氏野马两个亚种"),
        new PetsInfoStruct(PetsType.PetsType_niu,"Bovini","牛族（学名：Bovini）：是偶蹄目、牛科、牛亚科下的一族动物，通常俗称为“牛”，共有5属。大都是大到极大的草食性动物"),
        new PetsInfoStruct(PetsType.PetsType_wenzi,"mosquito","蚊（mosquito）属于双翅目（Diptera）、蚊科（Culicidae），又称“蚊子”，是最重要的医学昆虫类群"),
        new PetsInfoStruct(PetsType.PetsType_xiezi,"scorpion","蝎子是动物界节肢动物门蛛形纲蝎目种类的统称 [1]  ，蜘蛛亦同属蛛形纲。它们典型的特征包括瘦长的身体、螯、弯曲分段且带有毒刺的尾巴（后腹部）"),
        new PetsInfoStruct(PetsType.PetsType_zhu,"pig","猪（Pig、Swine）是一种脊椎动物、哺乳动物、家畜，也是古杂食类哺乳动物，主要分为家猪和野猪")
    };
    /// <summary>
    /// Chinese pet names and descriptions, in the same order as petsinfoarr_en.
    /// </summary>
    static PetsInfoStruct[] petsinfoarr_cn = new PetsInfoStruct[] {
        new PetsInfoStruct(PetsType.PetsType_tianyuanquan,"中华田园犬","传统称呼为“土狗”，北方有的地方又叫“柴狗”，属于亟待拯救的本土犬种。现在城镇化也广泛把中华田园犬当作宠物狗"),
        new PetsInfoStruct(PetsType.PetsType_hashiqi,"哈士奇","西伯利亚雪橇犬（俄语：Сибирский хаски ， 英语：Siberian Husky  ）,  常见别名 哈士奇,昵称为二哈"),
        new PetsInfoStruct(PetsType.PetsType_jinmao,"金毛寻回犬","金毛寻回犬是最常见的家犬之一它属于匀称、有力、活泼的一个犬种，表情友善，个性热情、机警、自信而且不怕生，性格讨人喜欢"),
        new PetsInfoStruct(PetsType.PetsType_songshu,"松鼠","松鼠，隶属啮齿目松鼠科，泛指一大类尾巴上披有蓬松长毛的啮齿类动物，现存约有58属285种，分布遍及南极以外的各大洲"),
        new PetsInfoStruct(PetsType.PetsType_tuzi,"兔子","具有管状长耳（耳长大于耳宽数倍），簇状短尾，比前肢长得多的强健后腿"),
        new PetsInfoStruct(PetsType.PetsType_mangshe,"蟒蛇","蟒蛇（学名：Python bivittatus）是蟒科，蟒属大型爬行动物"),
        new PetsInfoStruct(PetsType.PetsType_mao,"猫","是全世界家庭中较为广泛的宠物，头圆、颜面部短，前肢五指，后肢四趾，趾端具锐利而弯曲的爪，爪能伸缩。夜行性"),
        new PetsInfoStruct(PetsType.PetsType_wugui,"乌龟","乌龟（学名：Mauremys reevesii）是龟科、拟水龟属爬行动物，属半水半栖、半陆性爬行动物。"),
        new PetsInfoStruct(PetsType.PetsType_cangying,"苍蝇","苍蝇是完全变态的昆虫，其繁殖力很强。苍蝇的食性非常复杂，属于杂食性蝇类，可以取食各种物质"),
        new PetsInfoStruct(PetsType.PetsType_konglong,"恐龙","恐龙（英文名：Dinosaur），是指三角龙，现代鸟类和梁龙最近的共同祖先及其所有后代"),
        new PetsInfoStruct(PetsType.PetsType_laohu,"老虎","虎（学名：Panthera tigris ；英文名：Tiger）：是哺乳纲的大型猫科动物；四肢健壮有力；尾粗长，具黑色环纹，尾端黑色"),
        new PetsInfoStruct(PetsType.PetsType_mazha,"蚂蚱","蝗虫，俗称“蚂蚱”，属直翅目，包括蚱总科（Tetrigoidea）、蜢总科（Eumastacoidea）、蝗总科（Locustoidea）的种类，全世界有超过10000种"),
        new PetsInfoStruct(PetsType.PetsType_ji,"鸡","鸡是一种家禽，家鸡源出于野生的原鸡，其驯化历史至少约4000年，但直到1800年前后鸡肉和鸡蛋才成为大量生产的商品"),
        new PetsInfoStruct(PetsType.PetsType_laoshu,"老鼠","老鼠是哺乳纲、啮齿目、鼠科的啮齿类动物，俗称“耗子”，繁殖方式是胎生，是哺乳动物中繁殖最快、生存能力很强的动物。全世界有鼠类大约480种"),
        new PetsInfoStruct(PetsType.PetsType_long,"龙","传说多为其能显能隐，能细能巨，能短能长。春分登天，秋分潜渊，呼风唤雨"),
        new PetsInfoStruct(PetsType.PetsType_ma,"马","马在动物分类学中分类为：脊椎动物亚门、哺乳纲、奇蹄目、马科、马属、马。是一种草食性动物，现存家马和普氏野马两个亚种"),
        new PetsInfoStruct(PetsType.PetsType_niu,"牛","牛族（学名：Bovini）：是偶蹄目、牛科、牛亚科下的一族动物，通常俗称为“牛”，共有5属。大都是大到极大的草食性动物"),
        new PetsInfoStruct(PetsType.PetsType_wenzi,"蚊子","蚊（mosquito）属于双翅目（Diptera）、蚊科（Culicidae），又称“蚊子”，是最重要的医学昆虫类群"),
        new PetsInfoStruct(PetsType.PetsType_xiezi,"蝎子","蝎子是动物界节肢动物门蛛形纲蝎目种类的统称 [1]  ，蜘蛛亦同属蛛形纲。它们典型的特征包括瘦长的身体、螯、弯曲分段且带有毒刺的尾巴（后腹部）"),
        new PetsInfoStruct(PetsType.PetsType_zhu,"猪","猪（Pig、Swine）是一种脊椎动物、哺乳动物、家畜，也是古杂食类哺乳动物，主要分为家猪和野猪")
    };
    /// <summary>
    /// Clamped at both ends, so any PetsType value returns some pet.
    /// </summary>
    public static PetsInfoStruct GetPetsInfo(PetsType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = petsinfoarr_en.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return petsinfoarr_en[index];
        }
        int len_cn = petsinfoarr_cn.Length;
        index = Mathf.Max(0, index);
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return petsinfoarr_cn[index];
    }
    /// <summary>
    /// Ten business names indexed by ProduceType, used for companies the player can own.
    /// </summary>
    static string[] ProduceName_en = new string[] {
        "Love Cake Shop",
        "Supermarket",
        "Cowboy Clothing Factory",
        "Kryptonite Games Inc.",
        "SolvaBex Grand Hotel",
        "Super Hospital",
        "First-class schools",
        "Supercars",
        "Coal plants",
        "Oil companies"
    };
    /// <summary>
    /// Chinese business names, in the same order as ProduceName_en.
    /// </summary>
    static string[] ProduceName_cn = new string[] { "爱心蛋糕坊", "便民超市", "牛仔服装厂", "氪金游戏公司", "KakaKu大酒店", "超级医院", "一流学校", "超级跑车", "煤矿厂", "石油公司" };
    /// <summary>
    /// Same clamping pattern as the other two-language lookups: first row for negatives, last row
    /// for values past the end.
    /// </summary>
    public static string GetProduceName(ProduceType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = ProduceName_en.Length;
            index = Mathf.Max(0, index);
            index = Mathf.Min(len_en - 1, index);//最长等级
            return ProduceName_en[index];
        }
        int len_cn = ProduceName_cn.Length;
        index = Mathf.Max(0, index);
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return ProduceName_cn[index];
    }
    /// <summary>
    /// Eighteen properties with a price, a number that grows with the price, a name and an optional
    /// description; the villa rows pass string.Empty. There is only one table, in Chinese, so this
    /// lookup ignores the language setting.
    /// </summary>
    private static FangChanInfoStruct[] fangChanstu = new FangChanInfoStruct[]{
        new FangChanInfoStruct(FangChanType.FangChanType_taoyi,300000,5,"旭辉上城 一室一厅","建筑面积30㎡的一室一厅"),
                new FangChanInfoStruct(FangChanType.FangChanType_taoer,1100000,7,"天岳一号 二室一厅","建筑面积65㎡的二室一厅"),
                new FangChanInfoStruct(FangChanType.FangChanType_taosan,1500000,8,"现代城 三室一厅","建筑面积95㎡的三室一厅"),
                new FangChanInfoStruct(FangChanType.FangChanType_taosi,2000000,9,"滨江华府 四室一厅","建筑面积140㎡的四室一厅"),
                new FangChanInfoStruct(FangChanType.FangChanType_xinghe,5000000,11,"星河one别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_taohuayuan,8000000,12,"桃花源别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_guojishengtai,10000000,13,"国际生态新城别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_yuanshanxiaouan,15000000,14,"原山小院别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_feicuiwan,25000000,15,"翡翠湾别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_meiguiyuan,30000000,16,"玫瑰园别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_qushuifenghe,40000000,17,"曲水风和别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_jiuquhe,45000000,18,"九曲河别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_changtanyuanlu,60000000,19,"长滩原麓别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_tianyuanmuge,70000000,20,"田园牧歌别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_jinxiuxian,80000000,21,"锦绣玺岸别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_aerle,90000000,22,"阳光阿尔勒别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_zhongjuntianxi,100000000,23,"中俊天玺别墅",string.Empty),
                new FangChanInfoStruct(FangChanType.FangChanType_nanshanyuanzi,150000000,25,"南山院子别墅",string.Empty)
    };
    public static FangChanInfoStruct GetFangChanInfoStu(FangChanType type) {
        int index = (int)type;
        int len = fangChanstu.Length;
        // Only the upper end is clamped, so the FangChanType value must be non-negative. Large
        // values give the most expensive property.
        index = Mathf.Min(len - 1, index);//最长等级
        return fangChanstu[index];
    }
    /// <summary>
    /// Eight sports or games plus the unkonwstr row, indexed by YunDongType. The same values drive
    /// the per-sport rank methods further down.
    /// </summary>
    static string[] yunDongType_en = new string[] { "Running", "Chinese Chess", "Go", "Martial Arts", "Ping Pong", "Yoga", "Poker", "Mahjong", unkonwstr };
    static string[] yunDongType_cn = new string[] { "跑步", "中国象棋", "围棋", "武术", "乒乓球", "瑜伽", "扑克", "麻将", unkonwstr };
    /// <summary>
    /// Used by GetWorkTermType to name the sport in its goal text, so this order must match the
    /// YunDongType values that method derives.
    /// </summary>
    public static string GetYongDongType(YunDongType type) {
        int index = (int)type;
        // A negative type returns unkonwstr directly, because only the upper end is clamped below.
        if (index < 0) {
            return unkonwstr;
        }
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = yunDongType_en.Length;
            // An index past the eight sports lands on the trailing unkonwstr row.
            index = Mathf.Min(len_en - 1, index);//最长等级
            return yunDongType_en[index];
        }
        int len_cn = yunDongType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return yunDongType_cn[index];
    }
    /// <summary>
    /// One-sentence description for each sport, in YunDongType order, ending with unkonwstr as the
    /// fallback row.
    /// </summary>
    static string[] yunDongDes_en = new string[] { "Running is a convenient daily physical exercise method and is an effective way to exercise for aerobic breathing",
        "Chinese chess is a game of two-player competition that has a long history in China.",
        "Go, a strategic two-player game of chess, known in ancient China as “yi” and in the West as “Go”",
        "Martial arts is a technique inherited from ancient military warfare. It was practised to strengthen the body and to defend against enemy attacks.",
        "Table tennis is known as the ”national ball“ of China and is a popular ball sport worldwide.",
        "Yoga is a very ancient practice of energy knowledge, combining philosophy, science and art",
        "Poker is a popular worldwide paper toy that can be used for fun and gambling",
        "Mahjong is a game of chance invented in ancient China",
        unkonwstr
    };
    static string[] yunDongDes_cn = new string[] { "跑步是日常方便的一种体育锻炼方法，是有氧呼吸的有效运动方式",
        "中国象棋是起源于中国的一种棋，属于二人对抗性游戏，在中国有着悠久的历史",
        "围棋，一种策略型两人棋类游戏，中国古时称“弈”，西方名称“Go”",
        "武术是古代军事战争一种传承的技术。习武可以强身健体，亦可以防御敌人进攻",
        "乒乓球被称为中国的“国球”，是一种世界流行的球类体育项目",
        "瑜伽是一个非常古老的能量知识修炼方法，集哲学、科学和艺术于一身",
        "扑克是流行全世界的一种可娱乐可赌博的纸质玩具",
        "麻将是一种中国古发明的博弈游戏",
        unkonwstr
    };
    /// <summary>
    /// Same guards as GetYongDongType: negatives return unkonwstr and large values clamp onto the
    /// trailing unkonwstr row.
    /// </summary>
    public static string GetYongDongDes(YunDongType type) {
        int index = (int)type;
        if (index < 0) {
            return unkonwstr;
        }
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = yunDongDes_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return yunDongDes_en[index];
        }
        int len_cn = yunDongDes_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return yunDongDes_cn[index];
    }
    /// <summary>
    /// Thirty-four rows: "---" for no job at index 0, the 32 jobs at 1..32, and unkonwstr at 33.
    /// RandomWorkType draws only from 1..32. The last eight job rows match the eight YunDongType
    /// sports, in the same order.
    /// </summary>
    static string[] workType_en = new string[] {
        "---",
        "Chef",
        "General Workers",
        "Primary school teachers",
        "Junior school teachers",
        "High School Teachers",
        "University teachers",
        "University Professor",
        "Nurse",
        "Doctor",
        "Sales staff",
        "Sales Manager",
        "Department Manager",
        "Programmer",
        "Game Planning",
        "Artwork",
        "Drivers",
        "Civil Servants",
        "Cleaners",
        "Waiter",
        "Accounting",
        "Police",
        "Pornographer",
        "Game anchor",
        "Actor",
        "Marathon runners",
        "Chess Master",
        "Go Masters",
        "Martial Arts Master",
        "Table tennis national player",
        "Yoga Master",
        "Poker Master",
        "Mahjong Master",
        unkonwstr
    };
    /// <summary>
    /// Chinese job titles, in the same order as workType_en.
    /// </summary>
    static string[] workType_cn = new string[] {
        "---",
        "厨师",
        "普通工人",
        "小学老师",
        "初中老师",
        "高中老师",
        "大学老师",
        "大学教授",
        "护士",
        "医生",
        "销售人员",
        "销售经理",
        "部门经理",
        "程序员",
        "游戏策划",
        "美工",
        "司机",
        "公务员",
        "清洁工",
        "服务员",
        "会计",
        "治安管理员",
        "网络净化员",
        "游戏主播",
        "演员",
        "马拉松选手",
        "象棋大师",
        "围棋大师",
        "武术大师",
        "乒乓球国手",
        "瑜伽大师",
        "扑克大师",
        "麻将大师",
        unkonwstr
    };
    /// <summary>
    /// No negative guard, so only values of zero or more are valid. Large values clamp onto the
    /// unkonwstr row.
    /// </summary>
    public static string GetWorkType(WorkType type) {
        bool EN = Game.Instance.IsEnglish();
        int index = (int)type;
        if (EN) {
            int len_en = workType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return workType_en[index];
        }
        int len_cn = workType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return workType_cn[index];
    }
    /// <summary>
    /// Job descriptions, in the same order as workType_en. Row 0 describes having no job.
    /// </summary>
    static string[] workDesType_en = new string[] {
        "People who don't have a job are also loftily referred to as “freelancers”",
        "Those whose main occupation is cooking and whose main job is to prepare dishes",
        "Persons engaged in manual or skilled labour",
        "Teachers who teach primary school children",
        "Teachers who teach junior high school students",
        "Teacher who teaches high school students",
        "Teacher who teaches university students",
        "Teaching and education of university students",
        "White Angels working in hospitals as nursing staff",
        "A doctor who checks the pulse of patients in hospital夫",
        "Refers to personnel who conduct direct sales",
        "Refers to the manager of the person directly conducting the sale",
        "Managers who coordinate the deployment of resources within the department and within the enterprise",
        "Hair is inversely proportional to strength for staff working in game development",
        "Personnel in the video game development team responsible for gameplay, game balance, game levels, and story context",
        "A skilled person who processes and creates graphics, colours, tones, ideas, etc.",
        "means the person who drives and controls the vehicle",
        "Staff members who perform public duties in accordance with the law and whose salaries and benefits are covered by the state treasury",
        "Refers to workers in cleaning agencies, companies, public places",
        "A person who provides necessary services to guests in hotels, restaurants, KTVs, shopping malls and other food and entertainment establishments",
        "Reconciliation of bookkeeping vouchers, financial books, financial statements, economic accounting and supervision of personnel",
        "Street policing staff in accordance with defined criteria",
        "Special staff to maintain the online environment",
        "People who live-stream gaming videos for a living",
        "Refers to a performer who plays a role in the performing arts",
        "Runners in the marathon",
        "A character who plays chess very well",
        "A character who plays Go very well",
        "A figure of great martial arts prowess",
        "A very skilled table tennis character",
        "Yoga is a great character",
        "People who play poker very well",
        "People who play mahjong very well",
        unkonwstr
    };
    /// <summary>
    /// Chinese job descriptions, in the same row order as the other three job tables.
    /// </summary>
    static string[] workDesType_cn = new string[] {
        "没有工作的人，也高大上的称为“自由职业者”",
        "以烹饪为职业、以烹制菜点为主要工作内容的人",
        "从事体力或技术劳动的人",
        "对小学生进行教育教学的老师",
        "对初中生进行教育教学的老师",
        "对高中生进行教育教学的老师",
        "对大学生进行教育教学的老师",
        "对大学生生进行教育教学的教授",
        "在医院从事护理工作的白衣天使",
        "在医院为患者诊脉看病大夫",
        "指直接进行销售的人员",
        "指直接进行销售的人员的经理",
        "协调部门内和企业内的资源调配的管理人员",
        "从事游戏开发的工作人员,天天被玩家催更，头发与实力称反比，比如kakaku",
        "电子游戏开发团队中负责游戏玩法、游戏平衡性、游戏关卡、故事背景相关的人员",
        "是指对平面,色彩,基调,创意等进行加工和创作的技术人才",
        "指驾驶和控制车辆的人",
        "指依法履行公职、纳入国家行政编制、由国家财政负担工资福利的工作人员",
        "指清洁机构、公司、公众地方的工人",
        "指酒店、旅馆、饭店、KTV、商场等餐饮,娱乐场所里为客人提供必要服务的人员",
        "核对记账凭证、财务账簿、财务报表，从事经济核算和监督的人员",
        "按照确定标准设置的街道治安维护人员",
        "维护网络环境的特殊工作人员",
        "以直播游戏视频为生的人员",
        "指在表演艺术中扮演某个角色的表演者",
        "参加马拉松的选手",
        "下象棋很厉害的人物",
        "下围棋很厉害的人物",
        "武艺高强的人物",
        "乒乓球技术很高超的人物",
        "瑜伽很厉害的人物",
        "玩扑克很厉害的人物",
        "玩麻将很厉害的人物",
        unkonwstr
    };
    /// <summary>
    /// Negative types return unkonwstr before any index is used. Large values clamp onto the
    /// trailing unkonwstr row.
    /// </summary>
    public static string GetWorkDesType(WorkType type) {
        int index = (int)type;
        if (index < 0) {
            return unkonwstr;
        }
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = workDesType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return workDesType_en[index];
        }
        int len_cn = workDesType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return workDesType_cn[index];
    }
    /// <summary>
    /// Six quality grades, from free to special grade. GetSchoolMaxLvl reports this count, and
    /// GetSchoolNameStr uses it as the number of schools per school type.
    /// </summary>
    static string[] schoolLvlType_en = new string[] { "Free", "Junior", "General", "Intermediate", "Advanced", "Special grade" };
    static string[] schoolLvlType_cn = new string[] { "免费", "初级", "普通", "中级", "高级", "特级" };
    /// <summary>
    /// Five school stages plus unkonwstr, indexed by SchoolType.
    /// </summary>
    static string[] schoolType_en = new string[] { "Kindergarten", "Primary School", "Junior School", "High School", "University", unkonwstr };
    static string[] schoolType_cn = new string[] { "幼儿园", "小学", "中学", "高中", "大学", unkonwstr };
    /// <summary>
    /// Negative types return unkonwstr, and values past the five stages clamp onto the trailing
    /// unkonwstr row.
    /// </summary>
    public static string GetSchoolType(SchoolType type) {
        int index = (int)type;
        if (index < 0) {
            return unkonwstr;
        }
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = schoolType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return schoolType_en[index];
        }
        int len_cn = schoolType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return schoolType_cn[index];
    }
    public static int GetWorkMaxLvl() {
        // The same fixed cap of 30 job levels for both languages.
        return 30;
    }
    /// <summary>
    /// lvl must be non-negative. Values above 5 read the top grade.
    /// </summary>
    public static string GetSchoolLvlStr(int lvl) {
        bool EN = Game.Instance.IsEnglish();
        int index = lvl;
        if (EN) {
            int len_en = schoolLvlType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return schoolLvlType_en[index];
        }
        int len_cn = schoolLvlType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return schoolLvlType_cn[index];
    }
    /// <summary>
    /// Returns the number of grades (6), not the highest index, so valid levels run from 0 to 5.
    /// </summary>
    public static int GetSchoolMaxLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return schoolLvlType_en.Length;
        }
        return schoolLvlType_cn.Length;
    }
    /// <summary>
    /// Thirty school names in five blocks of six, one block per school stage and one name per grade
    /// within the block. GetSchoolNameStr relies on this layout.
    /// </summary>
    static string[] schoolNameType_en = new string[] {
        "Lian Xin Yuan Kindergarten",
        "Kai Cheuk Nursery Kindergarten",
        "Lepidor Kindergarten",
        "Haber Valley Kindergarten",
        "Corbemi Kindergarten",
        "The Noble Mujin Kindergarten",
        "Hanchen Primary School",
        "Wai Shao Primary School",
        "St. Ché Primary School",
        "Evian Small Primary School",
        "Samu Primary School",
        "Bar-Old Noble Primary School",
        "Ellis Junior School",
        "Shi Xiaochuan Junior School",
        "Bar-Old Junior School",
        "Moe Lois Junior School",
        "Ryukhi Wing Junior School",
        "Loyola Noble Junior School",
        "Colorado High School",
        "Shinya Hira High School",
        "Lobedore High School",
        "Haber Valley High School",
        "Corbemi High School",
        "Vandana Noble High School",
        "Ilanzura University",
        "Dream Jane University",
        "Canggu University",
        "ice emperor university",
        "Sugra University",
        "Sakura Noble University"
    };
    /// <summary>
    /// Chinese names in the same five-by-six layout as schoolNameType_en.
    /// </summary>
    static string[] schoolNameType_cn = new string[] { "连心园幼儿园", "启卓幼儿园", "乐贝多幼儿园", "哈贝谷幼儿园", "柯贝米幼儿园", "穆瑾贵族幼儿园",
                                                        "翰辰小学", "怀少小学", "圣哲小学", "逸云小学", "塞缪小学", "巴奥德贵族小学",
                                                        "艾莉丝初中", "石小川初中", "巴奥德初中", "萌露伊丝初中", "琉希翼初中", "璎珞贵族初中",
                                                        "科罗拉多高中", "信宥冥拉高中", "乐贝多高中", "哈贝谷高中", "柯贝米高中", "凡多纳贵族高中",
                                                        "伊兰樱大学", "梦简大学", "苍月大学", "冰帝大学", "苏格拉大学", "樱罗贵族大学"
    };
    public static string GetSchoolNameStr(SchoolType type, int lvl) {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int n = schoolLvlType_en.Length;
            int index = (int)type;
            // Flattens the stage and grade into one position. For example, type value 2 with lvl 3
            // gives 2*6+3 = 15, the fourth name in the third block. A lvl of 6 or more would spill
            // into the next stage's block, so lvl should stay within 0..5.
            int finalindex = index * n + lvl;
            int len_en = schoolNameType_en.Length;
            // Values past the end give the last university name. Negative results are not clamped.
            finalindex = Mathf.Min(len_en - 1, finalindex);//最长等级
            return schoolNameType_en[finalindex];
        }
        int m = schoolLvlType_cn.Length;
        int index2 = (int)type;
        int finalindex2 = index2 * m + lvl;
        int len_cn = schoolNameType_cn.Length;
        finalindex2 = Mathf.Min(len_cn - 1, finalindex2);//最长等级
        return schoolNameType_cn[finalindex2];
    }
    /// <summary>
    /// One description per grade, in the same order as schoolLvlType_en.
    /// </summary>
    static string[] schoolLvDesType_en = new string[] { "Very average quality of teaching",
                                                        "A school with very average teaching quality",
                                                        "Schools where the quality of teaching is generally adequate to meet normal requirements",
                                                        "Schools with good quality teaching",
                                                        "Schools with excellent teaching quality",
                                                        "One of the highest quality schools in the world for maximising student potential" };
    static string[] schoolLvDesType_cn = new string[] { "教学质量很普通的学校",
                                                        "教学质量很一般的学校",
                                                        "教学质量基本可以满足正常要求的学校",
                                                        "教学质量良好的学校",
                                                        "教学质量优秀的学校",
                                                        "教学质量全球数一数二的学校，可最大化提升学生潜力"};
    /// <summary>
    /// lvl must be non-negative. Levels above 5 read the top-grade description.
    /// </summary>
    public static string GetSchoolLvlDestr(int lvl) {
        int index = lvl;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = schoolLvDesType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return schoolLvDesType_en[index];
        }
        int len_cn = schoolLvDesType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return schoolLvDesType_cn[index];
    }
    /// <summary>
    /// Education levels from none to university, plus unkonwstr, indexed by XueLiType.
    /// </summary>
    static string[] xueliType_en = new string[] { "none",
        "Kindergarten education",
        "Primary education",
        "junior School education",
        "High School education",
        "University education",
        unkonwstr
    };
    static string[] xueliType_cn = new string[] { "无", "幼儿园", "小学", "初中", "高中", "本科", unkonwstr };
    /// <summary>
    /// Values past the six levels clamp onto the trailing unkonwstr row. Negative values are not
    /// guarded.
    /// </summary>
    public static string GetXueLiType(XueLiType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = xueliType_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return xueliType_en[index];
        }
        int len_cn = xueliType_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return xueliType_cn[index];
    }

    /// <summary>
    /// Bill categories exist only in Chinese, so GetBillType returns Chinese text whatever the
    /// language.
    /// </summary>
    static string[] billType = new string[] {
        "日常生活开销",
        "工资",
        "奖金",
        "学费",
        "其他收入",
        "奶粉钱",
        unkonwstr};
    /// <summary>
    /// Only the upper end is clamped. Large BillType values return unkonwstr.
    /// </summary>
    public static string GetBillType(BillType type) {
        int index = (int)type;
        int len_cn = billType.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return billType[index];
    }

    /// <summary>
    /// The seven person attributes plus unkonwstr, indexed by PeoAttr. The first seven rows repeat
    /// the first seven WorkTermType labels.
    /// </summary>
    static string[] peoAttrname_en = new string[] { "EQ", "IQ", "Looks", "Moral", "Health", "Fame", "Mood", unkonwstr };
    static string[] peoAttrname_cn = new string[] { "情商", "智商", "颜值", "良心", "健康", "名声", "心情", unkonwstr };
    /// <summary>
    /// Large values return unkonwstr. Negative values are not guarded.
    /// </summary>
    public static string PeoAttrName(PeoAttr type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = peoAttrname_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return peoAttrname_en[index];
        }
        int len_cn = peoAttrname_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return peoAttrname_cn[index];
    }
    /// <summary>
    /// Only four attributes for pets: IQ, looks, health and mood, plus unkonwstr.
    /// </summary>
    static string[] petsAttrname_en = new string[] { "IQ", "Looks", "Health", "Mood", unkonwstr };
    static string[] petsAttrname_cn = new string[] { "智商", "颜值", "健康", "心情", unkonwstr };
    public static string PetsAttrName(PetsAttr type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = petsAttrname_en.Length;
            index = Mathf.Min(len_en - 1, index);//最长等级
            return petsAttrname_en[index];
        }
        int len_cn = petsAttrname_cn.Length;
        index = Mathf.Min(len_cn - 1, index);//最长等级
        return petsAttrname_cn[index];
    }
    /// <summary>
    /// Builds a bracketed summary of attribute changes that starts on a new line. Each entry is
    /// added as two spaces, the attribute name, the arrow from LgManager.GetArrow and the absolute
    /// amount. An empty list gives "\n( ) ".
    /// </summary>
    public static string PeoAttrChange(List<PeoAttrInfo> infoList, int type = 0) {
        string ret = "\n( ";
        if (type == 1) {
            // With type 1, the opening bracket is followed by the term for children (the
            // ChengHuType_zilv row) instead of a space, so the summary is read as changes to the
            // children.
            ret = string.Format("\n({0}", GetChengHu(ChengHuType.ChengHuType_zilv));
        }
        for (int i = 0; i < infoList.Count; i++) {
            PeoAttrInfo info = infoList[i];
            // The sign of num is passed only to GetArrow, after truncation to int; the amount
            // shown is Mathf.Abs(num). For example, a change of -5 shows GetArrow(-5) followed by
            // 5.
            ret = string.Format("{0}  {1}{2}{3}", ret, PeoAttrName(info.peoAttr), LgManager.GetArrow((int)info.num), Mathf.Abs(info.num));
        }
        ret += ") ";
        return ret;
    }
    /// <summary>
    /// Same format as PeoAttrChange, but with pet attribute names and without the type-1 prefix.
    /// </summary>
    public static string PetsAttrChange(List<PetsAttrInfo> infoList) {
        string ret = "\n( ";
        for (int i = 0; i < infoList.Count; i++) {
            PetsAttrInfo info = infoList[i];
            ret = string.Format("{0}  {1}{2}{3}", ret, PetsAttrName(info.petsAttr), LgManager.GetArrow((int)info.num), Mathf.Abs(info.num));
        }
        ret += ") ";
        return ret;
    }


    /// <summary>
    /// Twenty-seven birthplaces plus unkonwstr at index 27, indexed by PlaceType. RandomPlace draws
    /// only 0..26, so a random birthplace is never the unknown row.
    /// </summary>
    static string[] placename_en = new string[]{
                    "HeBei",
                    "ShanXi",
                    "LiaoNing",
                    "JiLin",
                    "HeiLongJiang",
                    "JiangSu",
                    "ZheJiang",
                    "AnHui",
                    "FuJian",
                    "JiangXi",
                    "ShanDong",
                    "HeNan",
                    "HuBei",
                    "HuNan",
                    "GuangDong",
                    "HaiNan",
                    "SiChuan",
                    "GuiZhou",
                    "YunNan",
                    "ShanXi",
                    "GanSu",
                    "QingHai",
                    "TaiWan",
                    "BeiJing",
                    "TianJing",
                    "SHangHai",
                    "Chongqing",
                    unkonwstr
    };
    static string[] placename_cn = new string[]{
                    "河北",
                    "山西",
                    "辽宁",
                    "吉林",
                    "黑龙江",
                    "江苏",
                    "浙江",
                    "安徽",
                    "福建",
                    "江西",
                    "山东",
                    "河南",
                    "湖北",
                    "湖南",
                    "广东",
                    "海南",
                    "四川",
                    "贵州",
                    "云南",
                    "陕西",
                    "甘肃",
                    "青海",
                    "台湾",
                    "北京",
                    "天津",
                    "上海",
                    "重庆",
                    unkonwstr
    };
    /// <summary>
    /// Large values clamp onto the unkonwstr row. No negative guard.
    /// </summary>
    public static string PlaceName(PlaceType type) {
        int index = (int)type;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = placename_en.Length;
            index = Mathf.Min(len_en - 1, index);
            return placename_en[index];
        }
        int len_cn = placename_cn.Length;
        index = Mathf.Min(len_cn - 1, index);
        return placename_cn[index];
    }
    /// <summary>
    /// Maps each star sign to a path string under "xingzuo/". Any value the switch does not list,
    /// including the unknown value, returns string.Empty.
    /// </summary>
    public static string GetXZFile(XingZuo type) {
        string ret = string.Empty;
        switch (type) {
            case XingZuo.XingZuo_shuiping:
                ret = "xingzuo/shuipingzuo";
                break;
            case XingZuo.XingZuo_shuangyu:
                ret = "xingzuo/shuangyuzuo";
                break;
            case XingZuo.XingZuo_baiyang:
                ret = "xingzuo/baiyangzuo";
                break;
            case XingZuo.XingZuo_jinniu:
                ret = "xingzuo/jinniuzuo";
                break;
            case XingZuo.XingZuo_shuangzi:
                ret = "xingzuo/shuangzizuo";
                break;
            case XingZuo.XingZuo_juxie:
                ret = "xingzuo/juxiezuo";
                break;
            case XingZuo.XingZuo_shizi:
                ret = "xingzuo/shizizuo";
                break;
            case XingZuo.XingZuo_chunv:
                ret = "xingzuo/chunvzuo";
                break;
            case XingZuo.XingZuo_tiancheng:
                ret = "xingzuo/tianpingzuo";
                break;
            case XingZuo.XingZuo_tianxie:
                ret = "xingzuo/tianxiezuo";
                break;
            case XingZuo.XingZuo_sheshou:
                ret = "xingzuo/sheshouzuo";
                break;
            case XingZuo.XingZuo_mojie:
                ret = "xingzuo/mojiezuo";
                break;
        }
        return ret;
    }

    /// <summary>
    /// Twelve sign names plus unkonwstr, in the order GetXingZuo returns them: Aquarius is index 0
    /// and Capricorn index 11.
    /// </summary>
    static string[] xingzuoname_en = new string[] {
            "Aquarius",//xingzuo_shuiping
            "Pisces",//xingzuo_shuangyu
            "Aries",//xingzuo_baiyang
            "Taurus",//xingzuo_jinniu
            "Gemini",//xingzuo_shuangzi
            "Cancer",//xingzuo_juxie
            "Leo",//xingzuo_shizi
            "Virgo",//xingzuo_chunv
            "Libra",//xingzuo_tiancheng
            "Scorpio",//xingzuo_tianxie
            "Sagittarius",//xingzuo_sheshou
            "Capricorn" ,//xingzuo_mojie
            unkonwstr
    };
    static string[] xingzuoname_cn = new string[] {
            "水瓶座",//xingzuo_shuiping
            "双鱼座",//xingzuo_shuangyu
            "白羊座",//xingzuo_baiyang
            "金牛座",//xingzuo_jinniu
            "双子座",//xingzuo_shuangzi
            "巨蟹座",//xingzuo_juxie
            "狮子座",//xingzuo_shizi
            "处女座",//xingzuo_chunv
            "天秤座",//xingzuo_tiancheng
            "天蝎座",//xingzuo_tianxie
            "射手座",//xingzuo_sheshou
            "摩羯座" ,//xingzuo_mojie
            unkonwstr
    };

    /// <summary>
    /// Large values clamp onto the trailing unkonwstr row.
    /// </summary>
    public static string XingZuoName(XingZuo type) {
        bool EN = Game.Instance.IsEnglish();
        int index = (int)type;
        if (EN) {
            int len_en = xingzuoname_en.Length;
            index = Mathf.Min(len_en - 1, index);
            return xingzuoname_en[index];
        }
        int len_cn = xingzuoname_cn.Length;
        index = Mathf.Min(len_cn - 1, index);
        return xingzuoname_cn[index];
    }

    /// <summary>
    /// Twelve sign descriptions with no unknown row, in the same sign order as xingzuoname_en.
    /// </summary>
    static string[] xingzuodes_en = new string[] {
            "Ruled by shocking Uranus, Aquarius is very much epitomes the planet that inspires it. This sign has astonishing intellectual and communication skill.",
            "Pisces is a Water element. Ruled by mystical Neptune, This sign is extremely receptive, compassionate, and other-directed.",
            "The fire element of Arise brings assertive “I” energy.",
            "The Earth element of Taurus brings strength and the desire for solid ground form and structure.",
            "The Air element of Gemini brings communication, intellect and speed.",
            "Cancer’s element is Water. Symbolic of the emotions, water signs need to give and receive.",
            "Leo is Fire to the core! Fire brings a desire to create, innovate, and lead.",
            "Ruled by shape-shifting Mercury, Virgo works hard to stability.",
            "Libra represents the Air element. It is a sign that is more extroverted and active. ",
            "Scorpio is a Water element, and this makes it a somewhat enigmatic sign.",
            "Sagittarius is Fire energy. This is a very active, extroverted sign.",
            "Capricorn is the leader of the Earth signs. Here is a stabilizing force, one of the hardest-working signs of the Zodiac."
    };
    /// <summary>
    /// Chinese descriptions in the same order as xingzuodes_en.
    /// </summary>
    static string[] xingzuodes_cn = new string[] {
            "我的骄傲不允许我把这段崩溃的日子告诉别人，只有我自己知道，我和从前判若两人。\n再大大咧咧的人也会难过呀，就像下了很大的雨，别人在等伞，而我在等雨停。",
            "何其幸运 遇见你 \n人一旦悟透了，就会变得沉默，不是没有了与人相处的能力，而是没有了与人逢场作戏的兴趣。",
            "有偏差的时候，就好好睡一觉，不用太责怪自己，我知道你也是很努力才走到这里的。\n所有的道理，如果不是自己悟出来的，谁告诉你也没用，有些事情只有自己经历了才知道。",
            "我还是喜欢我那几个不着调的老朋友，不常见面，有事有空就联系，没事就人间蒸发，这种感情不需要维持，但是足够铁。\n那些对不起，就像机场延误的一句抱歉，就像打开瓶盖的谢谢惠顾，都是空伐无意义的礼貌用语。",
            "我特别喜欢不分青红皂白站在我这边的人，而不是动不动就给我讲大道理，谁不喜欢被人撑腰的感觉。\n缺爱的女孩子是谈不好恋爱的，明明在乎的要死，眼泪都要溢出来了还要是没事，她需要的安全感不是一般男孩子能给的起的。",
            "凡事看的太透，人间便无趣了，该来的都会来，该走的也都会走，别抗拒，别挽留，太注重细节的人注定了不会快乐。\n我什么苦都能吃，唯独吃不了委屈，一句话，一个动作，一个眼神 伤到我，我就会离开，不为什么，就因为我不想受这个委屈。",
            "狮子嘴硬心软，外表坚强，内心脆弱，自尊心强，说话很直，甚至自己被伤的狼狈不堪，也要装作若无其事的样子。\n想要的安全感不是行程必备，而是自觉，更是下意识的惦记关心和细节里的温柔，有心者不用交，无心者教不会。",
            "大家好像总是凭直觉去喜欢一个人，然后又因为熟悉对方后不是自己预期的样子而心灰意冷。\n我不是故意不快乐让别人扫兴的，我只是很容易不快乐。",
            "我说了这件事让我很介意很难受，你听了还是不改，那我就换掉你，你不能让我开心，就不要妨碍我快乐。\n你说空想一个人的时候也能红了眼眶那是有多遗憾啊。",
            "当天蝎这个冰箱主动问你在干嘛，其实想表达的是：我TM有点想你，你怎么没主动找我。\n有人认为我很腼腆，安静或者无聊，不 爷只是不喜欢他们而已。",
            "我介意的从来不是你晚回我消息，而是很多次失望后的怀疑，你的忽略和怠慢，总让我无法确定在你心里的位置。\n如果射手座的人突然安静了，那她一定是在逼自己放弃你。",
            "如果你想听实话，就听摩羯和你单独在一起的时候说的话。\n除非我想，不然谁都捂不热我，什么事都明白的人，最温柔也最冷漠。"
    };
    /// <summary>
    /// Values past the end clamp to row 11 and return Capricorn's text, since these tables have no
    /// unknown row.
    /// </summary>
    public static string GetXingZuoDes(XingZuo xz) {
        int index = (int)xz;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len_en = xingzuodes_en.Length;
            index = Mathf.Min(len_en - 1, index);
            return xingzuodes_en[index];
        }
        int len_cn = xingzuodes_cn.Length;
        index = Mathf.Min(len_cn - 1, index);
        return xingzuodes_cn[index];
    }


    /// <summary>
    /// 随机出生地
    /// </summary>
    public static PlaceType RandomPlace() {
        // Integer Random.Range excludes 27, so values 0..26 are drawn, each real place with equal
        // odds.
        int index = UnityEngine.Random.Range(0, 27);
        return (PlaceType)index;
    }
    //获取星座
    public static XingZuo GetXingZuo(int day) {
        // Wraps the day into one 360-day year. C#'s % keeps the sign of a negative day, so a
        // negative day matches no range below and falls through to Capricorn.
        day %= 360;
        List<XingZuoTime> timeList = new List<XingZuoTime>();
        // Each range is given as month and day and converted below into days of a 30-day-month
        // year. The eleven ranges cover days 21 to 351 with no gaps.
        timeList.Add(new XingZuoTime(1, 21, 2, 19));
        timeList.Add(new XingZuoTime(2, 20, 3, 20));
        timeList.Add(new XingZuoTime(3, 21, 4, 20));
        timeList.Add(new XingZuoTime(4, 21, 5, 21));
        timeList.Add(new XingZuoTime(5, 22, 6, 21));
        timeList.Add(new XingZuoTime(6, 22, 7, 22));
        timeList.Add(new XingZuoTime(7, 23, 8, 23));
        timeList.Add(new XingZuoTime(8, 24, 9, 23));
        timeList.Add(new XingZuoTime(9, 24, 10, 23));
        timeList.Add(new XingZuoTime(10, 24, 11, 22));
        timeList.Add(new XingZuoTime(11, 23, 12, 21));
        for (int i = 0; i < timeList.Count; i++) {
            XingZuoTime info = timeList[i];
            // For example, row 0 runs from (1-1)*30+21 = 21 to (2-1)*30+19 = 49. Day 400 wraps to
            // 40, which falls in that range.
            int beginDay = (info.month0 - 1) * 30 + info.day0;
            int endDay = (info.month1 - 1) * 30 + info.day1;
            if (beginDay <= day && day <= endDay) {
                // The list position becomes the XingZuo value, so the rows must stay in the same
                // order as that enum.
                return (XingZuo)i;
            }
        }
        // Days 0..20 and 352..359 match no row and return Capricorn, whose range wraps across the
        // year boundary.
        return XingZuo.XingZuo_mojie;
    }

    //跑步
    static string[] paobuname_en = new string[] {
            "Junior runners",
            "Intermediate runners",
            "Advanced runners",
            "Top Runners",
            "Ultra Runner",
            "Whizzer",
            "Nova",
            "Spectra",
            "Silver Surfer",
            "Quicksilver",
            "Captain Marvel",
            "The Runner"
    };//12
    /// <summary>
    /// Twelve running titles, each later split into three sub-levels.
    /// </summary>
    static string[] paobuname_cn = new string[] { "初级跑者", "中级跑者", "高级跑者", "顶级跑者", "超凡跑者", "风速侠", "新星", "光谱", "银影侠", "快银", "惊奇队长", "奔跑者" };
    public static int GetMaxPaoBuLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            // 12 titles × 3 sub-levels gives 36 levels, numbered 0..35.
            return paobuname_en.Length * 3;
        } else {
            return paobuname_cn.Length * 3;
        }
    }
    public static string PaoBuName(int lvl) {
        // Levels above 35 read as the top title. lvl must be non-negative, because a negative
        // remainder would index outside the three-entry suffix array.
        lvl = Mathf.Min(GetMaxPaoBuLvl() - 1, lvl);
        string[] fixarr = { "Ⅰ", "Ⅱ", "Ⅲ" };//3
        int n = fixarr.Length;
        // For example, lvl 7 gives title index 7/3 = 2 and remainder 1, so the third title gets
        // suffix Ⅱ.
        int index = lvl / n;
        int remain = lvl % n;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            int len = paobuname_en.Length;
            index = Mathf.Min(len - 1, index);
            return paobuname_en[index] + " " + fixarr[remain];
        } else {
            int len = paobuname_cn.Length;
            index = Mathf.Min(len - 1, index);
            return paobuname_cn[index] + " " + fixarr[remain];
        }
    }
    //象棋
    public static int GetMaxXiqngQiLvl() {
        // Forty-five levels split 9 + 27 + 9 across the three tiers in xiangqiname.
        return 45;
    }
    static string[] xiangqiname_en = new string[]{
        "Apprentices",
        "Amateur",
        "Godly"
    };
    /// <summary>
    /// Tier prefixes for chess ranks; XiangQiName appends "{major}-{minor}" directly after them.
    /// </summary>
    static string[] xiangqiname_cn = new string[] { "学", "业", "神" };
    public static string XiangQiName(int lvl) {
        // Levels above 44 read as the top rank.
        lvl = Mathf.Min(GetMaxXiqngQiLvl() - 1, lvl);
        string fixStr = "{0}{1}-{2}";
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            if (lvl < 9) {//0-8
                int index = lvl;
                // Each tier counts in groups of three: the first number is index/3+1 and the
                // second index%3+1. For example, lvl 5 gives "Apprentices2-3".
                return string.Format(fixStr, xiangqiname_en[0], index / 3 + 1, index % 3 + 1);
            } else if (lvl < 36) {//9-35
                int index = lvl - 9;
                // The middle tier has 27 levels, so its first number runs from 1 to 9. For
                // example, lvl 20 gives index 11 and "Amateur4-3".
                return string.Format(fixStr, xiangqiname_en[1], index / 3 + 1, index % 3 + 1);
            } else {//36-44
                // Levels 36..44 restart the count, so lvl 40 gives index 4 and "Godly2-2".
                int index = lvl - 36;
                return string.Format(fixStr, xiangqiname_en[2], index / 3 + 1, index % 3 + 1);
            }
        } else {
            if (lvl < 9) {//0-8
                int index = lvl;
                return string.Format(fixStr, xiangqiname_cn[0], index / 3 + 1, index % 3 + 1);
            } else if (lvl < 36) {//9-35
                int index = lvl - 9;
                return string.Format(fixStr, xiangqiname_cn[1], index / 3 + 1, index % 3 + 1);
            } else {//36-44
                int index = lvl - 36;
                return string.Format(fixStr, xiangqiname_cn[2], index / 3 + 1, index % 3 + 1);
            }
        }
    }
    //围棋
    public static int GetMaxWeiQiLvl() {
        return 17;//业余8 专业9
    }
    static string[] weiqiname_en = new string[] {
        "Amateur Level {0}",
        "Professional Level {0}"
    };//8+9=17
    /// <summary>
    /// Chinese amateur and professional rank formats; {0} takes a number counted from 1.
    /// </summary>
    static string[] weiqiname_cn = new string[] { "业余{0}级", "专业{0}段" };
    public static string WeiQiName(int lvl) {
        // Levels above 16 read as the top professional rank.
        lvl = Mathf.Min(GetMaxWeiQiLvl() - 1, lvl);
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            if (lvl < 8) {//0-7
                int index = lvl;
                // Levels 0..7 become amateur ranks 1..8.
                return string.Format(weiqiname_en[0], index + 1);
            } else {//8-16
                // Levels 8..16 restart at 1. For example, lvl 10 gives "Professional Level 3".
                int index = lvl - 8;
                return string.Format(weiqiname_en[1], index + 1);
            }
        } else {
            if (lvl < 8) {//0-7
                int index = lvl;
                return string.Format(weiqiname_cn[0], index + 1);
            } else {//8-16
                int index = lvl - 8;
                return string.Format(weiqiname_cn[1], index + 1);
            }
        }
    }
    //麻将
    public static int GetMaxMaJiangLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            // Seven tiers × 5 sub-levels gives 35 levels, numbered 0..34.
            return majiangname_en.Length * 5;
        }
        return majiangname_cn.Length * 5;
    }
    static string[] majiangname_en = new string[] {
        "Novice Level {0}",
        "Elite Level {0}",
        "Highly skilled level {0}",
        "Connoisseur Level {0}",
        "Master Level {0}",
        "King Level {0}",
        "Sparrow God Level {0}"
    };//7
    static string[] majiangname_cn = new string[] { "新手{0}级", "精英{0}级", "高手{0}级", "行家{0}级", "大师{0}级", "王者{0}级", "雀神{0}级" };
    public static string MaJiangName(int lvl) {
        // Levels above 34 read as the top rank. Five sub-levels per tier: lvl 12 gives tier 2 and
        // sub-level 3, "Highly skilled level 3".
        lvl = Mathf.Min(GetMaxMaJiangLvl() - 1, lvl);
        int index = lvl / 5;
        int remain = lvl % 5;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return string.Format(majiangname_en[index], remain + 1);
        }
        return string.Format(majiangname_cn[index], remain + 1);
    }
    /// <summary>
    /// Returns the number of titles (37), so valid levels are 0..36.
    /// </summary>
    public static int GetMaxDiZhuLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return dizhuname_en.Length;
        }
        return dizhuname_cn.Length;
    }
    /// <summary>
    /// English titles are placeholders numbered lvl_1 to lvl_37. They line up one to one with the
    /// Chinese titles below.
    /// </summary>
    static string[] dizhuname_en = new string[] {
        "lvl_1",
        "lvl_2",
        "lvl_3",
        "lvl_4",
        "lvl_5",
        "lvl_6",
        "lvl_7",
        "lvl_8",
        "lvl_9",
        "lvl_10",
        "lvl_11",
        "lvl_12",
        "lvl_13",
        "lvl_14",
        "lvl_15",
        "lvl_16",
        "lvl_17",
        "lvl_18",
        "lvl_19",
        "lvl_20",
        "lvl_21",
        "lvl_22",
        "lvl_23",
        "lvl_24",
        "lvl_25",
        "lvl_26",
        "lvl_27",
        "lvl_28",
        "lvl_29",
        "lvl_30",
        "lvl_31",
        "lvl_32",
        "lvl_33",
        "lvl_34",
        "lvl_35",
        "lvl_36",
        "lvl_37"
    };
    /// <summary>
    /// Thirty-seven Chinese titles, one per level, with no sub-levels.
    /// </summary>
    static string[] dizhuname_cn = new string[] {
        "新手",
        "包身工",
        "短工",
        "长工",
        "中农",
        "富农",
        "掌柜",
        "商人",
        "小财主",
        "大财主",
        "县尉",
        "县丞",
        "县令",
        "通判",
        "主事",
        "知府",
        "员外郎",
        "郎中",
        "侍郎",
        "巡抚",
        "总督",
        "尚书",
        "大学士",
        "太保",
        "太傅",
        "太师",
        "三等伯",
        "二等伯",
        "一等伯",
        "三等候",
        "二等候",
        "一等候",
        "辅国公",
        "镇国公",
        "郡王",
        "亲王",
        "至尊"
    };
    public static string DizhuName(int lvl) {
        // Levels above 36 read as the last title. Nothing is formatted, and lvl must be
        // non-negative.
        lvl = Mathf.Min(GetMaxDiZhuLvl() - 1, lvl);
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return dizhuname_en[lvl];
        }
        return dizhuname_cn[lvl];
    }
    //武功
    public static int GetMaxWuGongLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            // Seven tiers × 9 sub-levels gives 63 levels, numbered 0..62.
            return wugonggname_en.Length * 9;
        }
        return wugonggname_cn.Length * 9;
    }
    static string[] wugonggname_en = new string[] {
        "Bronze Level {0}",
        "Silver Level {0}",
        "Gold Level {0}",
        "Platinum Level {0}",
        "Diamond Level {0}",
        "Master Level {0}",
        "Challenger Level {0}"
    };//7
    static string[] wugonggname_cn = new string[] { "后天{0}级", "先天{0}级", "宗师{0}级", "大宗师{0}级", "武道金丹{0}级", "元婴{0}级", "武道元神{0}级" };
    public static string WuGongName(int lvl) {
        bool EN = Game.Instance.IsEnglish();
        // Levels above 62 read as the top rank. For example, lvl 20 gives tier 2 and sub-level 3,
        // "Gold Level 3".
        lvl = Mathf.Min(GetMaxWuGongLvl() - 1, lvl);
        int index = lvl / 9;
        int remain = lvl % 9;
        if (EN) {
            return string.Format(wugonggname_en[index], remain + 1);
        }
        return string.Format(wugonggname_cn[index], remain + 1);
    }
    //乒乓球
    public static int GetMaxPingPangLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            // Six tiers × 9 sub-levels gives 54 levels, numbered 0..53.
            return pingpanggname_en.Length * 9;
        }
        return pingpanggname_cn.Length * 9;
    }
    static string[] pingpanggname_en = new string[] {
        "Bronze Level {0}",
        "Silver Level {0}",
        "Gold Level {0}",
        "Platinum Level {0}",
        "Diamond Level {0}",
        "Master Level {0}"
    };
    static string[] pingpanggname_cn = new string[] { "不入流{0}级", "三流{0}级", "二流{0}级", "一流{0}级", "绝顶高手{0}级", "绝世高手{0}级" };
    public static string PingPangName(int lvl) {
        bool EN = Game.Instance.IsEnglish();
        // Levels above 53 read as the top rank. For example, lvl 53 gives tier 5 and sub-level 9,
        // "Master Level 9".
        lvl = Mathf.Min(GetMaxPingPangLvl() - 1, lvl);
        int index = lvl / 9;
        int remain = lvl % 9;
        if (EN) {
            return string.Format(pingpanggname_en[index], remain + 1);
        }
        return string.Format(pingpanggname_cn[index], remain + 1);
    }
    //瑜伽
    public static int GetMaxYuJiaLvl() {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            // Ten tiers × 9 sub-levels gives 90 levels, numbered 0..89.
            return yujiagname_en.Length * 9;
        }
        return yujiagname_cn.Length * 9;
    }
    static string[] yujiagname_en = new string[] {
        "QiLiao Level {0}",
        "LanRen Level {0}",
        "ShenZhan Level{0}",
        "JianXie Level{0}",
        "AiHao Level {0}",
        "ChiMi Level {0}",
        "XiaoQiang Level {0}",
        "DaShen Level {0}",
        "GuoBao Level {0}",
        "ChuanShuo Level {0}"
    };
    static string[] yujiagname_cn = new string[] { "弃疗{0}级", "懒人{0}级", "伸展{0}级", "间歇{0}级", "爱好者{0}级", "痴迷{0}级", "小强{0}级", "大神{0}级", "国宝{0}级", "传说{0}级" };
    public static string YuJiaName(int lvl) {
        // Levels above 89 read as the top rank. For example, lvl 30 gives tier 3 and sub-level 4.
        lvl = Mathf.Min(GetMaxYuJiaLvl() - 1, lvl);
        int index = lvl / 9;
        int remain = lvl % 9;
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return string.Format(yujiagname_en[index], remain + 1);
        }
        return string.Format(yujiagname_cn[index], remain + 1);
    }

    /// <summary>
    /// Achievement rows indexed directly by the ChengJiuType value, so the row order must match the
    /// enum exactly. Some titles are just "{0}" and some descriptions hold {0} or {1}; these come
    /// back unformatted, so whoever displays them must supply the sport, title, sign or count.
    /// </summary>
    static ChengJiuInfoStruct[] ChengJiuInfoArr_en = new ChengJiuInfoStruct[] {
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_qs,"Eight Faces","Your child's birth EQ = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_zs,"Ice Smart","Your child's birth IQ = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_yz,"talented","Your child's birth Looks = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_lx,"Goodness and charity","Your child's birth Moral = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_jk,"Steel and iron","Your child's birth Health = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_ms,"Famous all over the world","Your child's birth Fame = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_xq,"Enjoying yourself","Your child's birth Mood = 255"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_attr_all,"Once in a thousand years","Your child is born with all attributes = 255"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work1,"Self-reliance 0","Landing the {0}th job of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work10,"Self-reliance 1","Landing the {0}th job of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work20,"Self-reliance 2","Landing the {0}th job of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work50,"Self-reliance 3","Landing the {0}th job of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work100,"Self-reliance 4","Landing the {0}th job of your life"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl1,"The first days of love 0","Found the {0}nd girlfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl5,"The first days of love 1","Found the {0}nd girlfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl20,"The first days of love 2","Found the {0}nd girlfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl50,"The first days of love 3","Found the {0}nd girlfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl100,"The first days of love 4","Found the {0}nd girlfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl200,"The first days of love 5","Found the {0}nd girlfriend of your life"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy1,"The first days of love 0","Found the {0}nd boyfriend of your life"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy5,"The first days of love 1","Found the {0}nd boyfriend of your lif"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy20,"The first days of love 2","Found the {0}nd boyfriend of your lif"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy50,"The first days of love 3","Found the {0}nd boyfriend of your lif"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy100,"The first days of love 4","Found the {0}nd boyfriend of your lif"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy200,"The first days of love 5","Found the {0}nd boyfriend of your lif"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads5,"plas ads 0","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads10,"plas ads 1","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads50,"plas ads 2","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads100,"plas ads 3","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads520,"plas ads 4","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads888,"plas ads 5","Watch the video {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads1314,"plas ads 6","Watch the video {0} times"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun,"Marriage 0","Married {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun5,"Marriage 1","Married {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun20,"Marriage 2","Married {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun50,"Marriage 3","Married {0} times"),

                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun,"Divorce 0","Divorce {0} times"),
                new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun5,"Divorce 1","Divorce {0} times"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child1,"have a successor","Having {0} children"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child2,"Twins","Having {0} twins"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child3,"Triplets","Having {0} triplets"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child4,"Quadruplets","Having {0} quadruplets"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child5,"Quintuplets","Having {0} quintuplets"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child6,"Sextuplets","Having {0} sextuplets"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child7,"Septuplets","Having {0} septuplets"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child8,"Octuplets","Having {0} octuplets"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan1,"Adoption 0","Adoption of {0} children"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan5,"Adoption 1","Adoption of {0} children"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan20,"Adoption 2","Adoption of {0} children"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan50,"Adoption 3","Adoption of {0} children"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan100,"Adoption 4","Adoption of {0} children"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_paobu,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xiangqi,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_weiqi,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_wushu,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_pingping,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_yujia,"{0}","Received the title “{1}” for {0}"),
                //扑克
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_puke,"{0}","Received the title “{1}” for {0}"),


                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_majiang,"{0}","Received the title “{1}” for {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce1,"Not being a labourer 0","Create {0} of your own companies"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce5,"Not being a labourer 1","Create {0} of your own companies"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce10,"Not being a labourer 2","Create {0} of your own companies"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuiping,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangyu,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_baiyang,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_jinniu,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangzi,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_juxie,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shizi,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_chunv,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tiancheng,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tianxie,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_sheshou,"{0}","Belongs to {0}"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_mojie,"{0}","Belongs to {0}"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_0,"Beast Protection 0","Attack the Mystic {0} times with the Divine Beast"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_5,"Beast Protection 1","Attack the Mystic {0} times with the Divine Beast"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_30,"Beast Protection 2","Attack the Mystic {0} times with the Divine Beast"),

                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_5,"Medicine Slave","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_10,"Medicine man","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_20,"Pharmacists","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_50,"Yakuza","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_100,"Emperor of Medicine","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_200,"The Medicine Fairy","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_255,"The God of Medicine","Successfully made {0} pills"),
                new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_all,"omnipotent","Complete all the above achievements"),
    };
    /// <summary>
    /// Chinese achievement rows, in the same order and number as ChengJiuInfoArr_en, so one
    /// ChengJiuType value selects the matching row in either language.
    /// </summary>
    static ChengJiuInfoStruct[] ChengJiuInfoArr_cn = new ChengJiuInfoStruct[]{
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_qs,"八面玲珑","后代情商先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_zs,"冰雪聪明","后代智商先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_yz,"一表人才","后代颜值先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_lx,"乐善好施","后代良心先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_jk,"钢筋铁骨","后代健康先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_ms,"名扬四海","后代名声先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_xq,"怡然自乐","后代心情先天满属性"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_attr_all,"千年一遇","后代先天满属性"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work1,"自力更生0","找到人生中第{0}份工作"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work10,"自力更生1","找到人生中第{0}份工作"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work20,"自力更生2","找到人生中第{0}份工作"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work50,"自力更生3","找到人生中第{0}份工作"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work100,"自力更生4","找到人生中第{0}份工作"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl1,"情窦初开0","找到人生中第{0}个女朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl5,"情窦初开1","找到人生中第{0}个女朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl20,"情窦初开2","找到人生中第{0}个女朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl50,"情窦初开3","找到人生中第{0}个女朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl100,"情窦初开4","找到人生中第{0}个女朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl200,"情窦初开5","找到人生中第{0}个女朋友"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy1,"情窦初开0","找到人生中第{0}个男朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy5,"情窦初开1","找到人生中第{0}个男朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy20,"情窦初开2","找到人生中第{0}个男朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy50,"情窦初开3","找到人生中第{0}个男朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy100,"情窦初开4","找到人生中第{0}个男朋友"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy200,"情窦初开5","找到人生中第{0}个男朋友"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads5,"助人为乐","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads10,"持之以恒","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads50,"爱的天使","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads100,"爱满人间","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads520,"仁者无敌","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads888,"铁杆粉丝","观看视频{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads1314,"这是真爱","观看视频{0}次"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun,"结婚0","结婚{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun5,"结婚1","结婚{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun20,"结婚2","结婚{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun50,"结婚3","结婚{0}次"),

        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun,"离婚0","离婚{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun5,"离婚1","离婚{0}次"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child1,"后继有人","生{0}个孩子"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child2,"双胞胎","生{0}个双胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child3,"三胞胎","生{0}个三胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child4,"四胞胎","生{0}个四胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child5,"五胞胎","生{0}个五胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child6,"六胞胎","生{0}个六胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child7,"七胞胎","生{0}个七胞胎"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child8,"八胞胎","生{0}个八胞胎"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan1,"领养0","领养{0}个孩子"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan5,"领养1","领养{0}个孩子"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan20,"领养2","领养{0}个孩子"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan50,"领养3","领养{0}个孩子"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan100,"领养4","领养{0}个孩子"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_paobu,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xiangqi,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_weiqi,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_wushu,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_pingping,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_yujia,"{0}","获得{0}的“{1}”称号"),
        //扑克
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_puke,"{0}","获得{0}的“{1}”称号"),


        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_majiang,"{0}","获得{0}的“{1}”称号"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce1,"不做打工人0","创建{0}个自己的公司"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce5,"不做打工人1","创建{0}个自己的公司"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce10,"不做打工人2","创建{0}个自己的公司"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuiping,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangyu,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_baiyang,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_jinniu,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangzi,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_juxie,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shizi,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_chunv,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tiancheng,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tianxie,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_sheshou,"{0}","所属{0}"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_mojie,"{0}","所属{0}"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_0,"神兽护体0","使用神兽攻击神秘人{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_5,"神兽护体1","使用神兽攻击神秘人{0}次"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_shenshouatt_30,"神兽护体2","使用神兽攻击神秘人{0}次"),

        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_5,"药奴","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_10,"药徒","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_20,"药师","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_50,"药宗","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_100,"药皇","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_200,"药仙","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lianhua_255,"药神","成功炼制{0}枚丹药"),
        new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_all,"无所不能","完成以上所有成就"),

    };
    /// <summary>
    /// Unlike the other lookups, there is no clamping here. The ChengJiuType value must be a valid
    /// row index in both achievement tables.
    /// </summary>
    public static ChengJiuInfoStruct GetChenhgJiuStruct(ChengJiuType type) {
        bool EN = Game.Instance.IsEnglish();
        if (EN) {
            return ChengJiuInfoArr_en[(int)type];
        }
        return ChengJiuInfoArr_cn[(int)type];
    }
}
