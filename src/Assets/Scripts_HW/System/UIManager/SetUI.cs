/*
 * Drives the settings panel: Show fills its labels from LgManager text ids and mirrors the
 * night-mode, auto-save and unlock state held by Game.Instance, and the button handlers write
 * changes back there. Ending the current life and unlocking night mode both run through AdsManager
 * and finish in a callback that acts only when the ad reports AdsState_playOk. Ending a life first
 * asks for confirmation in the shared PopBox, whose button handler checks the age limit before the
 * ad starts. A key field turns prefixed input into a hyphenated server string, and other handlers
 * save the game or open a platform-specific store page.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetUI : MonoBehaviour,IUIManager
{
    [SerializeField] private Text titletext;
    [SerializeField] private Text endlifetext;
    [SerializeField] private Text manualArchtext;
    [SerializeField] private Text autoArchtext;
    [SerializeField] private Text autoArchdestext;
    [SerializeField] private Text unlockeyemodetext;
    [SerializeField] private Text eyemodetext;
    [SerializeField] private Text versiondestext;
    [SerializeField] private Text versionText;
    [SerializeField] private GameObject cdkNode;
    [SerializeField] private InputField cdkInputfield;
    [SerializeField] private Text cdkText;

    [SerializeField] private GameObject endlifeNode;
    /// <summary>
    /// Shown only when the game is not in English (see Show).
    /// </summary>
    [SerializeField] private GameObject kakakutext;
    /// <summary>
    /// This node and nithtModeToggleRoot are kept in opposite states by UpdateOtherInfo: the lock
    /// shows until night mode is unlocked, then the toggle replaces it.
    /// </summary>
    [SerializeField] private GameObject lockNightModeNode;
    [SerializeField] private GameObject nithtModeToggleRoot;
    [SerializeField] private Toggle nithtModeToggle;
    [SerializeField] private Toggle autoSaveToggle;
    [SerializeField] private Image bgnode;

    public void SetCDKISShow(bool b)
    {
        cdkNode.SetActive(b);
    }

    public void CDKSureClick()
    {
        var str = this.cdkInputfield.text;
        var head = "cdk";
        var begin = head.Length;
        var endNeedLen = GlobaleData.CDKLength();
        // The input must be exactly the three-character prefix plus GlobaleData.CDKLength()
        // characters; with a length of 6, only 9-character input passes, and anything else shows
        // "error".
        var allLen = begin + endNeedLen;
        if(allLen!=str.Length)
        {
            cdkText.text = "error";
            return;
        }

        // Copies only the characters after the prefix, selected by position, so "cdkABCDEF"
        // becomes "ABCDEF".
        var realstr = string.Empty;
        for (int i = begin; i < allLen; i++)
        {
            realstr += str[i];
        }

        Debug.Log("input key = " + realstr);
        var rstmp = GlobaleData.GetServerStr(realstr);
        // Puts a hyphen before index 3 of the server string, so "abcdefg" shows as "abc-defg";
        // results of three characters or fewer get no hyphen.
        var split = 3;
        string retstr = string.Empty;
        for (int i = 0; i < rstmp.Length; i++)
        {
            if(i==split)
            {
                retstr +="-"+ rstmp[i];
                continue;
            }
            retstr += rstmp[i];
        }
        cdkText.text = retstr;
    }

    public void SetBgColor(Color bgcolor)
    {
        this.bgnode.color = bgcolor;
    }

    public void Init()
    {
        this.Hide();
    }

    /// <summary>
    /// Re-reads stored state into the panel; called from Show and again after night mode is
    /// unlocked.
    /// </summary>
    void UpdateOtherInfo()
    {
        var isunlock = Game.Instance.GetIsUnLockNightMode();
        lockNightModeNode.SetActive(!isunlock);
        nithtModeToggleRoot.SetActive(isunlock);
        nithtModeToggle.isOn = Game.Instance.GetIsNightMode();
        autoSaveToggle.isOn = Game.Instance.GetIsAutoSave();
    }
    public void NightModeClick()
    {
        this.nithtModeToggle.isOn = !this.nithtModeToggle.isOn;
        Game.Instance.SetIsNightMode(this.nithtModeToggle.isOn);
        // Must follow SetIsNightMode so the recolor sees the new mode.
        Game.Instance.UpdateBgColor();
    }

    public void AutoSaveClick()
    {
        this.autoSaveToggle.isOn = !this.autoSaveToggle.isOn;
        Game.Instance.SetIsAutoSave(this.autoSaveToggle.isOn);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        // Moving to the last sibling draws the panel above the other UI under the same parent.
        this.transform.SetAsLastSibling();
        versionText.text = GlobaleData.GetGameVersion();
        // Clears any earlier key entry and result each time the panel opens.
        cdkInputfield.text = string.Empty;
        cdkText.text = "input key";
        kakakutext.gameObject.SetActive(!Game.Instance.IsEnglish());
        UpdateOtherInfo();
        titletext.text = LgManager.GetLgById(578);
        endlifetext.text = LgManager.GetLgById(579);
        manualArchtext.text = LgManager.GetLgById(580);
        autoArchtext.text = LgManager.GetLgById(581);
        autoArchdestext.text = LgManager.GetLgById(582);
        unlockeyemodetext.text = LgManager.GetLgById(583);
        eyemodetext.text = LgManager.GetLgById(584);
        versiondestext.text = LgManager.GetLgById(585);
    }

    /// <summary>
    /// 退出游戏结算的年龄
    /// </summary>
    /// <returns></returns>
    public int AgeLimit()
    {
        return 1;
    }

    public void EndLifeClick()
    {
        var info = new PopBoxInfo(string.Empty);

        info.btnTitle[0] = LgManager.GetLgById(10);
        info.btnTitle[1] = LgManager.GetLgById(94);
        info.title = string.Empty;
        info.des = string.Format(LgManager.GetLgById(425), AgeLimit());
        info.isReport = false;
        info.onClickEvent = EndLifeBoxClick;

        Game.Instance.PopBox.Show(info);

    }


    /// <summary>
    /// Only button type 0 goes on: a player younger than AgeLimit() gets an error and the box stays
    /// open, otherwise the ad starts and the box closes. Any other type just closes the box.
    /// </summary>
    public int EndLifeBoxClick(int type)
    {
        if (type == 0)
        {
            PeopleInfo Psinfo = Game.GameDataManager.GetSelfInfo();
            int age = Psinfo.Age();
            if (age < AgeLimit())
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(426), LogType.LogType_error);
                return BOX_RET_RE.BOX_RET_NOClose;

            }
            PalyAdsInfo palyAdsInfo = new PalyAdsInfo();

            palyAdsInfo.palyAdsCallBack = PlayAds_EndLife;
            
            
            AdsManager.Instance.PlayAds(palyAdsInfo);
        }
        return BOX_RET_RE.BOX_RET_Close;
    }

    public void PlayAds_EndLife(PalyAdsInfo palyAdsInfo)
    {
        // Any ad state other than AdsState_playOk does nothing, so the player stays alive.
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
             //播放完成。

            PeopleInfo Psinfo = Game.GameDataManager.GetSelfInfo();
            // Sets death at the current GameDataManager.Day unless the player is already dead.
            if (Psinfo.IsDead())
            {
                //不存在的。
            }
            else
            {
                //is dead 
                Psinfo.SetDead(Game.GameDataManager.Day);
            }

            Game.Instance.PopBox.Hide();

            this.Hide();

            //刷新一遍玩家数据。
            Game.Instance.UpdateInfo();

            // Player data is refreshed first so the death screen shows the updated state.
            Game.Instance.DeathUI.Show();
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        this.Hide();
    }



    /// <summary>
    /// The starting link is kept for the first case and the default; three other enum values
    /// replace it.
    /// </summary>
    public static string GetGameUrl(MyPlatformType type)
    {
        var url = "https://www.taptap.com/app/215664";
        switch (type)
        {
            case MyPlatformType.Platform_Tap:
                break;
            case MyPlatformType.Platform_Ios:
                url = "https://apps.apple.com/app/id1565663801";
                break;
            case MyPlatformType.Platform_haouyou:
                url = "https://www.3839.com/a/133681.htm";
                break;
            case MyPlatformType.Platform_4399:
                url = "http://a.4399.cn/game-id-197075.html";
                break;
            default:
                break;
        }

        return url;
    }
    public void GameClick()
    {
        Application.OpenURL(GetGameUrl(Game.Instance.PlatformType));
    }

    /// <summary>
    /// Night mode unlocks only after a finished ad; the callback stores the flag and calls
    /// UpdateOtherInfo to swap the lock node for the toggle.
    /// </summary>
    public void UnLockNightModeCLick()
    {
        PalyAdsInfo palyAdsInfo = new PalyAdsInfo();

        palyAdsInfo.palyAdsCallBack = PlayAds_UnLockNightMode;

        AdsManager.Instance.PlayAds(palyAdsInfo);
    }

    public void PlayAds_UnLockNightMode(PalyAdsInfo palyAdsInfo)
    {
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            Game.Instance.SetIsUnLockNightMode(true);
            UpdateOtherInfo();
            Debug.Log("unlock");
        }
    }

    public void SaveGameClick()
    {
        // SaveGame's bool result chooses between the success and error messages.
        var isok = Game.Instance.SaveGame();
        if (isok)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(467), LogType.LogType_good);
        }
        else
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(468), LogType.LogType_error);
        }
    }
}
