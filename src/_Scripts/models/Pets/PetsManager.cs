/*
 * Stores pet records in a dictionary keyed by pet ID, hands out IDs from a counter, runs seasonal
 * settlement over the active pets, and saves or loads everything as one XML fragment. Open clears
 * the current pets before loading.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class PetsManager : MonoBehaviour
{
    /// <summary>
    /// Last pet ID handed out; incremented before use, so the first ID after Reset is 1.
    /// </summary>
    int petsKey = 0;
    private Dictionary<int, PetsInfo> petsList = new Dictionary<int, PetsInfo>();

    void AddPetsKey()
    {
        petsKey++;
    }

    public void Reset()
    {
        petsKey = 0;
        petsList.Clear();
    }

    public void RemovePets(PetsInfo info)
    {
        if (info != null)
        {
            RemovePets(info.PetsId);
        }
    }

    public void RemovePets(int petsid)
    {
        // An absent ID is ignored by Remove, yet the log line still prints.
        petsList.Remove(petsid);
        string str = "删掉：" + petsid;
        Debug.Log(str);
    }

    public PetsInfo GeneralPetsInfo(bool isAitive = true)
    {
        AddPetsKey();
        PetsInfo info = new PetsInfo(petsKey);
        petsList.Add(info.PetsId, info);
        // Inactive pets are kept and saved but skipped by both settlement passes.
        info.IsActive = isAitive;
        return info;
    }

    public PetsInfo GetPetsInfo(int petskey)
    {
        PetsInfo ret = null;
        petsList.TryGetValue(petskey, out ret);
        return ret;
    }

    /// <summary>
    /// 结算宠物信息
    /// </summary>
    /// <param name="day"></param>
    public void JiDuEndSettlement(int day)
    {
        // Active pets are copied first so a settlement call that changes petsList cannot break
        // this enumeration.
        Dictionary<int, PetsInfo> activeList = new Dictionary<int, PetsInfo>();
        foreach (PetsInfo info in petsList.Values)
        {
            if (info.IsActive)
            {
                activeList.Add(info.PetsId, info);
            }
        }
        foreach (PetsInfo info in activeList.Values)
        {
            info.JiDuEndSettlement(day);
        }
    }

    /// <summary>
    /// 季度开始结算
    /// </summary>
    public void JiDuBeginSettlement()
    {
        Dictionary<int, PetsInfo> activeList = new Dictionary<int, PetsInfo>();
        foreach (PetsInfo info in petsList.Values)
        {
            if (info.IsActive)
            {
                activeList.Add(info.PetsId, info);
            }
        }
        foreach (PetsInfo info in activeList.Values)
        {
            info.ResetMonthInfo();
        }
    }

    public string Save()
    {
        string beginxml = string.Format("\n<petslist>");
        string lastxml = string.Empty;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (KeyValuePair<int, PetsInfo> item in petsList)
        {
            string info = item.Value.Save();
            sb.Append(lastxml);
            sb.Append("\n");
            sb.Append(info);
        }
        lastxml = sb.ToString();
        string end = string.Format("</petslist>\n");
        string midxml = string.Format("{0}\n{1}\n{2}", beginxml, lastxml, end);
        // The root is petsm with a pmkey attribute and a petslist child holding one element per
        // pet; Open expects this same layout.
        string output = string.Format("<petsm pmkey=\"{0}\">{1}</petsm> ", petsKey, midxml);
        return output;
    }

    public void Open(XmlElement dateElm)
    {
        petsList.Clear();
        // Restoring the counter lets later GeneralPetsInfo calls continue from the saved value;
        // int.Parse throws on a non-integer attribute.
        petsKey = int.Parse(dateElm.GetAttribute("pmkey"));
        XmlNodeList petlist = dateElm.SelectSingleNode("petslist").ChildNodes;
        foreach (XmlElement pet in petlist)
        {
            PetsInfo info = new PetsInfo();
            info.Open(pet);
            // Add throws if two saved pets share a PetsId.
            petsList.Add(info.PetsId, info);
        }
        Debug.Log("petsList count = " + petsList.Count);
    }
}
