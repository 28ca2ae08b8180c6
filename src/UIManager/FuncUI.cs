/*
 * Drives the main in-game panel for the player's current character: it fills in name, age, date,
 * money and attribute readouts, and decides which feature buttons are visible from the character's
 * life state and the days elapsed since birth. Init must run before Show, because Show and
 * UpdatePeopleInfo rely on the child nodes and ScrollRect that Init looks up. Button handlers
 * mostly open other screens through Game.Instance. The rebirth flow chains pop-up boxes, an
 * optional child list and rewarded ads; the fields jichengZilv (chosen heir) and setjichengrate
 * (chosen percentage) carry the player's choices from one callback to the next until RebornEvent
 * applies them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FuncUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text nametext;
    [SerializeField]
    private Image xingzuo;
    [SerializeField]
    private Text agetext;      
    [SerializeField]
    private Text tilitext;          
    [SerializeField]
    private Text selfDeposittext;    
    [SerializeField]
    private Text homeDeposittext;     

    /// <summary>
    /// Found by name in Init rather than assigned in the inspector; stays null until Init runs.
    /// </summary>
    private Transform topNode;
    private Transform uiNode;
    private Transform downNode;
    /// <summary>
    /// Shown as an overlay while a turn is in progress (see SetLockState).
    /// </summary>
    [SerializeField]
    private Transform lockNode;
    //--------------------------

    [SerializeField]
    private Text testremoveads;       // 去广告测试文本

    [SerializeField]
    private ReportList repostlist;      // 记录报告列表
    [SerializeField]
    private PeoAttrNode peoAttNode;
    //--------------------------
    [SerializeField]
    private Transform jiazuNode;            // 家族
    [SerializeField]
    private Transform schoolNode;           // 学校
    [SerializeField]
    private Transform chongwuNode;          // 宠物
    [SerializeField]
    private Transform workNode;             // _工作
    [SerializeField]
    private Transform xiangQinNode;         // 相亲
    [SerializeField]
    private Transform yundongNode;          // 运动
    [SerializeField]
    private Transform fangchangNode;        // 房产
    [SerializeField]
    private Transform chanyeNode;           // 产业
    [SerializeField]
    private Transform vipnode;               // VIP
    [SerializeField]
    private Transform signInNode;           // 签到
    [SerializeField]
    private Transform removenode;            // 去广告

    [SerializeField]
    private Transform jiyinNode;            // 基因
    [SerializeField]
    private Transform homeNode;             // 档案
    [SerializeField]
    private Transform lingyangNode;        // 灵研
    [SerializeField]
    private Transform zhuanJiNode;         // 传记
    [SerializeField]
    private Transform setNode;             // 设置
    [SerializeField]
    private Transform chengJiuNode;        // 成就

    [SerializeField]
    private Transform rebornNode;            // 新生

    [SerializeField]
    private Button nextBtn;

    [SerializeField]
    private Text timeText;

    /// <summary>
    /// Child picked in the inheritance list; written by JiCheng_DateCellClick and read later by
    /// JiChengDes and RebornEvent, so it must be set before either runs.
    /// </summary>
    PeopleInfo jichengZilv;              // 继承的子女

    public bool IsShowRemoveNode { get; set; }


    /// <summary>
    /// Can be called before Init, since bgnode is an inspector reference, not a lookup.
    /// </summary>
    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }
    //-------------新界面-----------------------
    [SerializeField]
    private Image bgnode;


    [SerializeField]
    private Text newlifetext;
    [SerializeField]
    private Text achievementstext;
    [SerializeField]
    private Text signintext;
    [SerializeField]
    private Text rebirthtext;

    [SerializeField]
    private Text genealogytext;
    [SerializeField]
    private Text familytext;
    [SerializeField]
    private Text sporttext;
    [SerializeField]
    private Text datetext;
    [SerializeField]
    private Text worktext;
    [SerializeField]
    private Text pettext;
    [SerializeField]
    private Text assesttext;
    [SerializeField]
    private Text startuptext;
    [SerializeField]
    private Text genetext;
    [SerializeField]
    private Text adoptiontext;
    [SerializeField]
    private Text biographiestext;
    [SerializeField]
    private Text nextkjidutext;

    /// <summary>
    /// Fills every static label from the language table; ids 520 to 535 run in the same order as
    /// the fields listed above.
    /// </summary>
    private void TextHandle()
    {
        newlifetext.text=LgManager.GetLgById(520);
        achievementstext.text= LgManager.GetLgById(521);
        signintext.text=LgManager.GetLgById(522);
        rebirthtext.text=LgManager.GetLgById(523);

        genealogytext.text=LgManager.GetLgById(524);
        familytext.text=LgManager.GetLgById(525);
        sporttext.text=LgManager.GetLgById(526);
        datetext.text=LgManager.GetLgById(527);
        worktext.text=LgManager.GetLgById(528);
        pettext.text=LgManager.GetLgById(529);
        assesttext.text=LgManager.GetLgById(530);
        startuptext.text=LgManager.GetLgById(531);
        genetext.text=LgManager.GetLgById(532);
        adoptiontext.text=LgManager.GetLgById(533);
        biographiestext.text=LgManager.GetLgById(534);
        nextkjidutext.text=LgManager.GetLgById(535);
    }
    private UnityEngine.UI.ScrollRect uirect;
    //-------------新界面-----------------
    public void Init()
    {
        // These are direct-child lookups by exact name, so renaming "top", "ui" or "down" in the
        // prefab leaves the fields null, and Show or SetUIState would then throw.
        topNode = transform.Find("top");
        uiNode = transform.Find("ui");
        downNode = transform.Find("down");
        // Show resets this ScrollRect's position, so the "ui" node must carry a ScrollRect
        // component.
        uirect = uiNode.GetComponent<UnityEngine.UI.ScrollRect>();

        repostlist.Init();
        peoAttNode.Init();

        TextHandle();           // 文本处理
    }

    /// <summary>
    /// Percentage of the player's deposit given to the chosen heir. Starts at 1 and is overwritten
    /// from the pop-up's number picker in PlayAds_JiCheng just before the inheritance is applied.
    /// </summary>
    private int setjichengrate = 1;             // 设置继承比例
    public void UpdateLockState()
    {
        // The lock overlay mirrors whether the turn-based step has begun, so it is refreshed on
        // each Show.
        SetLockState(Game.TurnBased.IsBegin);
    }

    private void UpdatePeoAttr()
    {
        // Skipped when there is no self record yet, so the attribute node keeps its previous
        // contents.
        PeopleInfo info = Game.GameDataManager.GetSelfInfo();
        if (info != null)
        {
            peoAttNode.UpdatePeoAttr(info);
        }
    }

    private void SetLockState(bool islock)
    {
        lockNode.gameObject.SetActive(islock);
    }

    public void Show()
    {
        // With no self record the panel is not activated at all, so callers cannot rely on Show
        // making it visible.
        PeopleInfo info = Game.GameDataManager.GetSelfInfo();
        if (info == null)
        {
            return;
        }

        UpdateReport();

        this.transform.gameObject.SetActive(true);

        // (0,0) moves the scroll content to its bottom-left limit each time the panel opens.
        uirect.normalizedPosition = new Vector2(0f, 0f);

         UpdateLockState();

        UpdatePeopleInfo();
    }

    public void UpdateReport()
    {
        repostlist.UpdateReport();
    }
    /// <summary>
    /// Toggles only the middle and bottom sections; the top bar stays visible.
    /// </summary>
    public void SetUIState(bool b)
    {
        uiNode.gameObject.SetActive(b);
        downNode.gameObject.SetActive(b);
    }

    public void Hide()
    {
        this.transform.gameObject.SetActive(false);


    }

    /// <summary>
    /// Reads the self record through FamilyM here, while Show checks it through GetSelfInfo; either
    /// being null stops the refresh before any text is changed.
    /// </summary>
    public void UpdatePeopleInfo()
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        PeopleInfo self = familyM.SelfInfo;
        if (self == null)
        {
            return;
        }
        UpdateSignState();          // 更新签到状态
        UpdatePeoAttr();            // 更新属性

        TimeInfo now = Game.GameDataManager.GetTimeInfo();

        // Language string 33 is a format taking year, month and day in that order.
        timeText.text = string.Format(LgManager.GetLgById(33),now.year,now.month,now.day);

        string nameage = string.Format("{0} {1}", self.GetName(), LgManager.GetSexSymbol(self.Sex));
        nametext.text = LgManager.GetKeyValue(LgManager.GetLgById(27), nameage);

        agetext.text = LgManager.GetKeyValue(LgManager.GetLgById(4), self.Age().ToString());


        // The constellation icon is loaded from Resources by the path PeopleInfoEnum gives; if
        // nothing loads, the cast yields null and the Image shows no sprite.
        xingzuo.sprite = Resources.Load(PeopleInfoEnum.GetXZFile(self.GetXingZuo()), typeof(Sprite)) as Sprite;
        if (600 <= self.Age())
        {
            // Color channels are floats, so dividing by 255 maps (255,215,0,255) to about (1,
            // 0.843, 0, 1); the gold tint applies from age 600 upward.
            Color goldcolor = new Color(255, 215, 0, 255)/255;
            nametext.color = goldcolor;
            xingzuo.color = goldcolor;
        }
        else
        {
            nametext.color = GlobaleData.GetNormalColor();
            xingzuo.color = GlobaleData.GetNormalColor();
        }

         // The learn level is cast to int and printed without decimals.
         tilitext.text = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)self.GetLearnLevel()).ToString());

        int adultage= GlobaleData.GetAdultAge();
        // Below adult age the two lines show the character's own deposit and the parents' deposit;
        // from adulthood they switch to the number of children and the deposit FamilyM reports for
        // self.
        if (self.Age() < adultage)
        {
            selfDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(self.Deposit.ToString()));
            homeDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(30), GlobaleData.MoneySplit(familyM.GetParentsDespit().ToString()));
        }
        else
        {
            selfDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(32), self.GetChildrenNum().ToString());
            homeDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(familyM.GetSelfDeposit().ToString()));
        }


        // Hidden on every refresh, whatever the life state.
        removenode.gameObject.SetActive(false);
        // Three layouts follow: dead, alive in the birth month, and alive later. Each branch sets
        // most nodes itself, so adding a node means setting it in every branch, or it keeps its
        // state from the last refresh.
        if (self.IsDead())       // 死去了
        {
            setNode.gameObject.SetActive(true);         // 设置  
            chengJiuNode.gameObject.SetActive(true);    // 成就

            jiazuNode.gameObject.SetActive(true);      // 家族
            schoolNode.gameObject.SetActive(false);     // 学校
            workNode.gameObject.SetActive(false);      // 工作
            xiangQinNode.gameObject.SetActive(true);          // 相亲
            yundongNode.gameObject.SetActive(true);     // 运动
            fangchangNode.gameObject.SetActive(true);           // 房产
            chanyeNode.gameObject.SetActive(true);      // 产业

            jiyinNode.gameObject.SetActive(true);      // 基因
            homeNode.gameObject.SetActive(true);      // 档案
            lingyangNode.gameObject.SetActive(false);  // 灵研

            // A dead character cannot advance turns; rebirth and biography take over instead.
            nextBtn.gameObject.SetActive(false);          // 下一步
            rebornNode.gameObject.SetActive(true);           // 新生
            zhuanJiNode.gameObject.SetActive(true);// 传记

            vipnode.gameObject.SetActive(true);
            signInNode.gameObject.SetActive(false);     // 签到

            chongwuNode.gameObject.SetActive(true);   // 宠物
        }
        else
        {
            TimeInfo birthinfo = self.GetBirthInfo();
            // A character still in the year and month of birth sees only settings and the next
            // button.
            if (now.year == birthinfo.year && now.month == birthinfo.month)
            {
                setNode.gameObject.SetActive(true);         // 设置     常驻
                chengJiuNode.gameObject.SetActive(false);    // 成就

                jiazuNode.gameObject.SetActive(false);      // 家族
                schoolNode.gameObject.SetActive(false);     // 学校
                workNode.gameObject.SetActive(false);      // 工作
                xiangQinNode.gameObject.SetActive(false);          // 相亲
                yundongNode.gameObject.SetActive(false);     // 运动
                fangchangNode.gameObject.SetActive(false);           // 房产
                chanyeNode.gameObject.SetActive(false);      // 产业

                jiyinNode.gameObject.SetActive(false);      // 基因
                homeNode.gameObject.SetActive(false);      // 档案
                lingyangNode.gameObject.SetActive(false);  // 灵研

                nextBtn.gameObject.SetActive(true);         // 下一步
                rebornNode.gameObject.SetActive(false);           // 新生
                zhuanJiNode.gameObject.SetActive(false);// 传记

                vipnode.gameObject.SetActive(false);
                signInNode.gameObject.SetActive(false);     // 签到

                chongwuNode.gameObject.SetActive(false);   // 宠物

            }
            else
            {

                setNode.gameObject.SetActive(true);         // 设置     常驻
                fangchangNode.gameObject.SetActive(false);           // 房产
                chengJiuNode.gameObject.SetActive(false);    // 成就

                jiazuNode.gameObject.SetActive(false);      // 家族
                schoolNode.gameObject.SetActive(false);     // 学校
                workNode.gameObject.SetActive(false);      // 工作
                xiangQinNode.gameObject.SetActive(false);          // 相亲
                yundongNode.gameObject.SetActive(false);     // 运动

                chanyeNode.gameObject.SetActive(false);      // 产业

                jiyinNode.gameObject.SetActive(false);      // 基因
                homeNode.gameObject.SetActive(false);      // 档案
                lingyangNode.gameObject.SetActive(false);  // 灵研

                nextBtn.gameObject.SetActive(true);         // 下一步
                rebornNode.gameObject.SetActive(false);           // 新生
                zhuanJiNode.gameObject.SetActive(false);// 传记

                vipnode.gameObject.SetActive(false);

                chongwuNode.gameObject.SetActive(false);   // 宠物

                // In this branch the sign-in node is only switched off when signing is already
                // done; otherwise it keeps its earlier state unless the unlock check below turns
                // it on.
                if (Game.GameDataManager.FamilyM.GetIsHaveSign())
                {
                    signInNode.gameObject.SetActive(false);     // 签到
                }

                // Elapsed time is DateOfBirth subtracted from the global Day counter, then split
                // into blocks of 90 by integer division.
                int birth = self.DateOfBirth;
                int today = Game.GameDataManager.Day;
                int chadata = today - birth;
                // Nothing unlocks before 20 elapsed, and values under 90 give chanseason 0 anyway.
                // Example: 1000 elapsed gives 11, which shows family, records, achievements,
                // school, VIP, sign-in, dating, sport and pets, but not work (12), housing (15),
                // gene (17), industry (20) or the node at 25.
                if (20 <= chadata)
                {
                    int chanseason = chadata / 90;

                    // The checks are independent thresholds, not else-ifs, so every feature whose
                    // threshold is met turns on in the same refresh.
                    if (25 <= chanseason)                          // 灵研
                    {
                        lingyangNode.gameObject.SetActive(true);    // 灵研
                    }

                    if (6 <= chanseason)                         // VIP
                    {
                        vipnode.gameObject.SetActive(true);
                    }

                    // The sign-in screen opens by itself once the node unlocks, unless SignInUI
                    // reports it has already been auto-opened.
                    if (7 <= chanseason && !Game.GameDataManager.FamilyM.GetIsHaveSign())                            // 可以签到 
                    {
                        signInNode.gameObject.SetActive(true);      // 签到
                        if (!Game.Instance.SignInUI.IsAutoOpened)
                        {
                            SignInClick();
                        }
                    }

                    if (20 <= chanseason)                            // 商业
                    {
                        chanyeNode.gameObject.SetActive(true);      // 产业
                    }

                    if (17 <= chanseason)                             // 基因
                    {
                        jiyinNode.gameObject.SetActive(true);      // 基因
                    }

                    if (15 <= chanseason)                             // 房产
                    {
                        fangchangNode.gameObject.SetActive(true);           // 房产
                    }

                    if (12 <= chanseason)                            // 可以工作
                    {
                        workNode.gameObject.SetActive(true);            // 工作
                    }

                    if (10 <= chanseason)                            // 宠物
                    {
                        chongwuNode.gameObject.SetActive(true);      // 宠物
                    }

                    if (9 <= chanseason)                            // 运动
                    {
                        yundongNode.gameObject.SetActive(true);      // 运动
                    }

                    if (8 <= chanseason)                            // 相亲  
                    {
                        xiangQinNode.gameObject.SetActive(true);          // 相亲
                    }

                    if (4 <= chanseason)                             // 可以上学
                    {
                        schoolNode.gameObject.SetActive(true);      // 学校
                    }

                    if (2 <= chanseason)                         // 家族
                    {
                        homeNode.gameObject.SetActive(true);          // 档案
                        jiazuNode.gameObject.SetActive(true);      // 家族
                        chengJiuNode.gameObject.SetActive(true);   // 成就
                    }
                }

                // Applied after the unlocks so it overrides them: at or above XueLi_daxue the
                // school button stays hidden however much time has passed.
                if (XueLiType.XueLi_daxue <= self.XueLi)
                {
                    schoolNode.gameObject.SetActive(false);     // 初中以后 不能上学
                }

                // The label is at the nested path school/school inside the node; it shows the
                // school type one step beyond the current XueLi value.
                if (schoolNode.gameObject.activeSelf)
                {
                    Text stext = schoolNode.transform.Find("school").Find("school").GetComponent<Text>();
                    XueLiType xltype = self.XueLi;
                    switch (xltype)
                    {
                        case XueLiType.XueLi_chengzhong:
                            stext.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_youeryuan);
                            break;
                        case XueLiType.XueLi_youeryuan:
                            stext.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_xiaoxue);
                            break;
                        case XueLiType.XueLi_xiaoxue:
                            stext.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_chuzhong);
                            break;
                        case XueLiType.XueLi_chuzhong:
                            stext.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_gaozhong);
                            break;
                        case XueLiType.XueLi_gaozhong:
                            stext.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_daxue);
                            break;
                        // Any XueLi value without a mapping logs and hides the button rather than
                        // leaving a stale label.
                        default:
                            Debug.Log("error school");
                            schoolNode.gameObject.SetActive(false);
                            break;
                    }

                }
            }

         
        }

    }

    /// <summary>
    /// Can only hide the node; turning sign-in on is left to UpdatePeopleInfo.
    /// </summary>
    public void UpdateSignState()
    {
        if (Game.GameDataManager.FamilyM.GetIsHaveSign())
        {
            signInNode.gameObject.SetActive(false);     // 签到
        }
    }

    public void NextClick()
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        // When FamilyM refuses the click, the panel is refreshed instead so it reflects the
        // current state, and the turn does not advance.
        if (!familyM.IsCanClick(true))
        {
            UpdatePeopleInfo();
            return;
        }
        Game.Instance.ReadyToNextJiDu();
    }

    public void SignInClick()
    {
        Game.Instance.SignInUI.Show();
    }

    public void JiaZuClick()
    {
        Game.Instance.JiazuUI.Show();
    }
    public void SchoolClick()
    {
        // The school screen is given the current self record, unlike the other screens opened
        // here.
        Game.Instance.SchoolUI.Show(Game.GameDataManager.GetSelfInfo());

    }
    public void WorkClick()
    {
        Game.Instance.WorkUI.Show();
    }
    public void XiangQinClick()
    {
        Game.Instance.XiangQinUI.Show();
    }
    public void YunDongClick()
    {
        Game.Instance.YunDongUI.Show();
    }
    public void FangChanClick()
    {
        Game.Instance.FangchanUI.Show();
    }
    public void GongSiClick()
    {
        Game.Instance.ProduceUI.Show();
    }
    public void GeneClick()
    {
        Game.Instance.GeneUI.Show();
    }
    public void GuanXiClick()
    {
        Game.Instance.GuanxiUI.Show();
    }
    public void LingYangClick()
    {
        Game.Instance.LingYangUI.Show();
    }
    public void ChongWuClick()
    {
        Game.Instance.ChongwuUI.Show();
    }
    public void VIPClickClick()
    {
        Game.Instance.VipUI.Show();
    }

    /// <summary>
    /// Named for the biography button but opens the death screen.
    /// </summary>
    public void ZhuanJiClick()
    {
        Game.Instance.DeathUI.Show();
    }

    /// <summary>
    /// Opens the first rebirth box with up to three buttons; its choice is handled by
    /// RebornBoxClick.
    /// </summary>
    public void RebornClick()
    {

        // 新生 
        // 复活  看广告  其他逻辑相同

        // 继承
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();

        PopBoxInfo box = new PopBoxInfo(string.Empty);
        box.btnTitle[0] = LgManager.GetLgById(272);
        box.btnTitle[1] = LgManager.GetLgById(273);
        // The third option is only offered while FuHuoCount is still 0, which makes it available
        // once per character.
        if (self.FuHuoCount < 1)
        {
            box.btnTitle[2] = LgManager.GetLgById(274);
        }

        box.title = LgManager.GetLgById(277);
        box.isReport = false;
        box.isShowClose = true;
        box.des = LgManager.GetLgById(276);
        box.onClickEvent = RebornBoxClick;

        // The box reports the pressed button index to RebornBoxClick, with -1 for the close
        // button.
        Game.Instance.PopBox.Show(box, 0);
    }

  


    /// <summary>
    /// Index 0 opens the new-life confirmation, 1 opens the children list for inheritance, and any
    /// other index opens the revive confirmation. Returning NOClose keeps the first box open
    /// underneath while the next step runs.
    /// </summary>
    protected int RebornBoxClick(int type)
    {
        if (type == -1)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        if (type == 0)   // 新生
        {
            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.des = LgManager.GetLgById(282);
            box.title = LgManager.GetLgById(272);
            box.btnTitle[0] = LgManager.GetLgById(10);
            box.btnTitle[1] = LgManager.GetLgById(94);
            box.isReport = false;
            box.isShowClose = false;
            box.onClickEvent = NewLife_BoxClick;

            Game.Instance.PopBox.Show(box, 0);
        }
        else if (type == 1)
        {

            PeopleInfo self = Game.GameDataManager.GetSelfInfo();

            CommonListInfo info = new CommonListInfo();

            info.onCellUpdate = JiCheng_OnUpdateCellInfo;
            info.oncellClick = JiCheng_DateCellClick;
            info.onCloseEvent = null;
            info.newcell = null;

            info.dateInfoList = new List<CellDataInfo>();
            // The list is filled by reference and the return value is its count; an empty list
            // changes only the title (278 instead of 279), and the list opens either way.
            int num = self.GetChildrenList(ref info.dateInfoList, false);

             if(num== 0)
            {
                info.titleStr = LgManager.GetLgById(278);
            }
            else
            {
                info.titleStr = LgManager.GetLgById(279);
            }

            Game.Instance.CommonListUI001.Show(info);
          

           
            
        }

        else
        {
            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.des = LgManager.GetLgById(283);
            box.title = LgManager.GetLgById(274);
            box.btnTitle[0] = LgManager.GetLgById(10);
            box.btnTitle[1] = LgManager.GetLgById(94);
            box.isReport = false;
            box.isShowClose = false;
            box.onClickEvent = FuHuo_BoxClick;

            Game.Instance.PopBox.Show(box, 0);
        }
        return BOX_RET_RE.BOX_RET_NOClose;
    }





    /// <summary>
    /// Applies the chosen rebirth kind after its ad has finished. Every branch changes saved player
    /// data, so it should only be reached from the PlayAds callbacks.
    /// </summary>
    private void RebornEvent(RebornType type)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        FamilyManager familyM = Game.GameDataManager.FamilyM;

        if (type == RebornType.RebornType_newlife)  // 新生
        {
            // Old data is deleted and the data manager reset before a random new player is
            // created, so the new-life screen starts from a fresh state.
            familyM.DelOldPlayerData();
            Game.GameDataManager.Reset();

            Game.Instance.RandomPlayerInfo();

            Game.Instance.NewLifeUI.Show();
        }
        else if (type == RebornType.RebornType_jicheng)  // 继承
        {
            // The old player's stored data is deleted first; the money split and heir switch that
            // follow work on the in-memory records.
            familyM.DelOldPlayerData();                     // 删除普通数据 存储数据

            // 设置的继承比例
            int currate = setjichengrate;
            int maxrate = GetMaxJiChengRate();
            currate = Mathf.Min(currate, maxrate);

            BigInteger2.BigInteger selfhasDeposit = self.Deposit;

            List<CellDataInfo> childrenlist = new List<CellDataInfo>();
            int childrennum = self.GetChildrenList(ref childrenlist, true);

            // Example: a deposit of 1000 at rate 50 with three children gives the heir 500; the
            // other 500 is split between the two remaining children, 250 each. Integer division
            // leaves any remainder with the parent.
            BigInteger2.BigInteger givemoney = (selfhasDeposit * setjichengrate) / 100;
            BigInteger2.BigInteger otherMoney = selfhasDeposit - givemoney;

            for (int i = 0; i < childrennum; i++)
            {
                PeopleInfo child = (PeopleInfo)childrenlist[i];
                // Children are matched to the chosen heir by PeoPleID, not by reference.
                if (child.PeoPleID == jichengZilv.PeoPleID)
                {
                    child.AddMoney(givemoney, BillType.BillType_othershouru);

                    // Each amount added to a child is also subtracted from the parent, so money is
                    // moved, not created.
                    self.AddMoney(-givemoney, BillType.BillType_dailylife);
                }
                else
                {
                    // With only one child there is no one else to share with, and this guard stops
                    // a division by zero.
                    if (childrennum <= 1)
                    {
                        break;
                    }
                    BigInteger2.BigInteger moneyother = otherMoney / (childrennum - 1);
                    child.AddMoney(moneyother, BillType.BillType_othershouru);

                    self.AddMoney(-moneyother, BillType.BillType_dailylife);
                }
            }

            // The parent is marked dead before the self key moves to the heir, so the death
            // handling runs on the old character.
            self.DeadHandle();      // 死亡 处理下相关的数据
            familyM.ChangeSelfInfoKey(jichengZilv); // 儿子换成父母


            Game.GameDataManager.AddReport(string.Format(LgManager.GetLgById(345), jichengZilv.GetName()));

            Game.Instance.UpdateInfo();

            // Fetched again after the key change, so the constellation counted below comes from
            // whatever GetSelfInfo now returns rather than from the earlier self record.
            PeopleInfo zilv = Game.GameDataManager.GetSelfInfo();

            XingZuo xz = zilv.GetXingZuo();
            Game.GameDataManager.ChengJiuM.AddXingZuoCount(xz);
        }
        else   // 复活
        {
            self.FuHuoCount++;
            // The integer overload of Random.Range excludes the upper bound: health rises by 20 to
            // 49 and the expected death date moves by 260 to 399.
            self.AddPeoAttr(PeoAttr.PeoAttr_jk, Random.Range(20, 50));
            // Clears the dead state so the next refresh of UpdatePeopleInfo takes an alive branch
            // again.
            self.SetDead(0);
            self.DateOfYuJiDead = self.DateOfYuJiDead + Random.Range(260, 400);
            Game.Instance.UpdateInfo();
            Game.GameDataManager.AddReport(LgManager.GetLgById(344));
        }


        Debug.Log("RebornEvent: " + type);               // 是否 复活 新生
    }


    /// <summary>
    /// Reached from AdsManager after the revive ad; only a finished ad hides the box and applies
    /// the revive, and any other state shows message 394 and leaves the box open.
    /// </summary>
    public void PlayAds_FuHuo(PalyAdsInfo palyAdsInfo)
    {
        {
            AdsState state = palyAdsInfo.adsState;
            switch (palyAdsInfo.adsState)
            {
                case AdsState.AdsState_playOk:
                    Game.Instance.PopBox.Hide();
                    RebornEvent(RebornType.RebornType_fuhuo);
                    break;
                default:
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(394), LogType.LogType_error);
                    break;
            }
        }
    }

    /// <summary>
    /// Same pattern as the revive callback, but applies a new life.
    /// </summary>
    public void PlayAds_NewLife(PalyAdsInfo palyAdsInfo)
    {
        {
            AdsState state = palyAdsInfo.adsState;
            switch (palyAdsInfo.adsState)
            {
                case AdsState.AdsState_playOk:
                    Game.Instance.PopBox.Hide();
                    RebornEvent(RebornType.RebornType_newlife);
                    break;
                default:
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(394), LogType.LogType_error);
                    break;
            }
        }
    }

    public void PlayAds_JiCheng(PalyAdsInfo palyAdsInfo)
    {
        {
            AdsState state = palyAdsInfo.adsState;
            switch (palyAdsInfo.adsState)
            {
                case AdsState.AdsState_playOk:
                    // When the achievement manager's ad count is 0, the inheritance is not applied
                    // and the boxes stay open.
                    if(Game.GameDataManager.ChengJiuM.PlayAdsCount == 0)
                    {
                        Game.Instance.LogTextUI.Show(LgManager.GetLgById(489), LogType.LogType_error);
                        return;
                    }
                    // The percentage must be read before PopBox.Hide, while the number picker
                    // still holds the player's choice; RebornEvent then reads it from
                    // setjichengrate.
                    setjichengrate = Game.Instance.PopBox.GetCurNum();
                    Game.Instance.PopBox.Hide();
                    // The child list is closed as well, because inheritance was started from it.
                    Game.Instance.CommonListUI001.Hide();
                    RebornEvent(RebornType.RebornType_jicheng);
                    break;
                default:
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(489), LogType.LogType_error);
                    break;
            }
        }
    }

    //--------------------------继承相关--------------------------


    private void JiCheng_OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo people = (PeopleInfo)dataInfo;
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, 0);
    }

    /// <summary>
    /// The picked child is stored even when it is dead; the dead case only shows message 281 and
    /// stops before the percentage box opens.
    /// </summary>
    private void JiCheng_DateCellClick(CellDataInfo dateInfo, int type)
    {
        jichengZilv = (PeopleInfo)dateInfo;
        if (jichengZilv.IsDead())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(281), LogType.LogType_error);
            return;
        }

        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        List<CellDataInfo> childrenlist = new List<CellDataInfo>();
        int childrennum = self.GetChildrenList(ref childrenlist, true);
        if (childrennum == 0)
        {
            return;
        }

        PopBoxInfo box = new PopBoxInfo(string.Empty);
        // The picker runs from 1 up to the cap for the current number of children. It starts at an
        // equal share: three children give 100/3 = 33.
        box.minNum = 1;
        box.maxNum = GetMaxJiChengRate();
        box.curNum = 100 /childrennum;
        box.des = JiChengDes(box.curNum);
        box.title = LgManager.GetLgById(273);
        box.btnTitle[0] = LgManager.GetLgById(10);
        box.btnTitle[1] = LgManager.GetLgById(94);
        box.isReport = false;
        box.isShowClose = false;
        box.IsShowNumBtn = true;
        box.onClickEvent = JiCheng_BoxClick;
        // Each press of the number buttons calls JiChengMoneyClick so the description shows the
        // amount for the new percentage.
        box.onNumClickEvent = JiChengMoneyClick;

        Game.Instance.PopBox.Show(box, 0);
    }


    /// <summary>
    /// Caps the heir's share by the number of children: none gives 1, one gives 100, two give 70,
    /// three or more give 50.
    /// </summary>
    int GetMaxJiChengRate()
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        List<CellDataInfo> childrenlist = new List<CellDataInfo>();
        int childrennum = self.GetChildrenList(ref childrenlist, true);
        if (childrennum == 0)
        {
            return 1;
        }

        if (childrennum == 1)
        {
            return 100;
        }
        else if (childrennum == 2)
        {
            return 70;
        }
        else
        {
            return 50;
        }

    }

    /// <summary>
    /// Uses the same formula as RebornEvent, deposit times rate divided by 100, so the amount shown
    /// matches what will be moved. It needs jichengZilv to be set.
    /// </summary>
    string JiChengDes(int rate)
    {
       
        BigInteger2.BigInteger selfhasDeposit = Game.GameDataManager.GetSelfInfo().Deposit;
        BigInteger2.BigInteger givemoney = (selfhasDeposit * rate) / 100;
        return string.Format(LgManager.GetLgById(280), jichengZilv.GetName(), GlobaleData.MoneySplit(givemoney.ToString()));
    }


    /// <summary>
    /// Returns 0 whatever the button type; it only redraws the description text.
    /// </summary>
    private int JiChengMoneyClick(int type)
    {
        int curnum = Game.Instance.PopBox.GetCurNum();
        Game.Instance.PopBox.UpdateDes(JiChengDes(curnum));
        return 0;
    }


    /// <summary>
    /// Button 0 starts a rewarded ad and keeps the box open until PlayAds_NewLife hides it; any
    /// other button closes the box without changes.
    /// </summary>
    private int NewLife_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_NewLife;

            AdsManager.Instance.PlayAds(info);

            return BOX_RET_RE.BOX_RET_NOClose;
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Same flow for inheritance; the number picker stays readable until PlayAds_JiCheng reads it.
    /// </summary>
    private int JiCheng_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_JiCheng;

            AdsManager.Instance.PlayAds(info);
            return BOX_RET_RE.BOX_RET_NOClose;
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Same flow for revive, completed by PlayAds_FuHuo.
    /// </summary>
    private int FuHuo_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_FuHuo;

            AdsManager.Instance.PlayAds(info);
            return BOX_RET_RE.BOX_RET_NOClose;
        }

        return BOX_RET_RE.BOX_RET_Close;
    }

    //------------------------------------------

    public void RemoveClick()
    {
        Game.Instance.RemoveadsUI.Show();
    }

    public void SetClick()
    {
        Game.Instance.SetUI.Show();
    }

    public void ChengJiuCLick()
    {
        Game.Instance.ChengJiuUI.Show();
    }

    // 测试用的功能按钮

    public void Test_Save()
    {
        // Test button that saves the game on demand.
        Game.Instance.SaveGame();
    }

    public void Text_Read()
    {
        // Test button: despite its name, it adds test data to PeopleM rather than reading a save.
        Game.GameDataManager.PeopleM.AddTestData();
    }
}
