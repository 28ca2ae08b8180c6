/*
 * Scene root component that exposes itself, the data manager and the turn controller through
 * static properties and holds every serialized UI panel. Awake adds the manager components and
 * initializes data before Start initializes each panel in turn, so panels find Game.Instance and
 * the managers ready in their Init. Start ends by showing only the loading screen. The class also
 * runs the quarter flow: ReadyToNextJiDu begins a quarter, and FinishToNextJiDu ends it and may
 * save one frame later. It also holds the stamina check, the background color and the settings
 * flags.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 场景根节点：持有各个界面和数据管理器
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; being static, it points to whichever Game ran Awake last.
    /// </summary>
    public static Game Instance { get; private set; }
    public static GameDataManager GameDataManager { get; private set; }
    public static TurnBased TurnBased { get; private set; }

    //-------------界面-----------------------
    [SerializeField]
    private MainUI mainUI;              // 加载界面
    [SerializeField]
    private FuncUI funcUI;              // 主界面
    [SerializeField]
    private NewLifeUI newLifeUI;        // 新的人生
    [SerializeField]
    private JiaZuUI jiazuUI;            // 家族
    [SerializeField]
    private GuanXiUI guanxiUI;          // 关系
    [SerializeField]
    private SchoolUI schoolUI;          // 学校
    [SerializeField]
    private WorkUI workUI;              // 工作
    [SerializeField]
    private XiangQinUI xiangQinUI;      // 相亲
    [SerializeField]
    private YongDongUI yunDongUI;       // 运动
    [SerializeField]
    private ChongWuUI chongwuUI;        // 宠物
    [SerializeField]
    private ZiChanUI fangchanUI;        // 资产
    [SerializeField]
    private DuBoUI duBoUI;              // 赌博
    [SerializeField]
    private ProduceUI produceUI;        // 产业
    [SerializeField]
    private GeneUI geneUI;              // 基因
    [SerializeField]
    private LingYangUI lingYangUI;      // 领养
    [SerializeField]
    private VIPUI vipUI;                // VIP
    [SerializeField]
    private SignInUI signInUI;          // 签到
    [SerializeField]
    private ChengJiuUI chengJiuUI;      // 成就
    [SerializeField]
    private DeathUI deathUI;            // 传记
    [SerializeField]
    private SetUI setUI;                // 设置
    [SerializeField]
    private RemoveadsUI removeadsUI;    // 去广告
    [SerializeField]
    private FlyUI flyUI;                // 浮动信息条
    [SerializeField]
    private CommonListUI001 commonListUI001;
    [SerializeField]
    private InputUI inputUI;
    [SerializeField]
    private PetsInputUI petsInputUI;
    [SerializeField]
    private PopBox popBox;
    [SerializeField]
    private LogTextUI logTextUI;

    [SerializeField]
    private MyPlatformType platformType = MyPlatformType.Platform_TapTap;

    private NetWorkTime netWorkTime;

    /// <summary>
    /// Gates SaveGame: RandomPlayerInfo clears it, while BeginNewGame and LoadGame set it.
    /// </summary>
    private bool isGameBegin = false;           // 人生是否已开始
    private bool isNightMode = false;           // 护眼模式
    private bool isUnLockNightMode = false;     // 护眼模式是否解锁
    private bool isAutoSave = true;             // 自动存档

    public PopBox PopBox { get { return popBox; } }
    public LogTextUI LogTextUI { get { return logTextUI; } }
    public CommonListUI001 CommonListUI001 { get { return commonListUI001; } }
    public InputUI InputUI { get { return inputUI; } }
    public PetsInputUI PetsInputUI { get { return petsInputUI; } }
    public SetUI SetUI { get { return setUI; } }
    public FuncUI FuncUI { get { return funcUI; } }
    public SignInUI SignInUI { get { return signInUI; } }
    public VIPUI VipUI { get { return vipUI; } }
    public NewLifeUI NewLifeUI { get { return newLifeUI; } }
    public GeneUI GeneUI { get { return geneUI; } }
    public ChongWuUI ChongwuUI { get { return chongwuUI; } }
    public GuanXiUI GuanxiUI { get { return guanxiUI; } }
    public YongDongUI YunDongUI { get { return yunDongUI; } }
    public WorkUI WorkUI { get { return workUI; } }
    public XiangQinUI XiangQinUI { get { return xiangQinUI; } }
    public JiaZuUI JiazuUI { get { return jiazuUI; } }
    public LingYangUI LingYangUI { get { return lingYangUI; } }
    public ProduceUI ProduceUI { get { return produceUI; } }
    public RemoveadsUI RemoveadsUI { get { return removeadsUI; } }
    public SchoolUI SchoolUI { get { return schoolUI; } }
    public DuBoUI DuBoUI { get { return duBoUI; } }
    public DeathUI DeathUI { get { return deathUI; } }
    public ZiChanUI FangchanUI { get { return fangchanUI; } }
    public ChengJiuUI ChengJiuUI { get { return chengJiuUI; } }
    public FlyUI FlyUI { get { return flyUI; } }
    public NetWorkTime NetWorkTime { get { return netWorkTime; } }
    public MyPlatformType PlatformType { get { return platformType; } }

    void Awake()
    {
        // Unity runs an added component's Awake inside AddComponent, so Instance is set first for
        // the components added below.
        Instance = this;

        GameDataManager = gameObject.AddComponent<GameDataManager>();
        TurnBased = gameObject.AddComponent<TurnBased>();
        GameDataManager.InitInfo();
        TurnBased.InitInfo();

        netWorkTime = gameObject.AddComponent<NetWorkTime>();
        AdsManager.Init();

        gameObject.AddComponent<MusicManager>();
        MusicManager.Instance.PlayMusic(SoundType.SoundType_bgm);
    }

    void Start()
    {
        mainUI.Init();
        funcUI.Init();
        newLifeUI.Init();
        jiazuUI.Init();
        guanxiUI.Init();
        schoolUI.Init();
        workUI.Init();
        xiangQinUI.Init();
        yunDongUI.Init();
        chongwuUI.Init();
        fangchanUI.Init();
        duBoUI.Init();
        produceUI.Init();
        geneUI.Init();
        lingYangUI.Init();
        vipUI.Init();
        signInUI.Init();
        chengJiuUI.Init();
        deathUI.Init();
        setUI.Init();
        removeadsUI.Init();
        flyUI.Init();
        commonListUI001.Init();
        inputUI.Init();
        petsInputUI.Init();
        popBox.Init();
        logTextUI.Init();

        // Shown only after every panel's Init, so panels that hide themselves in Init do not cover
        // it.
        mainUI.Show();
    }

    public bool IsEnglish()
    {
        SystemLanguage lg = Application.systemLanguage;
        // Any system language other than the three Chinese variants counts as English.
        return lg != SystemLanguage.Chinese
            && lg != SystemLanguage.ChineseSimplified
            && lg != SystemLanguage.ChineseTraditional;
    }

    // 审核版本(苹果)屏蔽亲密和堕胎选项
    public bool IsHandle()
    {
        return MyPlatformType.Platform_Ios == platformType;
    }

    //-------------人生-----------------------

    // 随机一个新的家庭
    public void RandomPlayerInfo()
    {
        isGameBegin = false;
        GameDataManager.NewGame();
    }

    // 开始新的人生
    public void BeginNewGame()
    {
        // Differs from LoadGame only by starting the report through BeginReport.
        isGameBegin = true;
        mainUI.Hide();
        funcUI.Show();
        GameDataManager.BeginReport();
    }

    // 读取存档后进入主界面
    public void LoadGame()
    {
        isGameBegin = true;
        mainUI.Hide();
        funcUI.Show();
    }

    public bool SaveGame()
    {
        // Before a life has begun nothing is written and the caller gets false.
        if (!isGameBegin)
        {
            return false;
        }
        GameDataManager.SaveGame();
        return true;
    }

    // 刷新主界面 (浮动信息条每帧自己刷新)
    public void UpdateInfo()
    {
        funcUI.UpdateLockState();
        funcUI.UpdatePeopleInfo();
        funcUI.UpdateReport();
    }

    // 体力是否足够, 足够时扣除
    public bool TiLiIsEngouth(int need, bool tips = true)
    {
        FamilyManager familyM = GameDataManager.FamilyM;
        int tili = familyM.GetTiLi();
        // Checks first and deducts only on success: with 5 and a need of 8 it shows "5/8" and
        // takes nothing; with 10 it leaves 2.
        if (tili < need)
        {
            if (tips)
            {
                // 体力: 现有/需要
                string str = string.Format("{0}/{1}", tili, need);
                logTextUI.Show(LgManager.GetKeyValue(LgManager.GetLgById(28), str), LogType.LogType_error);
            }
            return false;
        }
        familyM.AddTiLi(-need);
        return true;
    }

    public void IsShowFlyUI(bool isshow)
    {
        if (isshow)
        {
            flyUI.Show();
        }
        else
        {
            flyUI.Hide();
        }
    }

    //-------------季度-----------------------

    // 下一季度开始
    public void ReadyToNextJiDu()
    {
        GameDataManager.JiDuBeginSettlement();
        TurnBased.IsBegin = true;
        UpdateInfo();
    }

    // 季度结束 (TurnBased 在第90天调用, 之后进入下一季度)
    public void FinishToNextJiDu()
    {
        GameDataManager.AddNextMonthReport();
        if (isAutoSave)
        {
            // AutoSave is started only if the setting is on at the moment the quarter ends.
            StartCoroutine(AutoSave());
        }
        UpdateInfo();
    }

    // 等到进入下一季度的第一天再存档
    private IEnumerator AutoSave()
    {
        yield return null;
        // If isGameBegin was cleared during that frame, SaveGame returns false and nothing is
        // saved.
        SaveGame();
    }

    //-------------设置-----------------------

    public void UpdateBgColor()
    {
        // Color uses 0 to 1 floats, so the byte values are divided by 255; this one becomes white,
        // 1,1,1,1.
        Color bgcolor = new Color(255, 255, 255, 255) / 255;
        if (isNightMode)
        {
            // 护眼模式: 豆沙绿
            bgcolor = new Color(199, 237, 204, 255) / 255;
        }

        mainUI.SetBgColor(bgcolor);
        funcUI.SetBgColor(bgcolor);
        newLifeUI.SetBgColor(bgcolor);
        jiazuUI.SetBgColor(bgcolor);
        guanxiUI.SetBgColor(bgcolor);
        schoolUI.SetBgColor(bgcolor);
        workUI.SetBgColor(bgcolor);
        xiangQinUI.SetBgColor(bgcolor);
        yunDongUI.SetBgColor(bgcolor);
        chongwuUI.SetBgColor(bgcolor);
        duBoUI.SetBgColor(bgcolor);
        produceUI.SetBgColor(bgcolor);
        geneUI.SetBgColor(bgcolor);
        lingYangUI.SetBgColor(bgcolor);
        vipUI.SetBgColor(bgcolor);
        signInUI.SetBgColor(bgcolor);
        chengJiuUI.SetBgColor(bgcolor);
        deathUI.SetBgColor(bgcolor);
        setUI.SetBgColor(bgcolor);
        removeadsUI.SetBgColor(bgcolor);
        flyUI.SetBgColor(bgcolor);
        commonListUI001.SetBgColor(bgcolor);
        inputUI.SetBgColor(bgcolor);
        petsInputUI.SetBgColor(bgcolor);
        popBox.SetBgColor(bgcolor);
    }

    public void SetIsUnLockNightMode(bool b)
    {
        isUnLockNightMode = b;
    }

    public bool GetIsUnLockNightMode()
    {
        return isUnLockNightMode;
    }

    public void SetIsNightMode(bool b)
    {
        // Changing the flag does not recolor anything; UpdateBgColor must be called afterwards.
        isNightMode = b;
    }

    public bool GetIsNightMode()
    {
        return isNightMode;
    }

    public void SetIsAutoSave(bool b)
    {
        isAutoSave = b;
    }

    public bool GetIsAutoSave()
    {
        return isAutoSave;
    }
}
