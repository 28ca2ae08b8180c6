/*
 * Holds the PeopleInfo entries of one cell, keyed by PeoPleID so that each person is held only
 * once. It copies them out into caller lists typed either as PeopleInfo or as CellDataInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class JiaZuCellInfo : CellDataInfo
{
    public JiaZuCellInfo()
    {
    }

    public int Layer
    {
        get;
        set;
    }

    /// <summary>
    /// Keyed by PeoPleID. AddPeoPleInfo ignores a later entry whose ID is already present, so the
    /// first one is kept.
    /// </summary>
    private Dictionary<int, PeopleInfo> peopleDict = new Dictionary<int, PeopleInfo>();

    public int GetPeopleNum()
    {
        return peopleDict.Count;
    }

    public void AddPeoPleList(ref List<CellDataInfo> listinfo)
    {
        for (int i = 0; i < listinfo.Count; i++)
        {
            // Each element is cast to PeopleInfo, so any other CellDataInfo subtype throws
            // InvalidCastException.
            AddPeoPleInfo((PeopleInfo)listinfo[i]);
        }
    }

    public void AddPeoPleInfo(PeopleInfo peoinfo)
    {
        int peopleid = peoinfo.PeoPleID;
        if (!peopleDict.ContainsKey(peopleid))
        {
            peopleDict.Add(peopleid, peoinfo);
        }
    }

    /// <summary>
    /// Appends to the given list without clearing it, in Dictionary enumeration order.
    /// </summary>
    public void GetPeopleList(ref List<PeopleInfo> peopellist)
    {
        foreach (PeopleInfo peoinfo in peopleDict.Values)
        {
            peopellist.Add(peoinfo);
        }
    }

    public void GetPeopleList(ref List<CellDataInfo> peopellist)
    {
        foreach (PeopleInfo peoinfo in peopleDict.Values)
        {
            peopellist.Add(peoinfo);
        }
    }
}
