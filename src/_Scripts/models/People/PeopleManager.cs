/*
 * Keeps every NPC record in one dictionary keyed by its ID, hands out new IDs from a counter, and
 * runs seasonal settlement over the active records. GeneralPeopleInfo creates and registers
 * people, the two settlement methods snapshot the active entries and call per-person updates, and
 * Save and Open round-trip the counter and all records through one XML fragment. Open clears the
 * list first, so loading replaces state rather than merging into it.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class PeoPleManager
{
    /// <summary>
    /// Last ID handed out; it is incremented before each use, so the first generated ID after Reset
    /// is 1.
    /// </summary>
    int peopleKey = 0;
    Dictionary<int, PeopleInfo> peopleList = new Dictionary<int, PeopleInfo>();

    void AddPeopleKey()
    {
        peopleKey++;
    }

    public void Reset()
    {
        peopleKey = 0;
        peopleList.Clear();
    }

    /// <summary>
    /// 删掉NPC
    /// </summary>
    /// <param name="info"></param>
    public void RemovePeople(PeopleInfo info)
    {
        if (info != null)
        {
            RemovePeoPle(info.PeoPleID);
        }
    }

    /// <summary>
    /// 删掉NPC
    /// </summary>
    /// <param name="peoid"></param>
    public void RemovePeoPle(int peoid)
    {
        // Removing an ID that is not present does nothing, but the log line is still written.
        peopleList.Remove(peoid);

        string str = "删掉：" + peoid;
        Debug.Log(str);
    }

    public void AddTestData()
    {
        int count = 500;
        for (int i = 1; i < count; ++i)
        {
            GeneralPeopleInfo();
        }
        Debug.Log(string.Format("添加人物{0}个,累计{1}", count, peopleList.Count));
    }

    /// <summary>
    /// 生成一个 peopleinfo
    /// </summary>
    /// <returns></returns>
    public PeopleInfo GeneralPeopleInfo(bool isAitive = true)
    {
        AddPeopleKey();
        PeopleInfo info = new PeopleInfo(peopleKey);

        //某些构造函数的peid在构造后会发生变化 ，所以需要在 add 之后操作 
        peopleList.Add(info.PeoPleID, info);

        // Activity is set after registration; inactive people stay stored and saved but are
        // skipped by both settlement passes.
        info.IsActive = isAitive;

        return info;
    }

    public PeopleInfo GetPeopleInfo(int peopleKey)
    {
        PeopleInfo ret = null;
        // TryGetValue leaves ret null when the key is absent, so unknown IDs return null.
        peopleList.TryGetValue(peopleKey, out ret);
        return ret;
    }

    /// <summary>
    /// 结算 NPC情报
    /// </summary>
    /// <param name="day"></param>
    public void JiDuEndSettlement(int day)
    {
        System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        watch.Start();
        // Active people are copied into a separate dictionary first, so a settlement call that
        // adds or removes people in peopleList cannot invalidate the enumeration.
        Dictionary<int, PeopleInfo> activeList = new Dictionary<int, PeopleInfo>();
        foreach (PeopleInfo info in peopleList.Values)
        {
            if (info.IsActive)
            {
                activeList.Add(info.PeoPleID, info);
            }
        }
        watch.Stop();
        Debug.Log(string.Format("pm_MonthEndSettlement_new_list_time: {0} ms", watch.ElapsedMilliseconds));
        watch.Reset();
        watch.Start();
        foreach (PeopleInfo info in activeList.Values)
        {
            info.JiDuEndSettlement(day);
        }
        watch.Stop();
        Debug.Log(string.Format("pm_MonthEndSettlement_time: {0} ms", watch.ElapsedMilliseconds));
    }

    /// <summary>
    /// 结算 NPC情报
    /// </summary>
    public void JiDuBeginSettlement()
    {
        Dictionary<int, PeopleInfo> activeList = new Dictionary<int, PeopleInfo>();
        foreach (PeopleInfo info in peopleList.Values)
        {
            if (info.IsActive)
            {
                activeList.Add(info.PeoPleID, info);
            }
        }
        foreach (PeopleInfo info in activeList.Values)
        {
            info.ResetMonthInfo();
        }
    }

    /// <summary>
    /// Appends to datalist without clearing it and returns its total size, so earlier entries are
    /// counted too. A person qualifies when pregnant, alive, their HuaiYunEndTime day maps to the
    /// given jidu, and they are the player, the player's spouse or a lover.
    /// </summary>
    public int CheckPlayerBirthChildList(ref List<PeopleInfo> datalist, int jidu)
    {
        PeopleInfo playerinfo = Game.GameDataManager.GetSelfInfo();
        var selfid = playerinfo.PeoPleID;
        foreach (PeopleInfo info in peopleList.Values)
        {
            if (info.IsHuaiYun() && !info.IsDead())
            {
                int endday = info.HuaiYunEndTime;
                int endjidu = GlobaleData.GetTimeInfo(endday).jidu;
                if (endjidu == jidu)
                {
                    int infoid = info.PeoPleID;
                    if (infoid == selfid || infoid == playerinfo.SpouseID || playerinfo.IsLovers(infoid))
                        datalist.Add(info);
                }
            }
        }
        return datalist.Count;
    }


    public string Save()
    {
        System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        watch.Start();

        string beginxml = string.Format("\n<peoplelist>");

        string lastxml = string.Empty;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int count = peopleList.Count;
        foreach (KeyValuePair<int, PeopleInfo> item in peopleList)
        {
            string info = item.Value.Save();

            sb.Append(lastxml);
            sb.Append("\n");
            sb.Append(info);
        }
        lastxml = sb.ToString();

        string end = string.Format("</peoplelist>\n");

        string midxml = string.Format("{0}\n{1}\n{2}", beginxml, lastxml, end);

        // Resulting shape: a pm element with the pmkey attribute, wrapping a peoplelist element
        // with one child per person, which is the layout Open reads back.
        string output = string.Format("<pm pmkey=\"{0}\">{1}</pm> ", peopleKey, midxml);

        watch.Stop();
        Debug.Log(string.Format("保存人物数据时间: {0} ms ; count = {1}", watch.ElapsedMilliseconds, count));

        return output;
    }

    public void Open(XmlElement dateElm)
    {
        peopleList.Clear();
        // Restoring the counter makes later GeneralPeopleInfo calls continue from the saved value
        // instead of restarting at 1; int.Parse throws if the attribute is not an integer.
        peopleKey = int.Parse(dateElm.GetAttribute("pmkey"));
        XmlNodeList peolist = dateElm.SelectSingleNode("peoplelist").ChildNodes;
        // Each child node is cast to XmlElement, so a non-element child such as a comment node
        // throws here.
        foreach (XmlElement peo in peolist)
        {
            PeopleInfo info = new PeopleInfo();
            info.Open(peo);
            // Add throws if the file holds the same PeoPleID twice.
            peopleList.Add(info.PeoPleID, info);
        }
    }
}
