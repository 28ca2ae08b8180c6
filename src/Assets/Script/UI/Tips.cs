/// <summary>
/// Picks a hint for the loading screen. Two parallel arrays hold the hints in Chinese and English.
/// GetTips chooses one by Game.Instance.IsEnglish() and returns a random entry from it.
/// </summary>
public static class Tips
{
    //加载界面的小提示
    static string[] tips_cn = new string[] {
        "每个季度结束时会结算收入和支出。",
        "成年以后才可以相亲、结婚。",
        "多运动可以提升属性，也能延长寿命。",
        "健康太低会有生命危险，记得照顾好身体。",
        "给孩子请保姆，可以提升孩子的属性。",
        "研究基因，后代出生时会带上基因加成。",
        "宠物也会变老，多陪陪它们吧。",
        "产业升级后，每个季度都有更多收入。",
        "每天签到可以领取奖励。",
        "游戏会自动存档，也可以在设置里关闭自动存档。"
    };
    static string[] tips_en = new string[] {
        "Income and expenses are settled at the end of each quarter.",
        "You can date and marry once you are an adult.",
        "Sports raise your attributes and can lengthen your life.",
        "Low health is dangerous: take care of your body.",
        "A nanny raises your child's attributes.",
        "Research genes: your descendants are born with their bonus.",
        "Pets grow old too. Spend time with them.",
        "An upgraded business earns more every quarter.",
        "Sign in every day to collect a reward.",
        "The game saves automatically; auto-save can be turned off in the settings."
    };

    public static string GetTips()
    {
        string[] tips = Game.Instance.IsEnglish() ? tips_en : tips_cn;
        // The int Range excludes its upper bound, so the index stays within the chosen array.
        return tips[UnityEngine.Random.Range(0, tips.Length)];
    }
}
