/*
 * VIP panel showing experience progress, level, buff values, the ad count against its limit and
 * sign-in state, all read again from FamilyManager each time UpdateInfo runs. VIP ads are capped
 * by FamilyManager.GetVipPlayAdsLimit(). PlayVipAdsClick records the achievement ad count in
 * playsdcount before the ad starts, and PlayVIPAds_001 grants experience only if that count has
 * changed since. A level-up opens a PopBox notice. The sign-in button hands off to SignInUI unless
 * the sign-in is already done.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// vip.
/// 主界面。
/// </summary>
public class VIPUI : MonoBehaviour, IUIManager
{
    [SerializeField] private Text titletext;
    [SerializeField] private Text vipdestext;
    [SerializeField] private Text vipadstitletext;
    [SerializeField] private Text signintitletext;
    [SerializeField] private Image vipbarImg;
    [SerializeField] private Text vipbartext;
    [SerializeField] private Text viplvltext;
    [SerializeField] private Text vipbuffdestext;
    [SerializeField] private Text updatetimetext;
    [SerializeField] private Text playadsdestext;
    [SerializeField] private Text playadssizetext;
    [SerializeField] private Text signdestext;
    [SerializeField] private Text signsizetext;
    [SerializeField] private Image bgnode;

    [SerializeField] private Text adfreedestext;
    [SerializeField] private Text adfreedestext2;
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
        this.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();
        this.UpdateInfo(true);

        titletext.text = LgManager.GetLgById(586);
        vipdestext.text = LgManager.GetLgById(587);
        vipadstitletext.text = LgManager.GetLgById(588);
        signintitletext.text = LgManager.GetLgById(522);
        signsizetext.text = LgManager.GetLgById(589);

        adfreedestext.text = LgManager.GetLgById(593);
        adfreedestext2.text = LgManager.GetLgById(592);
        updatetimetext.text = LgManager.GetLgById(594);

    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 更新效果。
    /// </summary>
    /// <param name="b">是否需要弹出提示</param>
    public void UpdateInfo(bool b)
    {
        FamilyManager fm = Game.GameDataManager.FamilyM;
        long maxvip = fm.GetCurLvlMaxVIPExp();
        long curvip = fm.GetVipExp();
        // Multiplying by 1.0f makes the division floating-point, so 50 of 200 experience fills the
        // bar to 0.25 instead of truncating to 0.
        vipbarImg.fillAmount = curvip * 1.0f / maxvip;

        vipbartext.text = string.Format("{0}/{1}", curvip, maxvip);
        // The level label uses fixed strings for each language rather than an LgManager id.
        if (Game.Instance.IsEnglish())
        {
            viplvltext.text = string.Format("( Current Vip.{0} )", fm.GetVipLvl());
        }
        else
        {
            viplvltext.text = string.Format("( 当前Vip.{0} )", fm.GetVipLvl());
        }
        VIPBUffInfo vipBuffInfo = fm.GetVIPBuffInfo();
        // The eight buff values are passed in this order, so their positions must match
        // placeholders {0} to {7} in text 492.
        vipbuffdestext.text = string.Format(LgManager.GetLgById(492),
            new object[] { vipBuffInfo.huaiyunvalue,
                   vipBuffInfo.yundongvalue,
                   vipBuffInfo.tiaoguoadsvalue,
                  vipBuffInfo.manshuxingvalue,
                   vipBuffInfo.addtilivalue,

                   vipBuffInfo.petDujievalue,
                  vipBuffInfo.petlianhuavalue,
                  vipBuffInfo.petpeibanvalue });

        // Text 493 receives the experience per ad and the ad limit; that same limit is the
        // denominator of the count label below.
        int addplayAdsVipvalue= fm.GetPlayadsAddVipExp();
        int adsplaylimit = FamilyManager.GetVipPlayAdsLimit();
        playadsdestext.text = string.Format(LgManager.GetLgById(493), addplayAdsVipvalue, adsplaylimit);

        int adsplaysize = fm.GetTodayVipAdsSize();

        playadssizetext.text = string.Format("{0}/{1}", adsplaysize, adsplaylimit);

        signdestext.text = LgManager.GetLgById(494);
        bool issign = fm.GetIsHaveSign();
        // The sign-in label is visible only once the sign-in has been recorded.
        signsizetext.gameObject.SetActive(issign);
    }

    /// <summary>
    /// Achievement ad count captured just before a VIP ad starts; PlayVIPAds_001 compares against
    /// it, so PlayVipAdsClick must run before that callback.
    /// </summary>
    int playsdcount = 0;
    public void PlayVipAdsClick()
    {
        FamilyManager fm = Game.GameDataManager.FamilyM;
        int adsplaylimit = FamilyManager.GetVipPlayAdsLimit();
        int adsplaysize = fm.GetTodayVipAdsSize();
        // Once the count reaches the limit, for example 5 of 5, an error shows and no ad is
        // started.
        if (adsplaylimit <= adsplaysize)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(496), LogType.LogType_error);
            return;
        }

        playsdcount = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
        PalyAdsInfo palyAdsInfo = new PalyAdsInfo();

        palyAdsInfo.palyAdsCallBack = PlayVIPAds_001;

        AdsManager.Instance.PlayAds(palyAdsInfo);
    }

    public void PlayVIPAds_001(PalyAdsInfo palyAdsInfo)
    {
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            //播放完成。
            int curplaycount = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();

            // If the achievement ad count has not moved since PlayVipAdsClick, the ad counts as
            // not watched: an error shows and no experience is granted.
            if (palyAdsInfo.adsState != AdsState.AdsState_playOk
                || curplaycount == playsdcount)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(394), LogType.LogType_error);
                return;
            }
            FamilyManager fm = Game.GameDataManager.FamilyM;
            bool upflv = false;
            // upflv comes back true when the added experience raised the VIP level, which opens
            // the notice box below.
            fm.AddVipExp(fm.GetPlayadsAddVipExp(),ref upflv);
            // The counter rises only after an accepted ad, so rejected ads do not use up the
            // limit.
            fm.AddTodayVipAdsSize();
            if (upflv)
            {
                PopBoxInfo info = new PopBoxInfo(string.Empty);

                info.des = string.Format(LgManager.GetLgById(497), fm.GetVipLvl());
                info.title = string.Empty;
                info.btnTitle[0] = LgManager.GetLgById(10);
                info.isReport = true;
                info.isShowClose = false;
                info.onClickEvent = VIPUpLvlBoxClick;
                Game.Instance.PopBox.Show(info);
            }
            // The refresh runs after the grant so the bar and count show the new experience.
            this.UpdateInfo(false);
        }
    }

    /// <summary>
    /// 没用。
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int VIPUpLvlBoxClick(int type)
    {
        // Ignores which button was pressed and always lets the box close.
        return BOX_RET_RE.BOX_RET_Close;
    }



    public void SignCLick()
    {
        FamilyManager fm = Game.GameDataManager.FamilyM;
        bool issign= fm.GetIsHaveSign();
        // SignInUI.Show returns without a message when the sign-in is done, so this check shows
        // the player an error instead.
        if(issign)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(495), LogType.LogType_error);
            return;
        }
        //打开签到的UI.
        Game.Instance.SignInUI.Show();

    }

    public void BackClick()
    {
        //防止前面的已经关闭了。
        Game.Instance.UpdateInfo();
        this.Hide();
    }

    /// <summary>
    /// Opens a fixed external store page for the ad-free version.
    /// </summary>
    public void NoAdsVersionClick()
    {
        Application.OpenURL("https://apps.apple.com/app/id1581227622");
    }
}
