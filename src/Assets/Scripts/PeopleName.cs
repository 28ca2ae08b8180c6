/*
 * Turns stored name ids into display names. Ids index parallel Chinese and English arrays of 40
 * entries each, so one saved id shows a name in either language. The getters pick the array by
 * Game.Instance.IsEnglish() on every call. Random ids come from the Chinese array lengths, so they
 * index the English arrays only while the lengths stay equal. sex true means girl.
 */
using UnityEngine;

public static class PeopleName
{
    //姓氏 (编号存档，只能在末尾添加)
    static string[] surname_cn = new string[] {
        "王", "李", "张", "刘", "陈", "杨", "黄", "赵", "吴", "周",
        "徐", "孙", "马", "朱", "胡", "郭", "何", "高", "林", "罗",
        "郑", "梁", "谢", "宋", "唐", "许", "韩", "冯", "邓", "曹",
        "彭", "曾", "萧", "田", "董", "袁", "潘", "于", "蒋", "蔡"
    };//40
    /// <summary>
    /// Must keep the order and count of surname_cn, because a saved SurnameId reads the same
    /// position in whichever array is active.
    /// </summary>
    static string[] surname_en = new string[] {
        "Smith", "Johnson", "Williams", "Brown", "Jones", "Miller", "Davis", "Wilson", "Anderson", "Taylor",
        "Thomas", "Moore", "Martin", "Jackson", "Thompson", "White", "Harris", "Clark", "Lewis", "Robinson",
        "Walker", "Young", "Allen", "King", "Wright", "Scott", "Green", "Baker", "Adams", "Nelson",
        "Hill", "Campbell", "Mitchell", "Roberts", "Carter", "Phillips", "Evans", "Turner", "Parker", "Collins"
    };//40

    //男名
    static string[] boyname_cn = new string[] {
        "伟", "强", "磊", "军", "洋", "勇", "杰", "涛", "明", "超",
        "浩然", "子轩", "宇航", "俊杰", "文博", "志强", "建国", "天佑", "思远", "嘉豪",
        "一鸣", "晨阳", "博文", "昊天", "立诚", "景行", "致远", "明哲", "子墨", "铭宇",
        "家乐", "泽宇", "振华", "国栋", "睿", "彬", "鹏", "凯", "斌", "毅"
    };//40
    /// <summary>
    /// Parallel to boyname_cn in order and length.
    /// </summary>
    static string[] boyname_en = new string[] {
        "James", "John", "Robert", "Michael", "William", "David", "Richard", "Joseph", "Charles", "Thomas",
        "Daniel", "Matthew", "Anthony", "Mark", "Steven", "Paul", "Andrew", "Joshua", "Kevin", "Brian",
        "George", "Edward", "Ryan", "Jacob", "Gary", "Eric", "Jonathan", "Stephen", "Larry", "Justin",
        "Scott", "Brandon", "Benjamin", "Samuel", "Frank", "Gregory", "Henry", "Patrick", "Peter", "Jack"
    };//40

    //女名
    static string[] girlname_cn = new string[] {
        "芳", "娜", "敏", "静", "丽", "艳", "娟", "霞", "玲", "婷",
        "雨桐", "欣怡", "梓涵", "诗涵", "思琪", "佳怡", "紫萱", "语嫣", "晓雪", "雅琴",
        "美玲", "慧敏", "若曦", "梦瑶", "可馨", "依诺", "婉清", "心悦", "嘉怡", "雪莹",
        "秀英", "桂兰", "淑华", "月婵", "露", "倩", "颖", "洁", "琳", "萍"
    };//40
    /// <summary>
    /// Parallel to girlname_cn in order and length.
    /// </summary>
    static string[] girlname_en = new string[] {
        "Mary", "Patricia", "Jennifer", "Linda", "Elizabeth", "Barbara", "Susan", "Jessica", "Sarah", "Karen",
        "Lisa", "Nancy", "Betty", "Sandra", "Margaret", "Ashley", "Kimberly", "Emily", "Donna", "Michelle",
        "Carol", "Amanda", "Melissa", "Deborah", "Stephanie", "Rebecca", "Laura", "Helen", "Sharon", "Cynthia",
        "Kathleen", "Amy", "Anna", "Grace", "Emma", "Olivia", "Sophia", "Alice", "Lucy", "Chloe"
    };//40

    //随机姓氏编号
    public static int RandomSurName()
    {
        // Gives 0..39. The person stores the id, not the text.
        return UnityEngine.Random.Range(0, surname_cn.Length);
    }

    //随机名字编号 sex: true 女
    public static int RandomName(bool sex)
    {
        // true picks the girl list. Both lists hold 40 names.
        if (sex)
        {
            return UnityEngine.Random.Range(0, girlname_cn.Length);
        }
        return UnityEngine.Random.Range(0, boyname_cn.Length);
    }

    public static string GetSurName(int id)
    {
        bool EN = Game.Instance.IsEnglish();
        string[] names = EN ? surname_en : surname_cn;
        // Out-of-range ids are clamped: -5 reads entry 0 and 99 reads entry 39.
        id = Mathf.Max(0, id);
        id = Mathf.Min(names.Length - 1, id);
        return names[id];
    }

    public static string GetName(bool sex, int id)
    {
        bool EN = Game.Instance.IsEnglish();
        string[] names;
        if (sex)
        {
            names = EN ? girlname_en : girlname_cn;
        }
        else
        {
            names = EN ? boyname_en : boyname_cn;
        }
        id = Mathf.Max(0, id);
        id = Mathf.Min(names.Length - 1, id);
        return names[id];
    }
}
