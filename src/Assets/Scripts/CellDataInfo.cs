/*
 * Base type whose name, daily settlement, XML save and XML load hooks return a placeholder, do
 * nothing or return empty.
 */
using UnityEngine;
using System.Xml;
public class CellDataInfo
{
    public CellDataInfo()
    {
    }
    public virtual string GetName()
    {
        return "XXX";
    }
    public virtual void DailySettlement()
    {

    }
    public virtual string Save()
    {
        return string.Empty;
    }
    public virtual void Open(XmlElement peoElm)
    {
		
    }
}
