using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game Instance { get; }
    public static GameDataManager GameDataManager { get; }
    public static TurnBased TurnBased { get; }

    public PopBox PopBox { get; }
    public LogTextUI LogTextUI { get; }
    public CommonListUI001 CommonListUI001 { get; }
    public InputUI InputUI { get; }
    public PetsInputUI PetsInputUI { get; }
    public SetUI SetUI { get; }
    public FuncUI FuncUI { get; }
    public SignInUI SignInUI { get; }
    public VIPUI VipUI { get; }
    public NewLifeUI NewLifeUI { get; }
    public GeneUI GeneUI { get; }
    public ChongWuUI ChongwuUI { get; }
    public GuanXiUI GuanxiUI { get; }
    public YongDongUI YunDongUI { get; }
    public WorkUI WorkUI { get; }
    public XiangQinUI XiangQinUI { get; }
    public JiaZuUI JiazuUI { get; }
    public LingYangUI LingYangUI { get; }
    public ProduceUI ProduceUI { get; }
    public RemoveadsUI RemoveadsUI { get; }
    public SchoolUI SchoolUI { get; }
    public DuBoUI DuBoUI { get; }
    public DeathUI DeathUI { get; }
    public ZiChanUI FangchanUI { get; }
    public ChengJiuUI ChengJiuUI { get; }
    public FlyUI FlyUI { get; }
    public NetWorkTime NetWorkTime { get; }
    public MyPlatformType PlatformType { get; }

    public bool IsEnglish()
    {
        return false;
    }

    public void UpdateInfo()
    {
    }

    public bool TiLiIsEngouth(int need, bool tips = true)
    {
        return false;
    }

    public void IsShowFlyUI(bool isshow)
    {
    }

    public bool SaveGame()
    {
        return false;
    }

    public void LoadGame()
    {
    }

    public void BeginNewGame()
    {
    }

    public void RandomPlayerInfo()
    {
    }

    public void UpdateBgColor()
    {
    }

    public bool IsHandle()
    {
        return false;
    }

    public void SetIsUnLockNightMode(bool b)
    {
    }

    public bool GetIsUnLockNightMode()
    {
        return false;
    }

    public void SetIsNightMode(bool b)
    {
    }

    public bool GetIsNightMode()
    {
        return false;
    }

    public void SetIsAutoSave(bool b)
    {
    }

    public bool GetIsAutoSave()
    {
        return false;
    }

    public void ReadyToNextJiDu()
    {
    }

    public void FinishToNextJiDu()
    {
    }
}
