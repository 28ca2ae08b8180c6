/*
 * Tracks achievement progress and stores it in an encrypted, hash-checked XML file under the
 * persistent data path. InitInfo builds one ChengJiuInfo per achievement type and resets every
 * counter property to the same base value, and Open always calls it before reading. Save builds
 * the XML text, hashes it with MD5, appends the hash in a tail element, DES-encrypts the result
 * and stores the characters in a shuffled order. Open undoes the shuffle, decrypts, checks the
 * hash and only then copies the counters and each entry's state back. AddXingZuoCount and
 * AddPeoAttrCount bump counters in memory, and nothing reaches disk until Save runs.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;
using System.IO;
using System.Text;

public class ChengJiuManager : IGameManager
{

    /// <summary>
    /// Random index written to the file as keyindex; 0 means none has been drawn yet, and
    /// GetKeyIndex draws one on first use.
    /// </summary>
    int keyindex;

    public ChengJiuManager()
    {

    }
    /// <summary>
    /// One entry per achievement type, keyed by type; filled only by InitInfo.
    /// </summary>
    private Dictionary<ChengJiuType, ChengJiuInfo> chengjiuList = new Dictionary<ChengJiuType, ChengJiuInfo>();
    /// <summary>
    /// Read from the cdkstr attribute and written back by every Save; UpdateCDKey sets it and saves
    /// at once.
    /// </summary>
    private string cdkey = string.Empty;
    /// <summary>
    /// Rebuilds the table from scratch; Reset must run first so repeated calls, one per Open, do
    /// not hit Dictionary.Add's duplicate-key exception.
    /// </summary>
    public void InitInfo()
    {
        Reset();
        // Walks the enum from its first achievement up to the ChengJiuCount sentinel, exclusive,
        // so every type in that range gets exactly one entry.
        for (ChengJiuType i = ChengJiuType.chengjiu_tiancai_qs; i < ChengJiuType.ChengJiuCount; i++)
        {
            ChengJiuInfo info = NewChengJiuInfo(i);
            chengjiuList.Add(i, info);
        }
    }
    private ChengJiuInfo NewChengJiuInfo(ChengJiuType type)
    {
        ChengJiuInfo info = new ChengJiuInfo();
        info.ChengJiutype = type;
        return info;
    }
    /// <summary>
    /// Returns null for a type that has no entry, which Open relies on to skip unknown types read
    /// from the file.
    /// </summary>
    public ChengJiuInfo GetChengJiuInfo(ChengJiuType type)
    {
        ChengJiuInfo info = null;
        chengjiuList.TryGetValue(type, out info);
        return info;
    }
    /// <summary>
    /// Base value that every counter starts from; real counts are stored value minus this, as
    /// GetPlayAdsCount shows.
    /// </summary>
    public int GetDefaultValue()
    {
        int ret = 5429;

        return ret;
    }
    /// <summary>
    /// Empties the table and puts all counters back at the base value; files missing
    /// ShenShouAttact, LianYao or keyindex keep what this sets.
    /// </summary>
    private void Reset()
    {
        chengjiuList.Clear();
        int mincount = GetDefaultValue();
        PlayAdsCount = mincount;
        WorkCount = mincount;
        BoyCount = mincount;
        GirlCount = mincount;
        MarryCount = mincount;
        LiHunCount = mincount;
        BirthChildNum = mincount;//出生过孩子
        ChildNum_2 = mincount;
        ChildNum_3 = mincount;
        ChildNum_4 = mincount;
        ChildNum_5 = mincount;
        ChildNum_6 = mincount;
        ChildNum_7 = mincount;
        ChildNum_8 = mincount;
        LingYangChildNum = mincount;
        PaoBuMaxCount = mincount;
        XiangQiMaxCount = mincount;
        WeiQiMaxCount = mincount;
        WuShuMaxCount = mincount;
        PingPingMaxCount = mincount;
        YuJiaMaxCount = mincount;
        PuKeMaxCount = mincount;
        MaJiangMaxCount = mincount;
        ProduceSize = mincount;
        XingZuoCount_shuiping = mincount;
        XingZuoCount_shuangyu = mincount;
        XingZuoCount_baiyang = mincount;
        XingZuoCount_jinniu = mincount;
        XingZuoCount_shuangzi = mincount;
        XingZuoCount_juxie = mincount;
        XingZuoCount_shizi = mincount;
        XingZuoCount_chunv = mincount;
        XingZuoCount_tiancheng = mincount;
        XingZuoCount_tianxie = mincount;
        XingZuoCount_sheshou = mincount;
        XingZuoCount_mojie = mincount;
        PeoAttrCount_qs = mincount;
        PeoAttrCount_zs = mincount;
        PeoAttrCount_yz = mincount;
        PeoAttrCount_lx = mincount;
        PeoAttrCount_jk = mincount;
        PeoAttrCount_ms = mincount;
        PeoAttrCount_xq = mincount;
        PeoAttrCount_all = mincount;
        ShenShouAttact = mincount;
        LianYao = mincount;
    }
    /// <summary>
    /// Appends every entry to the caller's list without clearing it, and returns how many of them
    /// report IsFinish.
    /// </summary>
    public int GetChengJiuList(List<CellDataInfo> infoList)
    {
        int ret = 0;
        foreach (ChengJiuInfo info in chengjiuList.Values)
        {
            if (info.IsFinish())
            {
                ret++;
            }
            infoList.Add(info);
        }
       return ret;
    }
    string GetChengJiuPath()
    {
        // Fixed file name joined directly onto Application.persistentDataPath.
        return string.Format("{0}{1}{2}", Application.persistentDataPath, "/sims_chengjiu", ".xml");
    }
    /// <summary>
    /// Layout before encryption: root start tag, chengjiulist element, tail element holding the MD5
    /// of everything before it, then the closing root tag.
    /// </summary>
    public void Save()
    {
        string path = GetChengJiuPath();
        string fileHead = SaveFileHeader();
        string chengjiudata = SaveChengJiuData();
        string content = string.Format("{0}\n{1}", fileHead, chengjiudata);
        string key = GlobaleData.GetFileKey();
        MD5 md5 = MD5.Create();
        // The hash covers only the header and counter data, not the tail, so Open must strip the
        // tail before hashing.
        string hasstr = StrHadle.GetMD5Hash(md5, content);
        md5.Dispose();
        string tailelement = string.Format("<tail  time=\"{0}\"/>", hasstr);
        string containtstr = string.Format("{0}\n{1}\n</kakaku>", content, tailelement);
        // The assembled XML is used as a format string here, with the hash as the only argument.
        string target = string.Format(containtstr, hasstr);
        string jiamistr = StrHadle.EncryptDES(target, key);
        int len = jiamistr.Length;
        StringBuilder sb1 = new StringBuilder();
        StringBuilder sb2 = new StringBuilder();
        // Splits the encrypted text into even-index characters followed by odd-index ones; for
        // "abcdef" the file holds "acebdf".
        for (int i = 0; i < len; i += 2)
        {
            sb1.Append(jiamistr[i]);
        }
        for (int i = 1; i < len; i += 2)
        {
            sb2.Append(jiamistr[i]);
        }
        File.WriteAllText(path, string.Format("{0}{1}", sb1, sb2));
    }
    /// <summary>
    /// If the file is absent, or its hash does not match, the manager keeps the fresh state set up
    /// by InitInfo.
    /// </summary>
    public void Open()
    {
        InitInfo();
        string path = GetChengJiuPath();
        if (File.Exists(path))
        {
            string content = File.ReadAllText(path);
            int len = content.Length;
            int len2 = len / 2;
            StringBuilder sb2 = new StringBuilder();

            // Reverses Save's split by pairing character i of the first half with character i +
            // len2; for "acebdf", len2 = 3 gives a,b then c,d then e,f, which is "abcdef" again.
            for (int i = 0; i < len2; i++)
            {
                sb2.Append(content[i]);
                sb2.Append(content[i + len2]);
            }
            if (len % 2 != 0)
            {
                sb2.Append(content[len2]);
            }
            string jiamistr = sb2.ToString();
            string key = GlobaleData.GetFileKey();
            // Number of trailing characters removed before hashing; the check passes only when
            // this equals the length of the newline, tail element and closing tag that Save
            // appends after the hashed content.
            int offset = GlobaleData.GetFileOffset();
            string jiemistr = StrHadle.DecryptDES(jiamistr, key);
            Debug.Log("成就数据:" + jiemistr);
            string tempStr = jiemistr.Substring(0, jiemistr.Length - offset);
            MD5 md5 = MD5.Create();
            string hasstr = StrHadle.GetMD5Hash(md5, tempStr);
            md5.Dispose();
            XmlDocument rootdoc = new XmlDocument();
            rootdoc.XmlResolver = null;
            rootdoc.LoadXml(jiemistr);
            XmlNode weirootnode = rootdoc.SelectSingleNode("kakaku");
            // The tail element is taken to be the root's last child; its time attribute holds the
            // stored hash.
            XmlNode tempNode = weirootnode.LastChild;
            XmlAttribute attri = tempNode.Attributes["time"];
            string nowhasstr = attri.Value;
            if (nowhasstr.Equals(hasstr))
            {
                Debug.Log("存档合法 code = " + nowhasstr);
            }
            else
            {
                // On a mismatch nothing from the file is applied and counters stay at their base
                // values.
                Debug.Log("存档被修改过");
                return;
            }
            XmlElement weiroot = (XmlElement)rootdoc.SelectSingleNode("kakaku");
            XmlElement contentelement = (XmlElement)weiroot.SelectSingleNode("chengjiulist");
            // Each of these attributes is required: a missing one gives an empty string, and
            // int.Parse throws on it, aborting the load part-way.
            PlayAdsCount = int.Parse(contentelement.GetAttribute("PlayAdsCount"));
            WorkCount = int.Parse(contentelement.GetAttribute("WorkCount"));
            BoyCount = int.Parse(contentelement.GetAttribute("BoyCount"));
            GirlCount = int.Parse(contentelement.GetAttribute("GirlCount"));
            MarryCount = int.Parse(contentelement.GetAttribute("MarryCount"));
            LiHunCount = int.Parse(contentelement.GetAttribute("LiHunCount"));
            BirthChildNum = int.Parse(contentelement.GetAttribute("BirthChildNum"));
            ChildNum_2 = int.Parse(contentelement.GetAttribute("ChildNum_2"));
            ChildNum_3 = int.Parse(contentelement.GetAttribute("ChildNum_3"));
            ChildNum_4 = int.Parse(contentelement.GetAttribute("ChildNum_4"));
            ChildNum_5 = int.Parse(contentelement.GetAttribute("ChildNum_5"));
            ChildNum_6 = int.Parse(contentelement.GetAttribute("ChildNum_6"));
            ChildNum_7 = int.Parse(contentelement.GetAttribute("ChildNum_7"));
            ChildNum_8 = int.Parse(contentelement.GetAttribute("ChildNum_8"));
            LingYangChildNum = int.Parse(contentelement.GetAttribute("LingYangChildNum"));
            PaoBuMaxCount = int.Parse(contentelement.GetAttribute("PaoBuMaxCount"));
            XiangQiMaxCount = int.Parse(contentelement.GetAttribute("XiangQiMaxCount"));
            WeiQiMaxCount = int.Parse(contentelement.GetAttribute("WeiQiMaxCount"));
            WuShuMaxCount = int.Parse(contentelement.GetAttribute("WuShuMaxCount"));
            PingPingMaxCount = int.Parse(contentelement.GetAttribute("PingPingMaxCount"));
            YuJiaMaxCount = int.Parse(contentelement.GetAttribute("YuJiaMaxCount"));
            PuKeMaxCount = int.Parse(contentelement.GetAttribute("PuKeMaxCount"));
            MaJiangMaxCount = int.Parse(contentelement.GetAttribute("MaJiangMaxCount"));
            ProduceSize = int.Parse(contentelement.GetAttribute("ProduceSize"));
            XingZuoCount_shuiping = int.Parse(contentelement.GetAttribute("XingZuoCount_shuiping"));
            XingZuoCount_shuangyu = int.Parse(contentelement.GetAttribute("XingZuoCount_shuangyu"));
            XingZuoCount_baiyang = int.Parse(contentelement.GetAttribute("XingZuoCount_baiyang"));
            XingZuoCount_jinniu = int.Parse(contentelement.GetAttribute("XingZuoCount_jinniu"));
            XingZuoCount_shuangzi = int.Parse(contentelement.GetAttribute("XingZuoCount_shuangzi"));
            XingZuoCount_juxie = int.Parse(contentelement.GetAttribute("XingZuoCount_juxie"));
            XingZuoCount_shizi = int.Parse(contentelement.GetAttribute("XingZuoCount_shizi"));
            XingZuoCount_chunv = int.Parse(contentelement.GetAttribute("XingZuoCount_chunv"));
            XingZuoCount_tiancheng = int.Parse(contentelement.GetAttribute("XingZuoCount_tiancheng"));
            XingZuoCount_tianxie = int.Parse(contentelement.GetAttribute("XingZuoCount_tianxie"));
            XingZuoCount_sheshou = int.Parse(contentelement.GetAttribute("XingZuoCount_sheshou"));
            XingZuoCount_mojie = int.Parse(contentelement.GetAttribute("XingZuoCount_mojie"));
            // The file names these attributes PetAttr_*, not PeoAttrCount_*; SaveChengJiuData uses
            // the same names, so a rename must change both places.
            PeoAttrCount_qs = int.Parse(contentelement.GetAttribute("PetAttr_qs"));
            PeoAttrCount_zs = int.Parse(contentelement.GetAttribute("PetAttr_zs"));
            PeoAttrCount_yz = int.Parse(contentelement.GetAttribute("PetAttr_yz"));
            PeoAttrCount_lx = int.Parse(contentelement.GetAttribute("PetAttr_lx"));
            PeoAttrCount_jk = int.Parse(contentelement.GetAttribute("PetAttr_jk"));
            PeoAttrCount_ms = int.Parse(contentelement.GetAttribute("PetAttr_ms"));
            PeoAttrCount_xq = int.Parse(contentelement.GetAttribute("PetAttr_xq"));
            PeoAttrCount_all = int.Parse(contentelement.GetAttribute("PetAttr_all"));
            // The next three attributes are optional; when they are absent the values from Reset,
            // or 0 for keyindex, remain.
            if (contentelement.HasAttribute("ShenShouAttact"))
            {
                ShenShouAttact = int.Parse(contentelement.GetAttribute("ShenShouAttact"));
            }
            if (contentelement.HasAttribute("LianYao"))
            {
                LianYao = int.Parse(contentelement.GetAttribute("LianYao"));
            }
            keyindex = 0;
            if(contentelement.HasAttribute("keyindex"))
            {
                keyindex = int.Parse(contentelement.GetAttribute("keyindex"));
                cdkey = contentelement.GetAttribute("cdkstr");
            }
            XmlNodeList list = contentelement.ChildNodes;
            // Every child element must carry a numeric type attribute; a type with no entry in the
            // table is skipped.
            foreach (XmlElement rowelement in list)
            {
                ChengJiuType type = (ChengJiuType)int.Parse(rowelement.GetAttribute("type"));
                ChengJiuInfo info = GetChengJiuInfo(type);
                if (info != null)
                {
                    info.Open(rowelement);
                }
            }
            Debug.Log("加载成就存档成功");
        }
    }
    /// <summary>
    /// Builds the chengjiulist element: all counters as attributes, followed by each entry's
    /// non-empty Save output, each on its own line.
    /// </summary>
    private string SaveChengJiuData()
    {
        string content = string.Empty;
        foreach (ChengJiuInfo info in chengjiuList.Values)
        {
            string temp = info.Save();
            if (temp != string.Empty)
            {
                content = string.Format("{0}\n{1}", content, temp);
            }
        }
        // The placeholders run from 0 to 48 and must line up with the argument order below; cdkey
        // is inserted as is inside an attribute value.
        string headContent = string.Format(
                "<chengjiulist "
                +"PlayAdsCount=\"{0}\" WorkCount=\"{1}\" BoyCount=\"{2}\" GirlCount=\"{3}\"  MarryCount=\"{4}\" LiHunCount=\"{5}\" "
                +"BirthChildNum=\"{6}\" ChildNum_2=\"{7}\" ChildNum_3=\"{8}\"  ChildNum_4=\"{9}\" ChildNum_5=\"{10}\" ChildNum_6=\"{11}\" ChildNum_7=\"{12}\" ChildNum_8=\"{13}\"  "
                +"LingYangChildNum=\"{14}\" PaoBuMaxCount=\"{15}\" XiangQiMaxCount=\"{16}\" WeiQiMaxCount=\"{17}\" WuShuMaxCount=\"{18}\"  "
                +"PingPingMaxCount=\"{19}\" YuJiaMaxCount=\"{20}\" PuKeMaxCount=\"{21}\" MaJiangMaxCount=\"{22}\" ProduceSize=\"{23}\"  "
                + "XingZuoCount_shuiping=\"{24}\" XingZuoCount_shuangyu=\"{25}\" XingZuoCount_baiyang=\"{26}\" XingZuoCount_jinniu=\"{27}\"  XingZuoCount_shuangzi=\"{28}\" XingZuoCount_juxie=\"{29}\" XingZuoCount_shizi=\"{30}\" XingZuoCount_chunv=\"{31}\" "
                + "XingZuoCount_tiancheng=\"{32}\" XingZuoCount_tianxie=\"{33}\" XingZuoCount_sheshou=\"{34}\"  XingZuoCount_mojie=\"{35}\"  PetAttr_qs=\"{36}\" PetAttr_zs=\"{37}\" PetAttr_yz=\"{38}\"  PetAttr_lx=\"{39}\" PetAttr_jk=\"{40}\" "
                +"PetAttr_ms=\"{41}\"  PetAttr_xq=\"{42}\" PetAttr_all=\"{43}\" keyindex=\"{44}\" cdkstr=\"{45}\"  ShenShouAttact=\"{46}\"  LianYao=\"{47}\" > \n{48}\n</chengjiulist>\n",
                PlayAdsCount, WorkCount, BoyCount, GirlCount, MarryCount, LiHunCount, BirthChildNum, ChildNum_2, ChildNum_3, ChildNum_4, ChildNum_5, ChildNum_6, ChildNum_7, ChildNum_8, LingYangChildNum, PaoBuMaxCount, XiangQiMaxCount, WeiQiMaxCount, WuShuMaxCount, PingPingMaxCount, YuJiaMaxCount, PuKeMaxCount, MaJiangMaxCount, ProduceSize,
                XingZuoCount_shuiping, XingZuoCount_shuangyu, XingZuoCount_baiyang, XingZuoCount_jinniu, XingZuoCount_shuangzi, XingZuoCount_juxie, XingZuoCount_shizi, XingZuoCount_chunv, XingZuoCount_tiancheng, XingZuoCount_tianxie, XingZuoCount_sheshou, XingZuoCount_mojie,
                PeoAttrCount_qs, PeoAttrCount_zs, PeoAttrCount_yz, PeoAttrCount_lx, PeoAttrCount_jk, PeoAttrCount_ms, PeoAttrCount_xq, PeoAttrCount_all,
                keyindex, cdkey,ShenShouAttact,LianYao,
                content);
        return headContent;
    }
    private string SaveFileHeader()
    {
        
        // Emits only the opening root tag; Save appends the closing tag after the tail element.
        return string.Format("<kakaku 官方QQ群=\"{0}\" 郑重声明=\"为了避免成就存档失效，请勿随意修改存档\">", GlobaleData.GetQQString());
    }
    private string SaveFileTail()
    {
        string tail = string.Format("<tail/>");
        return tail;
    }

    /// <summary>
    /// Reports the real number by removing the base value; with a stored 5432 this returns 3.
    /// </summary>
    public int GetPlayAdsCount()
    {
        return PlayAdsCount - GetDefaultValue();
    }
    public int PlayAdsCount { get; set; }
    public int PeoAttrCount_qs { get; set; }
    public int PeoAttrCount_zs { get; set; }
    public int PeoAttrCount_yz { get; set; }
    public int PeoAttrCount_lx { get; set; }
    public int PeoAttrCount_jk { get; set; }
    public int PeoAttrCount_ms { get; set; }
    public int PeoAttrCount_xq { get; set; }
    public int PeoAttrCount_all { get; set; }//属性升级总计次数
    public int WorkCount { get; set; }
    public int BoyCount { get; set; }
    public int GirlCount { get; set; }
    public int MarryCount { get; set; }
    public int LiHunCount { get; set; }//离婚
    public int BirthChildNum { get; set; }//出生过孩子
    public int ChildNum_2 { get; set; }
    public int ChildNum_3 { get; set; }
    public int ChildNum_4 { get; set; }
    public int ChildNum_5 { get; set; }
    public int ChildNum_6 { get; set; }
    public int ChildNum_7 { get; set; }
    public int ChildNum_8 { get; set; }
    public int LingYangChildNum { get; set; }//领养过孩子
    public int PaoBuMaxCount { get; set; }//跑步获胜次数最大
    public int XiangQiMaxCount { get; set; }//象棋获胜次数最大
    public int WeiQiMaxCount { get; set; }//围棋获胜次数最大
    public int WuShuMaxCount { get; set; }//武术获胜次数最大
    public int PingPingMaxCount { get; set; }// 乒乓球获胜次数最大
    public int YuJiaMaxCount { get; set; }// 瑜伽获胜次数最大
    public int PuKeMaxCount { get; set; }// 扑克获胜次数最大
    public int MaJiangMaxCount { get; set; }// 麻将获胜次数最大
    public int ProduceSize { get; set; }//生产物品数
    public int XingZuoCount_shuiping { get; set; }
    public int XingZuoCount_shuangyu { get; set; }
    public int XingZuoCount_baiyang { get; set; }
    public int XingZuoCount_jinniu { get; set; }
    public int XingZuoCount_shuangzi { get; set; }
    public int XingZuoCount_juxie { get; set; }
    public int XingZuoCount_shizi { get; set; }
    public int XingZuoCount_chunv { get; set; }
    public int XingZuoCount_tiancheng { get; set; }
    public int XingZuoCount_tianxie { get; set; }
    public int XingZuoCount_sheshou { get; set; }
    public int XingZuoCount_mojie { get; set; }
    public int ShenShouAttact { get; set; }
    public int LianYao { get; set; }
    /// <summary>
    /// Increments the counter for the given sign; any value outside the twelve cases is ignored.
    /// </summary>
    public void AddXingZuoCount(XingZuo type)
    {
        switch (type)
        {
            case XingZuo.XingZuo_shuiping:
                XingZuoCount_shuiping++;
                break;
            case XingZuo.XingZuo_shuangyu:
                XingZuoCount_shuangyu++;
                break;
            case XingZuo.XingZuo_baiyang:
                XingZuoCount_baiyang++;
                break;
            case XingZuo.XingZuo_jinniu:
                XingZuoCount_jinniu++;
                break;
            case XingZuo.XingZuo_shuangzi:
                XingZuoCount_shuangzi++;
                break;
            case XingZuo.XingZuo_juxie:
                XingZuoCount_juxie++;
                break;
            case XingZuo.XingZuo_shizi:
                XingZuoCount_shizi++;
                break;
            case XingZuo.XingZuo_chunv:
                XingZuoCount_chunv++;
                break;
            case XingZuo.XingZuo_tiancheng:
                XingZuoCount_tiancheng++;
                break;
            case XingZuo.XingZuo_tianxie:
                XingZuoCount_tianxie++;
                break;
            case XingZuo.XingZuo_sheshou:
                XingZuoCount_sheshou++;
                break;
            case XingZuo.XingZuo_mojie:
                XingZuoCount_mojie++;
                break;
        }
    }

    /// <summary>
    /// Draws keyindex only once, from 99 to 9999999 because Unity's int Random.Range excludes the
    /// maximum; it persists through Save and is restored by Open.
    /// </summary>
    public int GetKeyIndex()
    {
        int rand = 0;
        if (keyindex == 0)
        {
            // Calls ResetRandSeed on both sides of the draw, around Unity's shared random state.
            GlobaleData.ResetRandSeed();
            keyindex = UnityEngine.Random.Range(99, 10000000);
            GlobaleData.ResetRandSeed();
        }
        return keyindex + rand;
    }
    /// <summary>
    /// Turns the key index into a string through GlobaleData, so the same index always gives the
    /// same input.
    /// </summary>
    public string GetKeyStr()
    {
        string ret = GlobaleData.GetKeyString(GetKeyIndex());
        return ret;
    }
    /// <summary>
    /// Writes the whole file immediately, so the new key survives even if no other Save follows.
    /// </summary>
    public void UpdateCDKey(string str)
    {
        cdkey = str;
        Save();
    }
    public string GetCDKey()
    {
        return cdkey;
    }
    public bool IsRemoveAds()
    {
        return false;
    }
    /// <summary>
    /// PeoAttr_count feeds the overall total, PeoAttrCount_all; values not listed change nothing.
    /// </summary>
    public void AddPeoAttrCount(PeoAttr type)
    {
        switch (type)
        {
            case PeoAttr.PeoAttr_qs:
                PeoAttrCount_qs++;
                break;
            case PeoAttr.PeoAttr_zs:
                PeoAttrCount_zs++;
                break;
            case PeoAttr.PeoAttr_yz:
                PeoAttrCount_yz++;
                break;
            case PeoAttr.PeoAttr_lx:
                PeoAttrCount_lx++;
                break;
            case PeoAttr.PeoAttr_jk:
                PeoAttrCount_jk++;
                break;
            case PeoAttr.PeoAttr_ms:
                PeoAttrCount_ms++;
                break;
            case PeoAttr.PeoAttr_xq:
                PeoAttrCount_xq++;
                break;
            case PeoAttr.PeoAttr_count:
                PeoAttrCount_all++;
                break;
        }
    }
}
