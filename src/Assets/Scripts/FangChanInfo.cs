/*
 * Wraps a FangChanType and reads the description, name, price and tili from that type's
 * PeopleInfoEnum entry on every call. Save writes only the type as an integer attribute, so
 * IsHaveTemp is not part of the saved XML.
 */
using UnityEngine;
using System.Xml;

public class FangChanInfo : CellDataInfo
{
    public FangChanInfo()
    {
    }
    public FangChanType FangchanType
    {
        get;
        set;
    }
    public bool IsHaveTemp
    {
        get;
        set;
    }
    public string GetDes()
    {

        return PeopleInfoEnum.GetFangChanInfoStu(FangchanType).des;
    }
    public override string GetName()
    {
        return PeopleInfoEnum.GetFangChanInfoStu(FangchanType).name;
    }
    public long GetPrice()
    {
        return PeopleInfoEnum.GetFangChanInfoStu(FangchanType).price;
    }
    public int GetAddTili()
    {
        return PeopleInfoEnum.GetFangChanInfoStu(FangchanType).tili;
    }
    public override string Save()
    {
        return string.Format("<fangchan type=\"{0}\" ></fangchan>",
        (int)FangchanType);
    }
    public override void Open(XmlElement peoElm)
    {
        // A missing type attribute gives an empty string, which int.Parse rejects with a
        // FormatException.
        this.FangchanType = (FangChanType)(int.Parse(peoElm.GetAttribute("type")));

    }
}
