/*
 * Title and loading screen. Show sets the texts, picks the title object by language, shows one of
 * two GameObjects based on the day of the month, and enters the ready state. The ready state hides
 * the start button, resets progress to 0 and requests network time. Success moves to the loading
 * state, where Update raises progress by one each frame until 100; the finish state then shows the
 * start button and calls AdsManager.Ready. A time failure shows a box that retries. Begin opens
 * save slot 0 and either loads the game or starts a new life.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private GameObject title_en;
    [SerializeField]
    private GameObject title_cn;
    [SerializeField]
    private Text startgametext;

    [SerializeField]
    private Button gotogamebtn;
    [SerializeField]
    private Text processText;
    [SerializeField]
    private Image processImg;

    [SerializeField]
    private Text tipsText;

    private LoadState loadsate;
    private int curprocess;
    /// <summary>
    /// curStep climbs by 0.02 per frame and resets to 0 on reaching stepTime; the progress
    /// increment in Update does not depend on it.
    /// </summary>
    private float stepTime = 0.1f;
    private float curStep;

    [SerializeField]
    private GameObject gameob;
    [SerializeField]
    private GameObject gameob2;

    [SerializeField]
    private Text gametext1;
    [SerializeField]
    private Text gametext2;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    { 
    }

    public void Show()
    {
        gametext1.text = LgManager.GetLgById(591);
        gametext2.text = LgManager.GetLgById(591);

        string systemLanguage = Application.systemLanguage.ToString();
        Debug.Log("lgstr = " + systemLanguage);

        gameObject.SetActive(true);
        transform.SetAsLastSibling();

        SetLoadState(LoadState.LoadState_ready);

        Game.Instance.UpdateBgColor();

        tipsText.text = Tips.GetTips();

        startgametext.text = LgManager.GetLgById(519);

        if (Game.Instance.IsEnglish())
        {
            title_en.SetActive(true);
            title_cn.SetActive(false);
        }
        else
        {
            title_en.SetActive(false);
            title_cn.SetActive(true);
        }

        UpdateGameShow();
    }

    private void UpdateGameShow()
    {
        int year = System.DateTime.Now.Year;
        int month = System.DateTime.Now.Month;
        int day = System.DateTime.Now.Day;
        Debug.Log(string.Format("{0}-{1}-{2}",year,month,day));

        // An even day of the month shows gameob, and an odd day shows gameob2.
        if (0 == day%2)
        {
            gameob.SetActive(true);
            gameob2.SetActive(false);
        }
        else
        {
            gameob.SetActive(false);
            gameob2.SetActive(true);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {

    }

    public void Begin()
    {
        // OpenFile(0) reports whether save data exists in slot 0.
        bool hasData = Game.GameDataManager.OpenFile(0);
        if (hasData)
        {
            Game.Instance.LoadGame();
        }
        else
        {
            Game.Instance.RandomPlayerInfo();
            Game.Instance.NewLifeUI.Show();
        }
    }

    private void SetLoadState(LoadState state)
    {
        loadsate = state;

        if (LoadState.LoadState_ready == state)
        {
            gotogamebtn.gameObject.SetActive(false);
            curStep = 0;
            SetProcess(0);

            // Loading waits for the network time result before any progress is made.
            HandleData();
        }
        else if (LoadState.LoadState_ing == state)
        {
        }
        else
        {
            SetProcess(100);
            gotogamebtn.gameObject.SetActive(true);
            AdsManager.Instance.Ready();
        }
    }

    private void HandleData()
    {
        // The init call takes an empty branch. The callback is registered before InitTime, so that
        // the result reaches GetTimeResult.
        GetTimeResult(TimeState.state_init);
        NetWorkTime networktime = Game.Instance.NetWorkTime;
        networktime.onNetWorkTimeDelCallBack = GetTimeResult;
        networktime.InitTime();

    }

    private void FinishHandleData()
    {
        // Only a move from the ready state is allowed, so a repeated success report cannot restart
        // loading.
        if (LoadState.LoadState_ready == loadsate)
        {
            SetLoadState(LoadState.LoadState_ing);
        }
    }

    private void SetProcess(int v)
    {
        curprocess = v;
        // Values are capped at 100 but not bounded below.
        curprocess = Mathf.Min(100,curprocess);

        processImg.fillAmount = curprocess/100f;
        processText.text = string.Format("{0}%",curprocess);
    }

    void Update()
    {
        if (LoadState.LoadState_ing == loadsate)
        {
            curStep += 0.02f;
            if (stepTime <= curStep)
            {
                curStep = 0;
            }
            // One point per frame takes 100 frames to go from 0 to finish.
            curprocess +=1;
            SetProcess(curprocess);
            if (100 <= curprocess)
            {
                SetLoadState(LoadState.LoadState_finish);
            }
        }
    }

    private void GetTimeResult(TimeState state)
    {
        if (TimeState.state_init == state)
        {

        }
        else if (TimeState.state_success == state)
        {
            FinishHandleData();
        }
        else if (TimeState.state_fail == state)
        {
            StartCoroutine(GetDataError());
        }
    }

    private IEnumerator GetDataError()
    {
        // Waits one frame before showing the error box.
        yield return null;
        Debug.Log("get time fail");

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = string.Empty;
        info.des = LgManager.GetLgById(490);
        info.btnTitle[0] = LgManager.GetLgById(491);
        info.isShowClose = false;
        info.isReport = false;
        info.onClickEvent = GetDataErrorBoxClick;
        Game.Instance.PopBox.Show(info, 0);
    }

    private int GetDataErrorBoxClick(int type)
    {
        // Button 0 re-runs the time request, and the box closes in every case.
        if (0 == type)
        {
            HandleData();
        }

        return BOX_RET_RE.BOX_RET_Close;
    }

    /// <summary>
    /// Picks the link by platform type, and any platform not listed keeps the default link.
    /// </summary>
    public void GameClick1()
    {
        string url = "https://store-a.example/app/1001";

        MyPlatformType platType = Game.Instance.PlatformType;
        if (MyPlatformType.Platform_Ios == platType)
        {
            url = "https://store-b.example/app/1001";
        }
        else if (MyPlatformType.Platform_TapTap == platType)
        {
            url = "https://store-a.example/app/1001";
        }
        else if (MyPlatformType.Platform_haouyou == platType)
        {
            url = "https://store-c.example/a/1001.htm";
        }
        else if (MyPlatformType.Platform_4399 == platType)
        {
            url = "https://store-a.example/app/1001";
        }
        Application.OpenURL(url);
    }

    /// <summary>
    /// Same platform choice as GameClick1, but for the second title's links.
    /// </summary>
    public void GameClick2()
    {
        string url = "https://store-a.example/app/1002";

        MyPlatformType platType = Game.Instance.PlatformType;
        if (MyPlatformType.Platform_Ios == platType)
        {
            url = "https://store-b.example/app/1002";
        }
        else if (MyPlatformType.Platform_TapTap == platType)
        {
            url = "https://store-a.example/app/1002";
        }
        else if (MyPlatformType.Platform_haouyou == platType)
        {
            url = "https://store-c.example/a/1002.htm";
        }
        else if (MyPlatformType.Platform_4399 == platType)
        {
            url = "http://store-d.example/game-id-1002.html";
        }
        Application.OpenURL(url);
    }
}
