/*
 * Presents a dialog for renaming a child and choosing whether the child takes the father's or the
 * mother's surname. Show(child, father, mother) stores the three people, fills the input with the
 * child's current name and sets the surname toggle. BtnClickEvent then filters the typed text. If
 * the surname or the name changed, it plays an ad, and the ad callback PlayAds_EditName writes the
 * new values onto the child. FinishEditName reports to clickEvent and hides the dialog unless the
 * handler returns nonzero, and Show(child, ...) clears clickEvent, so callers must assign it after
 * calling Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text contextText;
    [SerializeField]
    private Text manText;
    [SerializeField]
    private Text womanText;
    [SerializeField]
    private Text surnameText_en;
    [SerializeField]
    private Text surnameText_cn;

    private PeopleInfo childinfo;
    private PeopleInfo fatherinfo;
    private PeopleInfo motherinfo;
    private InputField inputfield;

    public InputInfoBoxDelegate clickEvent;

    [SerializeField]
    private GameObject fathernode;
    [SerializeField]
    private GameObject mothernode;
    [SerializeField]
    private Toggle followfather;
    [SerializeField]
    private Toggle followmother;
    [SerializeField]
    private Image bgnode;

    /// <summary>
    /// Id of the last name drawn by RandomName, or -1 when none was drawn in this session.
    /// </summary>
    private int curNameId = -1;
    /// <summary>
    /// Filtered name computed in BtnClickEvent and read later by the ad callback, so it must
    /// survive until the ad finishes.
    /// </summary>
    private string newnamestr = string.Empty;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    /// <summary>
    /// Looks up the input field and both button labels by child path under "plane", so the prefab
    /// must keep those names; the dialog starts hidden.
    /// </summary>
    public void Init()
    {
        Transform bgShow = transform.Find("plane").transform;
        Transform inputShow = bgShow.Find("inputNode").transform;
        inputfield = inputShow.Find("InputField").GetComponent<InputField>();

        Transform actionShowNode = bgShow.Find("btnlist").transform;

        Text actionText0 = actionShowNode.Find("0").Find("Text").GetComponent<Text>();
        actionText0.text = LgManager.GetLgById(10);

        Text actionText1 = actionShowNode.Find("1").Find("Text").GetComponent<Text>();
        actionText1.text = LgManager.GetLgById(11);

        Hide();
    }


    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();

        titleText.text = LgManager.GetLgById(572);
        contextText.text = LgManager.GetLgById(573);

        manText.text = LgManager.GetLgById(574);
        womanText.text = LgManager.GetLgById(575);
    }

    /// <summary>
    /// A type of 0 selects the father and any other value selects the mother. The chosen parent's
    /// SurnameId is read, so that parent must not be null.
    /// </summary>
    public void FollowSurName(int type)
    {
        bool isenglish = Game.Instance.IsEnglish();

        string surN = string.Empty;
        if (0 == type)
        {
            followfather.isOn = true;
            followmother.isOn = false;
            surN = PeopleName.GetSurName(fatherinfo.SurnameId);
        }
        else
        {
            followfather.isOn = false;
            followmother.isOn = true;
            surN = PeopleName.GetSurName(motherinfo.SurnameId);
        }

        // Only one of the two surname labels shows text, depending on the language, and the other
        // is cleared.
        if (isenglish)
        {
            surnameText_cn.text = string.Empty;
            surnameText_en.text = surN;
        }
        else
        {
            surnameText_cn.text = surN;
            surnameText_en.text = string.Empty;
        }
    }

    public void Show(
        PeopleInfo child,
        PeopleInfo father,
        PeopleInfo mother)
    {
        // Per-session state is reset so that a name id or text left from an earlier child cannot
        // leak into this one.
        curNameId = -1;
        newnamestr = string.Empty;
        childinfo = child;
        fatherinfo = father;
        motherinfo = mother;
        clickEvent = null;

        inputfield.text = child.GetNamestr();
        // With both parents present, the toggle follows the surname the child already has. For
        // example, a child whose SurnameId matches the father's gets the father toggle; any other
        // id, even one matching neither parent, gets the mother toggle.
        if (null != father && null != mother)
        {
            if (child.SurnameId == father.SurnameId)
            {
                FollowSurName(0);
            }
            else
            {
                FollowSurName(1);
            }
            fathernode.SetActive(true);
            mothernode.SetActive(true);
        }
        else if (null != father)
        {
            FollowSurName(0);
            fathernode.SetActive(true);
            mothernode.SetActive(false);
        }
        else
        {
            // Reached when father is null, so the mother must be present.
            FollowSurName(1);
            fathernode.SetActive(false);
            mothernode.SetActive(true);
        }
        Show();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // Clearing the callback means a FinishEditName after hiding calls no handler.
        clickEvent = null;
    }

    void Start()
    {

    }

    private string GetNewStr(string inputStr)
    {
        // Quote and markup characters are replaced with '-' before WordFilter writes the filtered
        // text into newstr, using "*" as its mask string.
        inputStr = DelSpecialStr(inputStr);

        string newstr = string.Empty;
        WordFilter.filter(inputStr, out newstr, 2, false, false, "*");
        return newstr;
    }

    /// <summary>
    /// Replaces each of ' " &amp; &lt; &gt; with '-', for example "A&lt;b&gt;" becomes "A-b-".
    /// </summary>
    public static string DelSpecialStr(string inputStr)
    {
        inputStr = inputStr.Replace("'", "-");
        inputStr = inputStr.Replace("\"", "-");
        inputStr = inputStr.Replace("&", "-");
        inputStr = inputStr.Replace("<", "-");
        inputStr = inputStr.Replace(">", "-");
        return inputStr;
    }


    public void BtnClickEvent(int nType)
    {
        // Type 1 is cancel and closes without saving.
        if (1 == nType)
        {
            Hide();
            return;
        }

        // Confirming with an empty input does nothing and leaves the dialog open.
        if (0 == nType && string.Empty == inputfield.text)
        {
            return;
        }

        newnamestr = GetNewStr(inputfield.text);

        string curNamestr = childinfo.GetNamestr();
        // The target surname is the father's id by default and the mother's when her toggle is on;
        // it stays 0 only if there is no father and the mother toggle is off.
        int curSurName = 0;
        if (null != fatherinfo)
        {
            curSurName = fatherinfo.SurnameId;
        }
        if (followmother.isOn)
        {
            curSurName = motherinfo.SurnameId;
        }
        int curChildSurName = childinfo.SurnameId;
        // The ad is played only when the surname or the text differs from the child's current
        // values. Otherwise FinishEditName(1) reports that nothing changed.
        if (curSurName != curChildSurName ||
            string.Compare(newnamestr, curNamestr) != 0)
        {
            PalyAdsInfo palyInfo = new PalyAdsInfo();
            palyInfo.palyAdsCallBack = PlayAds_EditName;
            AdsManager.Instance.PlayAds(palyInfo);
        }
        else
        {
            FinishEditName(1);
        }
    }

    /// <summary>
    /// Changes are applied only when the ad played successfully; on any other state the child is
    /// left untouched and the dialog stays open.
    /// </summary>
    public void PlayAds_EditName(PalyAdsInfo palyAdsInfo)
    {
        if (AdsState.AdsState_playOk == palyAdsInfo.adsState)
        {
            int curChildNameId = -1;
            // For example, if RandomName drew id 5 and the filtered text still equals name 5, the
            // child gets NameId 5 and an empty NameStr. If the user edited the text, it is stored
            // in NameStr instead.
            if (0 <= curNameId)
            {
                string tempname = PeopleName.GetName(childinfo.Sex, curNameId);
                if (string.Compare(newnamestr, tempname) == 0)
                {
                    curChildNameId = curNameId;
                }
            }

            // Recomputes the surname from the current toggle state, using the same rule as
            // BtnClickEvent.
            int curSurName = 0;
            if (null != fatherinfo)
            {
                curSurName = fatherinfo.SurnameId;
            }
            if (followmother.isOn)
            {
                curSurName = motherinfo.SurnameId;
            }
            childinfo.SurnameId = curSurName;

            if (0 <= curChildNameId)
            {
                childinfo.NameStr = string.Empty;
                childinfo.NameId = curChildNameId;
            }
            else
            {
                childinfo.NameStr = newnamestr;
            }
            FinishEditName(0);
        }
    }

    /// <summary>
    /// Receives 0 after an applied edit and 1 when nothing changed. A missing handler, or one that
    /// returns 0, hides the dialog.
    /// </summary>
    public void FinishEditName(int type)
    {
        int result = 0;

        if (null != clickEvent)
        {
            result = clickEvent(type, string.Empty);
        }

        if (0 == result)
        {
            Hide();
        }
    }

    /// <summary>
    /// Stores the drawn id so that an unedited random pick is saved as an id rather than as text.
    /// </summary>
    public void RandomName()
    {
        curNameId = PeopleName.RandomName(childinfo.Sex);
        inputfield.text = PeopleName.GetName(childinfo.Sex, curNameId);
    }
}
