/*
 * Holds one history record as a type plus three integer slots, written to and read back from an
 * XML record element with attributes type, d0, d1 and d2.
 */
using System.Xml;

/// <summary>
/// 履历（上学记录等）
/// </summary>
public class RecordInfo
{
    public RecordType recordtype;
    public int data_0;
    public int data_1;
    public int data_2;

    public string Save()
    {
        string str = string.Format("<record type=\"{0}\" d0=\"{1}\" d1=\"{2}\" d2=\"{3}\"></record>", (int)recordtype, data_0, data_1, data_2);
        return str;
    }

    public void Open(XmlElement peoElm)
    {
        // The type is stored as its number, so reordering RecordType would change what old saves
        // load as.
        this.recordtype = (RecordType)int.Parse(peoElm.GetAttribute("type"));
        this.data_0 = int.Parse(peoElm.GetAttribute("d0"));
        this.data_1 = int.Parse(peoElm.GetAttribute("d1"));
        this.data_2 = int.Parse(peoElm.GetAttribute("d2"));
    }
}
