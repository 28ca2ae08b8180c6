/*
 * Presents the starting character sheet for a new life: the player's sex, birth and XingZuo name,
 * plus the father's and mother's age, XueLi and work, each with an attribute node, revealed in a
 * timed sequence. The player either accepts, which begins the game, or rerolls the family by
 * watching an ad. Rerolls are rate-limited by a countdown whose length grows with randomcount and
 * which restarts from gamebegintime after each successful reroll. Update redraws that countdown
 * every frame while the panel is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class NewLifeUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titletext;

    [SerializeField]
    private Text btntext1;
    [SerializeField]
    private Text btntext2;

    [SerializeField]
    private Image selfbgcell;
    [SerializeField]
    private Image selfgirlIcon;
    [SerializeField]
    private Image selfboyIcon;
    [SerializeField]
    private PeoAttrNode selfpeoAttr;
    [SerializeField]
    private Text selnametext;
    [SerializeField]
    private Text selfText0;

    [SerializeField]
    private PeoAttrNode fatherpeoAttr;
    [SerializeField]
    private Text fathernametext;
    [SerializeField]
    private Text fatherText0;

    [SerializeField]
    private PeoAttrNode motherpeoAttr;
    [SerializeField]
    private Text mothernametext;
    [SerializeField]
    private Text motherText0;


    [SerializeField]
    private Transform titlenode;
    [SerializeField]
    private Transform selfnode;
    [SerializeField]
    private Transform linenode;
    [SerializeField]
    private Transform fathernode;
    [SerializeField]
    private Transform mothernde;
    [SerializeField]
    private Transform btnnode;

    [SerializeField]
    private Text cdtext;

    /// <summary>
    /// Successful rerolls since the panel was last shown; GetRandomCDByCount turns it into the
    /// cooldown length.
    /// </summary>
    public int randomcount = 0;
    /// <summary>
    /// Real-time clock value the current cooldown counts from; Init, Show and each successful
    /// reroll reset it.
    /// </summary>
    private float gamebegintime = 0;

    [SerializeField]
    private Image bgnode;

    void PlayAnimation()
    {
        StartCoroutine(AddAnimation());
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    IEnumerator AddAnimation()
    {
        // Hides every section first so the sequence replays from the start on each Show. The
        // sections then appear in order (title, self, line, father, mother) half a second apart,
        // and the buttons appear one second after the mother, about 3.5 seconds in all.
        titlenode.gameObject.SetActive(false);
        selfnode.gameObject.SetActive(false);
        linenode.gameObject.SetActive(false);
        fathernode.gameObject.SetActive(false);
        mothernde.gameObject.SetActive(false);
        btnnode.gameObject.SetActive(false);

        titlenode.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        titlenode.gameObject.SetActive(true);


        yield return new WaitForSeconds(0.5f);

        selfnode.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        linenode.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        fathernode.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        mothernde.gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);

        btnnode.gameObject.SetActive(true);
    }

    public void SetBgColor(Color bgcolor)
    {
        this.bgnode.color = bgcolor;

    }

    /// <summary>
    /// Prepares the three attribute nodes, hides the panel and starts the cooldown clock.
    /// </summary>
    public void Init()
    {
        selfpeoAttr.Init();
        fatherpeoAttr.Init();
        motherpeoAttr.Init();

        Hide();

        this.gamebegintime = Time.realtimeSinceStartup;
    }

    public void Update()
    {
        // Only touches the label while the panel is active. A finished cooldown shows an empty
        // label rather than a zero time.
        if (this.transform.gameObject.activeSelf)
        {
            int cd = GetLeaveTime();

            if (cd <= 0)
            {
                cdtext.text = string.Empty;
            }
            else
            {
                cdtext.text = GlobaleData.TimeToStr(cd);
            }
        }
    }

    public void Show()
    {
        // Each Show starts a fresh session: the reroll count drops to 0 and the clock restarts, so
        // the first cooldown is GetRandomCDByCount(0), which is 0.
        randomcount = 0;
        this.gamebegintime = Time.realtimeSinceStartup;

        this.transform.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();

        UpdateInfo();

        PlayAnimation();

        titletext.text = LgManager.GetLgById(564);
        btntext1.text = LgManager.GetLgById(565);
        btntext2.text = LgManager.GetLgById(566);


    }

    public void Hide()
    {
        this.transform.gameObject.SetActive(false);
    }

    void UpdateInfo()
    {
        // Calls Update first so the countdown label is correct at once. It then reads the self
        // PeopleInfo and its Father() and Mother(), and fills each card with three lines joined by
        // newlines.
        Update();

        PeopleInfo peo = Game.GameDataManager.GetSelfInfo();
        // Sex true selects the girl icon. The colour is written in 0–255 units and divided by 255
        // into Unity's 0–1 range, so 243 becomes about 0.953.
        if (peo.Sex)
        {
            this.selfgirlIcon.gameObject.SetActive(true);
            this.selfboyIcon.gameObject.SetActive(false);
            this.selfbgcell.color = new Color(243, 231, 254, 255) / 255;
        }
        else
        {
            this.selfgirlIcon.gameObject.SetActive(false);
            this.selfboyIcon.gameObject.SetActive(true);
            this.selfbgcell.color = new Color(186, 241, 227, 255) / 255;
        }

        selnametext.text = LgManager.GetKeyValue(PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_self), peo.GetName());
        string sexstr = LgManager.GetKeyValue(LgManager.GetLgById(5), LgManager.GetSex(peo.Sex));
        string birthstr = LgManager.GetKeyValue(LgManager.GetLgById(127), peo.GetBirthStr());
        string xingzuostr = LgManager.GetKeyValue(LgManager.GetLgById(346), peo.GetXingZuoName());
        selfText0.text = string.Format("{0}\n{1}\n{2}", sexstr, birthstr, xingzuostr);
        this.selfpeoAttr.UpdatePeoAttr(peo);


        PeopleInfo father = peo.Father();
        fathernametext.text = LgManager.GetKeyValue(PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father), father.GetName());
        string ageStr = LgManager.GetKeyValue(LgManager.GetLgById(4), father.Age().ToString());
        string xlStr = LgManager.GetKeyValue(LgManager.GetLgById(98), PeopleInfoEnum.GetXueLiType(father.XueLi));
        string idtiyStr = LgManager.GetKeyValue(LgManager.GetLgById(99), father.GetWorkTypeName());
        fatherText0.text = string.Format("{0}\n{1}\n{2}", ageStr, xlStr, idtiyStr);
        this.fatherpeoAttr.UpdatePeoAttr(father);

        PeopleInfo mother = peo.Mother();
        mothernametext.text = LgManager.GetKeyValue(PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_mother), mother.GetName());
        string ageStr1 = LgManager.GetKeyValue(LgManager.GetLgById(4), mother.Age().ToString());
        string xlStr1 = LgManager.GetKeyValue(LgManager.GetLgById(98), PeopleInfoEnum.GetXueLiType(mother.XueLi));
        string idtiyStr1 = LgManager.GetKeyValue(LgManager.GetLgById(99), mother.GetWorkTypeName());
        motherText0.text = string.Format("{0}\n{1}\n{2}", ageStr1, xlStr1, idtiyStr1);
        this.motherpeoAttr.UpdatePeoAttr(mother);

    }

    public int GetRandomCDByCount(int count)
    {
        // Cooldown seconds is 30 + (count − 3) × 15, clamped to 0..150. Counts 0 and 1 give 0, 2
        // gives 15, 3 gives 30, 5 gives 60, and 11 or more give 150.
        int cd = 30 + (count - 3) *15;
        cd = Mathf.Min(150, cd);
        cd = Mathf.Max(cd, 0);
        return cd;
    }

    public int GetLeaveTime()
    {
        // Seconds left is the cooldown for the current count minus the whole seconds elapsed since
        // gamebegintime, never below 0. With randomcount 4 the cooldown is 45; after 10.7 s the
        // elapsed part truncates to 10, leaving 35.
        int cdtime = GetRandomCDByCount(randomcount);

        int curtime = (int)(Time.realtimeSinceStartup - this.gamebegintime);

        int cd = cdtime - curtime;
        cd = Mathf.Max(cd, 0);

        return cd;
    }

    public void BtnClick(int type)
    {
        // Type 0 asks for a reroll. While the countdown runs it shows localized message 454 as an
        // error and stops; otherwise it plays an ad whose outcome arrives in PlayAds_Random.
        if (type == 0)
        {
            int cd = GetLeaveTime();
            if (0 < cd)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(454), LogType.LogType_error);
                return;
            }

            PalyAdsInfo playAdsInfo = new PalyAdsInfo();
            playAdsInfo.palyAdsCallBack = PlayAds_Random;

            AdsManager.Instance.PlayAds(playAdsInfo);
        }
        else
        {
            // Any other type accepts the current family: the game begins, the panel hides, and the
            // player's GetXingZuo result is counted through ChengJiuM.
            Game.Instance.BeginNewGame();

            Hide();

            PeopleInfo peo = Game.GameDataManager.GetSelfInfo();
            XingZuo xingzuo = peo.GetXingZuo();
            Game.GameDataManager.ChengJiuM.AddXingZuoCount(xingzuo);
        }
    }

    public void PlayAds_Random(PalyAdsInfo palyAdsInfo)
    {
        // Only a fully played ad rerolls; any other ad state leaves everything unchanged. Each
        // success increments randomcount and restarts the clock, so the second success brings a 15
        // s wait and each later one adds 15 s, up to the 150 s cap.
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            this.randomcount++;
            this.gamebegintime = Time.realtimeSinceStartup;
            Game.Instance.RandomPlayerInfo();

            UpdateInfo();
        }
    }


    






}
