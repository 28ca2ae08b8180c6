/*
 * Drives a pet panel with two views: a market list of pets to buy and the player's own pets,
 * switched by curFunctype. Init wires two ScroViewList components to per-view cell fill and click
 * handlers. UpdateInfo re-reads the matching list from FamilyManager and redraws after every
 * action. A cell click stores the pet in selDateInfo and opens a PopBox whose button callback then
 * buys, sells, renames, runs the DuJie or LianHua roll, or applies PeiBan, so every callback
 * relies on selDateInfo having been set by the last click. Outcomes change money, player or pet
 * attributes and DateOfYuJiDead, and end by refreshing the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;

public class ChongWuUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text functext1;
    [SerializeField]
    private Text functext2;
    
    [SerializeField]
    private Text btntext1;
    [SerializeField]
    private Text destext;
    
    [SerializeField]
    private Text titleText;
    /// <summary>
    /// Both scroll lists and their root nodes are found by child name in Init, so calling Show or
    /// UpdateInfo before Init would dereference null.
    /// </summary>
    private ScroViewList shichangpetsScroList;
    private ScroViewList mypetsScroList;

    private Transform shichangpetsListNode;
    private Transform mypetlistNode;
    
    [SerializeField]
    private Transform shichang_desnode;
    [SerializeField]
    private Transform my_desnode;

    /// <summary>
    /// Pet from the most recent cell click in either list; every PopBox callback and DuJie helper
    /// below reads it, so it must be set before those callbacks run.
    /// </summary>
    private PetsInfo selDateInfo;


    [SerializeField]
    private Button funcbtn0;
    [SerializeField]
    private Button funcbtn1;

    /// <summary>
    /// 0 shows the market list; any other value shows the player's own pets, since UpdateInfo only
    /// tests for 0.
    /// </summary>
    private int curFunctype;

    [SerializeField]
    private Image topnode;
    [SerializeField]
    private Image downnode;
    [SerializeField]
    private Image bgnode;
    
    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
        topnode.color = bgcolor;
        downnode.color = bgcolor;
    }

    /// <summary>
    /// Must run once before Show: it finds the two list nodes by child name, initializes each
    /// ScroViewList, binds the market and owned-pet handlers, and then hides the panel so it starts
    /// inactive.
    /// </summary>
    public void Init()
    {
        shichangpetsListNode = transform.Find("shichang_list");
        mypetlistNode = transform.Find("my_list");

        
        shichangpetsScroList = shichangpetsListNode.GetComponent<ScroViewList>();
        shichangpetsScroList.InitInfo();
        shichangpetsScroList.onUpdateDelegate = OnUpdateCellInfo_shichang;
        shichangpetsScroList.onClickDelegate = DateCellClick_shichang;
        
        mypetsScroList = mypetlistNode.GetComponent<ScroViewList>();
        mypetsScroList.InitInfo();
        mypetsScroList.onUpdateDelegate = OnUpdateCellInfo_my;
        mypetsScroList.onClickDelegate = DateCellClick_my;

        Hide();
    }

    /// <summary>
    /// Records the view and highlights the matching tab: type 0 selects funcbtn0, and any other
    /// value selects funcbtn1.
    /// </summary>
    void SwitchFunc(int type)
    {
        curFunctype = type;
        if (type == 0)
        {
            SetFuncBtnState(true, funcbtn0);
            SetFuncBtnState(false, funcbtn1);
        }
        else
        {
            SetFuncBtnState(false, funcbtn0);
            SetFuncBtnState(true, funcbtn1);
        }
    }

    /// <summary>
    /// Tab click handler; it passes false to UpdateShow, the same flag every action-driven refresh
    /// uses, while only Show passes true.
    /// </summary>
    public void FuncBtnClick(int type)
    {
        SwitchFunc(type);
        UpdateInfo(false);
    }

    /// <summary>
    /// Builds a fresh ColorBlock with multiplier 1, so the button tints come only from the language
    /// color set below.
    /// </summary>
    private void SetFuncBtnState(bool issel, Button btn)
    {
        Text btnstext = btn.transform.Find("title").GetComponent<Text>();
        ColorBlock tcolor = new ColorBlock();
        tcolor.colorMultiplier = 1;
        Color lancolor = GlobaleData.GetLanColor();
        tcolor.normalColor = lancolor;
        tcolor.highlightedColor = lancolor;
        tcolor.pressedColor = lancolor;
        tcolor.disabledColor = GlobaleData.GetDisableColor();
        btnstext.color = lancolor;
        if (issel)
        {

            btnstext.fontStyle = FontStyle.Bold;
        }
        else
        {
            // The unselected tab gets a transparent normal color and normal-weight text in the
            // normal color; the selected one keeps the language color with bold text.
            tcolor.normalColor = new Color(0,0,0,0);
            btnstext.color = GlobaleData.GetNormalColor();
            btnstext.fontStyle = FontStyle.Normal;
        }
        btn.colors = tcolor;
    }
    
    
    /// <summary>
    /// Brings the panel to the front. It opens the market view when the player owns no pets and the
    /// owned view otherwise, then redraws and turns the fly UI on.
    /// </summary>
    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();

        FamilyManager fm = Game.GameDataManager.FamilyM;
        List<CellDataInfo> savelist = new List<CellDataInfo>();
        fm.GetPlayerHavePetsList(ref savelist);
        if (savelist.Count == 0)
        {
            SwitchFunc(0);
        }
        else
        {
            SwitchFunc(1);
        }
        UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);
        
        functext1.text = LgManager.GetLgById(550);
        UpdatePetNum();
        btntext1.text = LgManager.GetLgById(536);
        destext.text = LgManager.GetLgById(555);
    }

    /// <summary>
    /// Writes the owned-pet count into the second tab label; for example, 3 pets gives the
    /// localized label followed by "(3)".
    /// </summary>
    public void UpdatePetNum()
    {
        FamilyManager fm = Game.GameDataManager.FamilyM;
        List<CellDataInfo> savelist = new List<CellDataInfo>();
        fm.GetPlayerHavePetsList(ref savelist);
        functext2.text = string.Format("{0}({1})",LgManager.GetLgById(551),savelist.Count);
    }

    /// <summary>
    /// Hides the panel and the fly UI together; Show turns the fly UI back on.
    /// </summary>
    public void Hide()
    {
        transform.gameObject.SetActive(false);
        Game.Instance.IsShowFlyUI(false);
    }
    
    /// <summary>
    /// Refreshes the count label and toggles the list and description nodes for curFunctype. It
    /// then fetches a fresh list from FamilyManager, hands it with b to the active ScroViewList,
    /// and finally updates the fly UI.
    /// </summary>
    void UpdateInfo(bool b)
    {
        UpdatePetNum();
        if (curFunctype == 0)
        {
            titleText.text = LgManager.GetLgById(469);
            shichangpetsListNode.gameObject.SetActive(true);
            mypetlistNode.gameObject.SetActive(false);
            shichang_desnode.gameObject.SetActive(true);
            my_desnode.gameObject.SetActive(false);
            List<CellDataInfo> savelist = new List<CellDataInfo>();
            Game.GameDataManager.FamilyM.GetShiChangPetsList(ref savelist);
            shichangpetsScroList.UpdateShow(savelist,b);
        }
        else
        {
            shichangpetsListNode.gameObject.SetActive(false);
            mypetlistNode.gameObject.SetActive(true);
            shichang_desnode.gameObject.SetActive(false);
            my_desnode.gameObject.SetActive(true);
            List<CellDataInfo> savelist = new List<CellDataInfo>();
            Game.GameDataManager.FamilyM.GetPlayerHavePetsList(ref savelist);
            mypetsScroList.UpdateShow(savelist,b);
            // The owned view's title text is replaced by a different one when the player has no
            // pets.
            titleText.text = LgManager.GetLgById(471);
            if (savelist.Count == 0)
            {
                titleText.text = LgManager.GetLgById(470);
            }
        }
        Game.Instance.FlyUI.UpdateInfo();
    }

    
    //更新商场宠物
    private void OnUpdateCellInfo_shichang(ScroViewCell cell, CellDataInfo dataInfo)
    {
        OnUpdateCellInfo(cell,dataInfo,0);
    }
    
    /// <summary>
    /// Fills one cell for either view: type 0 is the market, 1 the owned list. The sell, edit-name
    /// and DuJie controls appear only for owned pets.
    /// </summary>
    private void OnUpdateCellInfo( ScroViewCell cell, CellDataInfo dataInfo,int type)
    {
        PetsInfo dInfo=(PetsInfo)dataInfo;
        Transform icon = cell.transform.Find("icon");
        Image header = icon.Find("Image").GetComponent<Image>();
        Text sex = icon.Find("sex").GetComponent<Text>();
        Text nametext = cell.transform.Find("name").GetComponent<Text>();
        Text agetext = cell.transform.Find("age").GetComponent<Text>();
        Text destext = cell.transform.Find("des").GetComponent<Text>();
        Transform editnode = nametext.transform.Find("editname");
        sex.text = LgManager.GetSexSymbol(dInfo.Sex);
        editnode.gameObject.SetActive(false);
        Transform sellnode = cell.transform.Find("sell");
        sellnode.gameObject.SetActive(type!=0);
        Transform deathnode = cell.transform.Find("death");
        deathnode.gameObject.SetActive(dInfo.IsDead());
        editnode.gameObject.SetActive(type!=0);
        Transform shendoubi_en = cell.transform.Find("shen_en");
        Transform shendoubi_cn = cell.transform.Find("shen_cn");
        Button dujiebtn = cell.transform.Find("dujie").GetComponent<Button>();
        Button lianhuabtn = cell.transform.Find("lianhua").GetComponent<Button>();


        Text selltext = sellnode.transform.Find("text").GetComponent<Text>();
        Text dujietext = dujiebtn.transform.Find("text").GetComponent<Text>();
        Text lianhuatext = lianhuabtn.transform.Find("text").GetComponent<Text>();
        selltext.text = LgManager.GetLgById(554);
        dujietext.text = LgManager.GetLgById(552);
        lianhuatext.text = LgManager.GetLgById(553);

        // The DuJie button is also hidden once the pet is dead or already has DuJie set, even in
        // the owned list.
        dujiebtn.gameObject.SetActive(type != 0);
        if (dInfo.IsDead() || dInfo.DuJie)
        {
            dujiebtn.gameObject.SetActive(false);
        }

        // A living pet with DuJie shows the shen badge matching the game language plus the LianHua
        // button; every other pet hides both badges and LianHua.
        if (!dInfo.IsDead() && dInfo.DuJie)
        {
            if (Game.Instance.IsEnglish())
            {
                shendoubi_en.gameObject.SetActive(true);
                shendoubi_cn.gameObject.SetActive(false);
            }
            else
            {
                shendoubi_en.gameObject.SetActive(false);
                shendoubi_cn.gameObject.SetActive(true);
            }

            
            lianhuabtn.gameObject.SetActive(true);
        }
        else
        {
            shendoubi_en.gameObject.SetActive(false);
            shendoubi_cn.gameObject.SetActive(false);
                lianhuabtn.gameObject.SetActive(false);
        }
        
        nametext.text = dInfo.GetName();
        // The sprite is loaded from Resources by the path GetIconFile returns; a failed load
        // leaves the sprite null through the as-cast.
        header.sprite = Resources.Load(dInfo.GetIconFile(), typeof(Sprite)) as Sprite;


        string agestr = LgManager.GetKeyValue(LgManager.GetLgById(4), dInfo.Age().ToString());
        // Counts days lived inclusively; for example, Day 120 with DateOfBirth 100 gives 21. A
        // dead pet counts up to DateOfDead instead.
        int livemonth = Game.GameDataManager.Day - dInfo.DateOfBirth + 1;
        if (dInfo.IsDead())
        {
            livemonth = dInfo.DateOfDead - dInfo.DateOfBirth + 1;
        }
        agestr = string.Format("{0} ({1}{2})", agestr, livemonth,LgManager.GetLgById(483));
        // Market cells show the current GetBuyPrice. Owned cells show the stored BuyPrice paid at
        // purchase plus the current GetSellPrice.
        if (type == 0)
        {
            string moneystr = LgManager.GetKeyValue(LgManager.GetLgById(484), GlobaleData.MoneySplit(dInfo.GetBuyPrice()));
            agetext.text = string.Format("{0}\n{1}", agestr, moneystr);
        }
        else
        {
            string buymoneystr = LgManager.GetKeyValue(LgManager.GetLgById(484), GlobaleData.MoneySplit(dInfo.BuyPrice));
            string sellmoneystr = LgManager.GetKeyValue(LgManager.GetLgById(485), GlobaleData.MoneySplit(dInfo.GetSellPrice()));
            agetext.text = string.Format("{0}\n{1}\n{2}", agestr, buymoneystr,sellmoneystr);
        }
        
        destext.text = dInfo.GetDes();
        
        // The attribute node is initialized on every fill before its attributes are set from this
        // pet.
        ChongWuAttrNode attrnode = cell.transform.Find("chongwuattrnode").GetComponent<ChongWuAttrNode>();
        attrnode.Init();
        attrnode.UpdatePeoAttr(dInfo);
    }

    /// <summary>
    /// Market click: it remembers the pet and returns early on a null cast or when IsCanClick
    /// refuses. Otherwise it asks for purchase confirmation at the current buy price, and
    /// CellBoxClick_shichang carries out the purchase.
    /// </summary>
    private void DateCellClick_shichang(CellDataInfo dateInfo,int type)
    {
        selDateInfo = (PetsInfo)dateInfo;
        if (selDateInfo == null)
        {
            return;
        }
        FamilyManager fm = Game.GameDataManager.FamilyM;
        if (!fm.IsCanClick(true))
        {
            return;
        }


        Int64 price = selDateInfo.GetBuyPrice();
        
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        popinfo.des = string.Format(LgManager.GetLgById(473),selDateInfo.GetName(), GlobaleData.MoneySplit( price));
        popinfo.title = string.Empty;
        popinfo.btnTitle[0] = LgManager.GetLgById(10);
        popinfo.btnTitle[1] = LgManager.GetLgById(11);

        popinfo.isReport = false;
        popinfo.isShowClose = false;
        popinfo.onClickEvent = CellBoxClick_shichang;
        Game.Instance.PopBox.Show(popinfo);
        
    }


    /// <summary>
    /// Only button 0 buys; any other button just closes the box.
    /// </summary>
    public int CellBoxClick_shichang(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
        Int64 price = selDateInfo.GetBuyPrice();

        FamilyManager fm = Game.GameDataManager.FamilyM;
        
        // If the deposit check fails, the box stays open and nothing is charged.
        if ( !fm.SelfDespotIsEnough(price, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }
        
        fm.AddSelfMoney(-price, BillType.BillType_dailylife);
        // The paid price is stored in BuyPrice so the owned cell can later show what was paid,
        // next to the current sell price.
        selDateInfo.BuyPrice = price;
        fm.BuyPets(selDateInfo);
        UpdateInfo(false);
        Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(474), selDateInfo.GetName()));
        return BOX_RET_RE.BOX_RET_Close;
    }

    //更新我的宠物
    private void OnUpdateCellInfo_my(ScroViewCell cell, CellDataInfo dataInfo)
    {
        OnUpdateCellInfo(cell,dataInfo,1);
    }
    
    /// <summary>
    /// Owned-pet click: type selects the action (1 rename, 2 sell, 3 DuJie, 4 LianHua; anything
    /// else applies PeiBan at once, with no confirmation box). A dead pet short-circuits all of
    /// them.
    /// </summary>
    private void DateCellClick_my(CellDataInfo dateInfo,int type)
    {
        selDateInfo = (PetsInfo)dateInfo;
        if (selDateInfo == null)
        {
            return;
        }
        FamilyManager fm = Game.GameDataManager.FamilyM;
        if (!fm.IsCanClick(true))
        {
            return;
        }

        
        // Dead pet: shows an informational box and passes the pet to SellPets without crediting
        // any money, whatever the type.
        if (selDateInfo.IsDead())
        {
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(487),selDateInfo.GetName(),selDateInfo.GetNeedTiLi());
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(488);
            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = CommonBoxClick;
            Game.Instance.PopBox.Show(popinfo);
            fm.SellPets(selDateInfo);
            return;
        }
        
        if (type==1)
        {
            Game.Instance.PetsInputUI.Show(selDateInfo);
            // The callback is assigned after Show, and EidtCallBack handles the rename result.
            Game.Instance.PetsInputUI.clickEvent = EidtCallBack;
            return;
        }
        else if (type == 2)
        {
            Int64 price = selDateInfo.GetSellPrice();
            
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(476),selDateInfo.GetName(),GlobaleData.MoneySplit(price));
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(478);
            popinfo.btnTitle[1] = LgManager.GetLgById(11);

            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = SellBoxClick;
            Game.Instance.PopBox.Show(popinfo);
        }
        else if (type == 3)
        {
            // DuJie requires IsCanDuJie; the confirmation text shows the percentage from
            // GetDuJieRate.
            if (!selDateInfo.IsCanDuJie())
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(505), LogType.LogType_error);
                return;
            }
            int rate = GetDuJieRate();
            
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(506),selDateInfo.GetName(),rate);
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(507);
            popinfo.btnTitle[1] = LgManager.GetLgById(11);
            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = DuJieBoxClick;
            Game.Instance.PopBox.Show(popinfo);
        }
        else if (type == 4)
        {
            // LianHua needs a pet with DuJie set. The box shows the cost for the player's current
            // age and the success percentage.
            if (!selDateInfo.DuJie)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(515), LogType.LogType_error);
                return;
            }
            int rate = GetLianHuaRate();
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(512),selDateInfo.GetName(),GlobaleData.MoneySplit(GetLianHuaCost()),rate);
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(516);
            popinfo.btnTitle[1] = LgManager.GetLgById(11);
            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = LianHuaBoxClick;
            Game.Instance.PopBox.Show(popinfo);
           
        }
        else
        {
            // The return value of PeiBanBoxClick is discarded on this path.
            PeiBanBoxClick(0);
        }

    }

    /// <summary>
    /// Success percentage for the first DuJie attempt: base 10 plus the VIP bonus. For example, a
    /// bonus of 5 gives 15, so rolls 0 to 14 out of 0 to 99 succeed.
    /// </summary>
    public int GetDuJieRate()
    {
        int basedujievalue = 10;
        int viprate = Game.GameDataManager.FamilyM.GetVIPBuffInfo().petDujievalue;
        return (basedujievalue + viprate);
    }
    
    /// <summary>
    /// LianHua success percentage: base 50 plus the VIP petlianhuavalue, compared the same way
    /// against a 0 to 99 roll.
    /// </summary>
    public int GetLianHuaRate()
    {
        int baseliehuavalue = 50;
        int viprate = Game.GameDataManager.FamilyM.GetVIPBuffInfo().petlianhuavalue;
        return (baseliehuavalue + viprate);
    }


    /// <summary>
    /// Applies the final DuJie outcome to selDateInfo. Success adds 30 times 600..959 plus 1..29 to
    /// DateOfYuJiDead (Unity's int Random.Range excludes the upper bound), i.e. 18001 to 28799, and
    /// sets DuJie. Failure marks the pet dead on the current day and sets PetsAttr_jk to 0.
    /// </summary>
    public void DuJieFinishEvent(bool issucess)
    {
        if (issucess)
        {
            selDateInfo.DateOfYuJiDead += (30 * UnityEngine.Random.Range(600, 960) + UnityEngine.Random.Range(1, 30));
            selDateInfo.DuJie = true;
        }
        else
        {
            selDateInfo.SetDead(Game.GameDataManager.Day);
            selDateInfo.SetPetsAttr(PetsAttr.PetsAttr_jk,0);
        }
        

        UpdateInfo(false);
    }

    /// <summary>
    /// Closes the final DuJie success box and applies the success.
    /// </summary>
    public int DUJieSucess(int type)
    {
        DuJieFinishEvent(true);
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Closes the box after a failed retry and applies death.
    /// </summary>
    public int DUJieFail2(int type)
    {
        DuJieFinishEvent(false);
        return BOX_RET_RE.BOX_RET_Close;
    }



    /// <summary>
    /// Shows the result box of a DuJie roll. Success also raises one random player attribute, then
    /// DUJieSucess finalizes. A failure on the retry goes to DUJieFail2 and death. A first failure
    /// offers a retry handled by DUJieFail.
    /// </summary>
    public void DUJiePopBox(bool issccess,bool issecond)
    {
        if (issccess)
        {
            FamilyManager fm = Game.GameDataManager.FamilyM;
            PeopleInfo selfinfo = fm.SelfInfo;
            
            // pos covers every PeoAttr index below PeoAttr_count, and changeadd is 5 to 9.
            int pos = UnityEngine.Random.Range(0, (int)PeoAttr.PeoAttr_count);
            int changeadd = UnityEngine.Random.Range(5, 10);
            List<PeoAttrInfo> atrlist = new List<PeoAttrInfo>();
            PeoAttrInfo attr = new PeoAttrInfo((PeoAttr)pos, changeadd);
            atrlist.Add(attr);
            selfinfo.AddPeoAttr(atrlist);
            string addstr = PeopleInfoEnum.PeoAttrChange(atrlist);
            
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(503),selDateInfo.GetName(),addstr);
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = DUJieSucess;
            Game.Instance.PopBox.Show(popinfo);
        }else
        if (issecond)
        {
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(508),selDateInfo.GetName());
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = DUJieFail2;
            Game.Instance.PopBox.Show(popinfo);
        }
        else
        {
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(502),selDateInfo.GetName());
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(504);
            popinfo.btnTitle[1] = LgManager.GetLgById(10);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = DUJieFail;
            Game.Instance.PopBox.Show(popinfo);
        }
            
    }


    /// <summary>
    /// Button 0 retries at double the base rate (10 becomes 20 percent) and shows the retry result
    /// box. Any other button accepts the failure, and the pet dies.
    /// </summary>
    public int DUJieFail(int type)
    {
        if (type == 0)
        {
            int rate = this.GetDuJieRate()*2;
            
            int per = UnityEngine.Random.Range(0,100);
            bool succ = per < rate;
            if (succ)
            {
                DUJiePopBox(true,true);
            }
            else
            {
                DUJiePopBox(false,true);
            }

            // Returns BOX_RET_NOClose after the follow-up box has been shown, just as
            // DuJieBoxClick does.
            return BOX_RET_RE.BOX_RET_NOClose;
        }
        else
        {
           DuJieFinishEvent(false);
        }

        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// The cost depends on the player's age, not the pet's, and is computed by the pet held in
    /// selDateInfo.
    /// </summary>
    public Int64 GetLianHuaCost()
    {
        int nowage = Game.GameDataManager.GetSelfInfo().Age();
        return selDateInfo.GetLianHuaCost(nowage);
    }

    
    //炼化
    public int LianHuaBoxClick(int type)
    {
        // Only button 0 carries out LianHua; other buttons close the box.
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        FamilyManager fm = Game.GameDataManager.FamilyM;
        Int64 needmoney = GetLianHuaCost();
        // When the deposit is short, the box stays open and nothing is spent.
        if (!fm.SelfDespotIsEnough(needmoney, true))
        {
            return BOX_RET_RE.BOX_RET_NOClose;
        }
        
        // The cost is deducted before the roll, so it is spent on failure as well.
        fm.AddSelfMoney(-needmoney, BillType.BillType_dailylife);
        int rate = this.GetLianHuaRate();
        int per = UnityEngine.Random.Range(0,100);
        bool succ = per < rate;
        if (succ)
        {
            // Success adds the pet's GetAddLifeMonth times 30 to the player's DateOfYuJiDead and
            // counts one LianYao. For example, 4 months adds 120.
            int addm = selDateInfo.GetAddLifeMonth();
            
            Game.GameDataManager.ChengJiuM.LianYao++;
            
            int oldm = fm.SelfInfo.DateOfYuJiDead;
            
            fm.SelfInfo.DateOfYuJiDead += addm * 30;
            
            int newm = fm.SelfInfo.DateOfYuJiDead;
            Debug.Log($"oldlife = {oldm}  newlife={newm}");
            
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(513),addm);
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = CommonBoxClick;
            // The pet goes to SellPets on either outcome, with no money credited, and
            // CommonBoxClick redraws when the result box is closed.
            fm.SellPets(selDateInfo);
            Game.Instance.PopBox.Show(popinfo);
        }
        else
        {
            PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
            popinfo.des = string.Format(LgManager.GetLgById(514),selDateInfo.GetName());
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = CommonBoxClick;
            fm.SellPets(selDateInfo);
            Game.Instance.PopBox.Show(popinfo);
        }


        return BOX_RET_RE.BOX_RET_NOClose;
    }

    /// <summary>
    /// First DuJie roll after confirmation: it succeeds when per, drawn from 0 to 99, is below the
    /// rate; DUJiePopBox then shows the outcome.
    /// </summary>
    public int DuJieBoxClick(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        int rate = this.GetDuJieRate();
        
        int per = UnityEngine.Random.Range(0,100);
        bool succ = per < rate;
        if (succ)
        {
            DUJiePopBox(true,false);
        }
        else
        {
            DUJiePopBox(false,false);
        }

        return BOX_RET_RE.BOX_RET_NOClose;
    }

    /// <summary>
    /// Rename result: 0 reports success and redraws, other results do nothing, and it always
    /// returns 0.
    /// </summary>
    int EidtCallBack(int type,string inpoutStr)
    {
        if (type == 0)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(320), LogType.LogType_good);
            UpdateInfo(false);
        }
        return 0;
    }

    /// <summary>
    /// Shared close handler for result boxes; it redraws so changes made before the box was shown
    /// appear in the list.
    /// </summary>
    public int CommonBoxClick(int type)
    {
        UpdateInfo(false);
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// PeiBan: a non-zero button returns 0 at once. Otherwise it checks stamina with TiLiIsEngouth
    /// and returns 1 without changes if there is not enough.
    /// </summary>
    public int PeiBanBoxClick(int type)
    {
        if (type != 0)
        {
            return 0;
        }
        //随机增加属性
        FamilyManager fm = Game.GameDataManager.FamilyM;
        PeopleInfo selfinfo = fm.SelfInfo;
        List<PeoAttrInfo> atrlist = new List<PeoAttrInfo>();
        int needli = selDateInfo.GetNeedTiLi();
        if (!Game.Instance.TiLiIsEngouth(needli))
        {
            return 1;
        }

        // The random seed is reset before the rolls. Pet attributes are rolled with 3 plus the VIP
        // petpeibanvalue and 90, and player attributes with 1 and 3.
        GlobaleData.ResetRandSeed();
        int upsize = 3;
        upsize += fm.GetVIPBuffInfo().petpeibanvalue;
        string petaddstr = FamilyManager.RandomPetsAttr(selDateInfo,upsize,90);
        string peoaddstr = FamilyManager.RandomPeoAttr( selfinfo,1,3);
        
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        popinfo.des = string.Format(LgManager.GetLgById(480),selDateInfo.GetName());
        // Each suffix label is appended only when the rolled text is longer than 2 characters.
        if (2 < petaddstr.Length)
        {
            petaddstr = string.Format("{0}({1})", petaddstr, LgManager.GetLgById(481));   
        }
        if (2 < peoaddstr.Length)
        {
            peoaddstr = string.Format("{0}({1})", peoaddstr, LgManager.GetLgById(482));
        }

        popinfo.des += petaddstr;

        popinfo.des += peoaddstr;
        popinfo.title = string.Empty;
        popinfo.btnTitle[0] = LgManager.GetLgById(10);
        popinfo.isReport = false;
        popinfo.isShowClose = false;
        popinfo.onClickEvent = CommonBoxClick;
        Game.Instance.PopBox.Show(popinfo);
        return 1;
    }

    /// <summary>
    /// Only button 0 sells: it credits GetSellPrice as other income, passes the pet to SellPets,
    /// and redraws.
    /// </summary>
    public int SellBoxClick(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
        Int64 price = selDateInfo.GetSellPrice();
        FamilyManager fm = Game.GameDataManager.FamilyM;
        fm.AddSelfMoney(price, BillType.BillType_othershouru);
        fm.SellPets(selDateInfo);
        UpdateInfo(false);
        Game.Instance.LogTextUI.Show(LgManager.GetLgById(479));
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Asks for confirmation in a box with a close button; the refresh itself waits for an ad.
    /// </summary>
    public void RefreshListClick()
    {

        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        popinfo.des = LgManager.GetLgById(472);
        popinfo.title = string.Empty;
        popinfo.btnTitle[0] = LgManager.GetLgById(10);

        popinfo.isReport = false;
        popinfo.isShowClose = true;
        popinfo.onClickEvent = RefreshListBoxClick;
        Game.Instance.PopBox.Show(popinfo);
    }

    /// <summary>
    /// Only -1 closes without an ad. Any other value starts an ad and leaves the box open until
    /// PlayAds_RefreshPets hides it.
    /// </summary>
    public int RefreshListBoxClick(int type)
    {
        if (type == -1)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }
        PalyAdsInfo info = new PalyAdsInfo();
        info.palyAdsCallBack = PlayAds_RefreshPets;
        AdsManager.Instance.PlayAds(info);
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    /// <summary>
    /// Only a finished ad hides the box, regenerates the market list and redraws; other ad states
    /// leave everything unchanged.
    /// </summary>
    public void PlayAds_RefreshPets(PalyAdsInfo info)
    {

        if (info.adsState == AdsState.AdsState_playOk)
        {

            Game.Instance.PopBox.Hide();
            Game.GameDataManager.FamilyM.RefreshShiChangPetsgList();
            UpdateInfo(false);
        }
    }
    
    

    /// <summary>
    /// Refreshes the main game UI before hiding this panel.
    /// </summary>
    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
