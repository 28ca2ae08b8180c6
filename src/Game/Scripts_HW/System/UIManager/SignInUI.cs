/*
 * Sign-in panel that pays money and VIP experience, with an optional ad that multiplies both by
 * GetAddBuffRate(). Show does nothing once FamilyM reports the sign-in as done. The isSelAdsNode
 * toggle drives both the preview in UpdateShow and the payout in SignInClick. SureClick either
 * plays an ad, whose successful callback leads to SignInClick, or calls SignInClick directly.
 * SignInClick then marks the sign-in done and refreshes FuncUI, Game and VIPUI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 签到
/// </summary>
public class SignInUI : MonoBehaviour,IUIManager
{
    [SerializeField] private Text titletext;
    [SerializeField] private Text destext;
    [SerializeField] private Text btntext;
    [SerializeField] private Text adsdestext;
    [SerializeField] private Transform moenyNode;
    [SerializeField] private Transform vipNode;
    [SerializeField] private Toggle isSelAdsNode;
    [SerializeField] private Image bgnode;
    /// <summary>
    /// Set true each time Show actually opens the panel; nothing here resets it.
    /// </summary>
    public bool IsAutoOpened { get; set; }

    public void SetBgColor(Color bgcolor)
    {
        this.bgnode.color = bgcolor;
    }

    public void Init()
    {
        this.Hide();
    }

    public void Show()
    {
        if(Game.GameDataManager.FamilyM.GetIsHaveSign())
        {//自动弹出的时候返回。
            return;
        }
        this.IsAutoOpened = true;
        this.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();
        // The ad option is selected on every opening, so the first preview shows the multiplied
        // rewards.
        isSelAdsNode.isOn = true;
        this.UpdateShow();


        titletext.text = LgManager.GetLgById(567);
        destext.text = LgManager.GetLgById(568);
        btntext.text = LgManager.GetLgById(569);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void CloseClick()
    {
        this.Hide();
    }

    public int GetAddBuffRate()
    {
        return 16;
    }

    public int GetAddMoneyValue()
    {
        // Base money reward; with the ad it becomes 18888 × 16 = 302208.
        return 18888;
    }



    public void SureClick()
    {
        //播放广告
        if (this.isSelAdsNode.isOn)
        {
            PalyAdsInfo palyAdsInfo = new PalyAdsInfo();

            palyAdsInfo.palyAdsCallBack = PlayAdsCallBack;

            AdsManager.Instance.PlayAds(palyAdsInfo);
        }
        else
        {
            this.SignInClick();
        }
    }
         
    /// <summary>
    /// A failed ad gives no reward and leaves the panel open.
    /// </summary>
    void PlayAdsCallBack(PalyAdsInfo info)
    {
        //播放完成。
       if(info.adsState== AdsState.AdsState_playOk)
        {
            this.SignInClick();
        }
    }

    void SignInClick()
    {
        //签到奖励。
        var isads = isSelAdsNode.isOn;
        // The toggle is read at payout time to choose both the message and the multiplier.
        if (isads)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(500), LogType.LogType_good);
        }
        else
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(499), LogType.LogType_good);
        }

        // Money is held as a long before it becomes a BigInteger, and it uses the same rate as
        // UpdateShow, so the paid amounts match the preview.
        long moneyvalue = GetAddMoneyValue();
        int viaddvalue = Game.GameDataManager.FamilyM.GetSignAddVipScore();

        if (isads)
        {
            moneyvalue *= GetAddBuffRate();
            viaddvalue *= GetAddBuffRate();
        }

        BigInteger2.BigInteger addMoney = new BigInteger2.BigInteger(moneyvalue);

        Game.GameDataManager.FamilyM.AddSelfMoney(addMoney,BillType.BillType_othershouru);
        bool upflv = false;

        Game.GameDataManager.FamilyM.AddVipExp(viaddvalue, ref upflv);
        // Once the sign-in is marked done, later Show calls return at once and VIPUI.SignCLick
        // reports an error.
        Game.GameDataManager.FamilyM.SetIsHaveSign(true);
        
        Game.Instance.FuncUI.UpdateSignState();
        Game.Instance.UpdateInfo();
        Game.Instance.VipUI.UpdateInfo(false);
        this.Hide();
    }

    /// <summary>
    /// => ontogg
    /// </summary>
    public void IsSelPlayAds(bool b)
    {
        // Ignores its argument; UpdateShow reads the toggle itself.
        this.UpdateShow();
    }

    public bool IsShowIng()
    {
        return gameObject.activeSelf;
    }

    void UpdateShow()
    {
        var isads = isSelAdsNode.isOn;
        long moneyvalue = GetAddMoneyValue();
        int viaddvalue = Game.GameDataManager.FamilyM.GetSignAddVipScore();
        if(isads)
        {
            moneyvalue *= GetAddBuffRate();
            viaddvalue *= GetAddBuffRate();
        }
        // Finds a child named "text" under each node on every refresh.
        Text moenytext = moenyNode.Find("text").GetComponent<Text>();
        Text vipText = vipNode.Find("text").GetComponent<Text>();

        var moenystr = GlobaleData.MoneySplit(moneyvalue.ToString());
        moenytext.text = moenystr;
        vipText.text = string.Format("{0} +{1}", LgManager.GetLgById(498), viaddvalue);

        adsdestext.text = string.Format(LgManager.GetLgById(501), GetAddBuffRate());
    }
}
