/*
 * Keeps pending events with their start days, fills them in at the start of each quarter, and each
 * day runs the due ones highest priority first. An event whose Update reports it running becomes
 * the current event and holds off all others until it is marked done. jiduEndDay records the last
 * day already scheduled, so scheduling happens once per quarter even after loading a save. Save
 * writes pending events and their public fields as XML attributes; Open rebuilds them by class
 * name through reflection, so each event class needs a parameterless constructor and fields that
 * survive a round trip through strings.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// 游戏事件管理
/// </summary>
public class GameEventManager
{
    //还没结束的事件
    private List<GameEvent> eventList = new List<GameEvent>();
    //正在进行的事件
    private GameEvent curEvent = null;
    //已经安排了事件的季度的最后一天
    private int jiduEndDay = 0;

    //随机事件的概率(%)
    private const int randomEventRate = 30;

    //新的人生
    public void InitInfo()
    {
        RemoveAllEvent();
    }

    public void AddGameEvent(GameEvent e)
    {
        eventList.Add(e);
    }

    public void RemoveAllEvent()
    {
        eventList.Clear();
        curEvent = null;
        jiduEndDay = 0;
    }

    /// <summary>
    /// 每天更新事件，优先级高的先发生
    /// </summary>
    /// <returns>true:有事件正在进行</returns>
    public bool UpdateEvent(int day)
    {
        // While the current event is not done every later call returns true at once; once it is
        // done it is removed and the same call scans for the next event.
        if (curEvent != null)
        {
            if (curEvent.IsDone == false)
            {
                return true;
            }
            eventList.Remove(curEvent);
            curEvent = null;
        }

        //今天的事件 按优先级排序
        List<GameEvent> dayList = new List<GameEvent>();
        // Due means BeginDay on or before today, so events from past days that are still not done
        // stay in the scan. The insertion walks back past lower-priority entries, keeping equal
        // priorities in list order: [low A, medium B, low C] becomes [B, A, C].
        foreach (GameEvent e in eventList)
        {
            if (day < e.BeginDay)
            {
                continue;
            }
            int index = dayList.Count;
            while (0 < index && dayList[index - 1].Priority < e.Priority)
            {
                --index;
            }
            dayList.Insert(index, e);
        }

        // Events that neither finish nor report running stay in eventList and are tried again on
        // the next call.
        foreach (GameEvent e in dayList)
        {
            bool isrun = e.Update(day);
            if (e.IsDone)
            {
                eventList.Remove(e);
            }
            else if (isrun)
            {
                curEvent = e;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 季度开始 安排本季度的事件
    /// </summary>
    public void JiDuBeginSettlementt()
    {
        GameDataManager dataM = Game.GameDataManager;
        int beginday = dataM.Day;
        //季度中间读档 本季度的事件已经安排过了
        if (beginday <= jiduEndDay)
        {
            return;
        }
        PeopleInfo self = dataM.GetSelfInfo();
        TimeInfo timeInfo = dataM.GetTimeInfo();
        // Gives the quarter's last day, with 90 days to a quarter: for day 181 with jiduday 1,
        // endday is 270.
        int endday = beginday - timeInfo.jiduday + 90;//季度最后一天
        jiduEndDay = endday;
        int birthday = self.DateOfBirth;

        //出生 满月酒
        if (beginday <= birthday && birthday <= endday)
        {
            AddGameEvent(new BirthEvent(birthday));
        }
        int manyueday = birthday + 30;
        if (beginday <= manyueday && manyueday <= endday)
        {
            AddGameEvent(new ManYueJiuEvent(manyueday));
        }

        //出生以后的日子
        int liveday = Mathf.Max(beginday, birthday + 1);

        //生日 成年 开学
        int selfbirthday = GetBirthday(self, liveday, endday);
        if (0 < selfbirthday)
        {
            AddGameEvent(new SelfBirthday(selfbirthday));
            // Age is taken on the birthday date, so adult and school events land on the birthday
            // that reaches that age.
            int age = self.Age2(selfbirthday);
            if (age == GlobaleData.GetAdultAge())
            {
                AddGameEvent(new SelfAdultEvent(selfbirthday));
            }
            if (age == GlobaleData.GotoSchoolAgeLimit() && !self.IsStudent())
            {
                AddGameEvent(new KaiXueEVent(selfbirthday));
            }
        }

        //爸妈生日
        PeopleInfo father = self.Father();
        if (PeopleInfo.IsCanUse(father))
        {
            int day = GetBirthday(father, liveday, endday);
            if (0 < day)
            {
                AddGameEvent(new FatherBirthday(day));
            }
        }
        PeopleInfo mother = self.Mother();
        if (PeopleInfo.IsCanUse(mother))
        {
            int day = GetBirthday(mother, liveday, endday);
            if (0 < day)
            {
                AddGameEvent(new MotherBirthday(day));
            }
        }

        //自己、配偶、情人生孩子
        List<PeopleInfo> birthList = new List<PeopleInfo>();
        dataM.PeopleM.CheckPlayerBirthChildList(ref birthList, timeInfo.jidu);
        foreach (PeopleInfo info in birthList)
        {
            BitrhChildEvent e = new BitrhChildEvent(info.HuaiYunEndTime);
            e.targetId = info.PeoPleID;
            AddGameEvent(e);
        }

        //随机事件
        int selfage = self.Age();
        if (1 <= selfage)
        {
            bool isadult = GlobaleData.GetAdultAge() <= selfage;
            if (GlobaleData.GotoSchoolAgeLimit() <= selfage && !isadult && IsRandomEvent())
            {
                // Random.Range on ints excludes the upper bound, so random events fall before
                // endday and never share the settlement day.
                AddGameEvent(new GuangJieEvent(Random.Range(liveday, endday)));
            }
            if (!isadult && HaveLittleBrother(self) && IsRandomEvent())
            {
                AddGameEvent(new ZhengchongEvent(Random.Range(liveday, endday)));
            }
            if (!isadult && IsRandomEvent())
            {
                AddGameEvent(new LingHuaQianEvent(Random.Range(liveday, endday)));
            }
            List<PeopleInfo> parents = new List<PeopleInfo>();
            FamilyManager.GetParentsList(ref parents, self, true);
            if (!isadult && 1 < parents.Count && IsRandomEvent())
            {
                AddGameEvent(new ParentsChaoJiaEvent(Random.Range(liveday, endday)));
            }
        }

        //季度结算 最后一天
        AddGameEvent(new JiDuSettlement(endday));
    }

    //本季度(最后一天是endday)里beginday以后的生日 没有返回0
    private int GetBirthday(PeopleInfo info, int beginday, int endday)
    {
        if (!info.IsThisJiDuBirth(GlobaleData.GetTimeInfo(endday).jidu))
        {
            return 0;
        }
        // Places the birthday in this quarter, e.g. endday 270 and jiduday 15 give 195; it is
        // dropped if before beginday or not after the date of birth.
        int day = endday - 90 + info.GetBirthInfo().jiduday;
        if (day < beginday || day <= info.DateOfBirth)
        {
            return 0;
        }
        return day;
    }

    //有没有10岁以下的兄弟姐妹
    private bool HaveLittleBrother(PeopleInfo self)
    {
        List<CellDataInfo> brotherList = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetBrotherList(self, ref brotherList);
        foreach (CellDataInfo data in brotherList)
        {
            // Assumes every entry in the brother list is a PeopleInfo; anything else throws here.
            PeopleInfo info = (PeopleInfo)data;
            if (!info.IsDead() && info.Age() <= 10)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsRandomEvent()
    {
        // Range(0, 100) yields 0 to 99, so values below 30 are 30 of 100 outcomes.
        return Random.Range(0, 100) < randomEventRate;
    }

    /// <summary>
    /// 保存还没发生的事件: 类名、日期和目标
    /// 正在显示的事件已经发生过了, 不保存
    /// </summary>
    public string Save()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("<gameeventlist jiduendday=\"{0}\">", jiduEndDay);
        foreach (GameEvent e in eventList)
        {
            // The current event is skipped, and jiduendday is saved, so loading mid-quarter
            // neither reschedules the quarter nor brings that event back.
            if (e.IsDone || e == curEvent)
            {
                continue;
            }
            sb.AppendFormat("\n<event class=\"{0}\" begin=\"{1}\" end=\"{2}\" priority=\"{3}\"",
                e.GetType().Name, e.BeginDay, e.EndDay, (int)e.Priority);
            // Writes every public field, converted with Convert.ToString and escaped for use
            // inside an XML attribute.
            foreach (FieldInfo field in e.GetType().GetFields())
            {
                string value = System.Convert.ToString(field.GetValue(e));
                sb.AppendFormat(" {0}=\"{1}\"", field.Name, SecurityElement.Escape(value));
            }
            sb.Append("/>");
        }
        sb.Append("\n</gameeventlist>");
        return sb.ToString();
    }

    public void Open(XmlElement elm)
    {
        RemoveAllEvent();
        jiduEndDay = int.Parse(elm.GetAttribute("jiduendday"));
        foreach (XmlElement eventElm in elm.ChildNodes)
        {
            // The bare class name written by Save is resolved with Type.GetType, so each event
            // class must be findable by that name alone.
            System.Type type = System.Type.GetType(eventElm.GetAttribute("class"));
            GameEvent e = (GameEvent)System.Activator.CreateInstance(type);
            e.BeginDay = int.Parse(eventElm.GetAttribute("begin"));
            e.EndDay = int.Parse(eventElm.GetAttribute("end"));
            e.Priority = (EventPriority)int.Parse(eventElm.GetAttribute("priority"));
            foreach (FieldInfo field in type.GetFields())
            {
                string str = eventElm.GetAttribute(field.Name);
                object value;
                // Enums are read back by name, matching what Convert.ToString writes for them;
                // other types use ChangeType with the current culture, as Save used when writing.
                if (field.FieldType == typeof(BigInteger2.BigInteger))
                {
                    value = new BigInteger2.BigInteger(str, 10);
                }
                else if (field.FieldType.IsEnum)
                {
                    value = System.Enum.Parse(field.FieldType, str);
                }
                else
                {
                    value = System.Convert.ChangeType(str, field.FieldType);
                }
                field.SetValue(e, value);
            }
            AddGameEvent(e);
        }
    }
}
