/*
 * Runs the pet rename dialog. Show(pet) prefills the input with the pet's current name. Confirming
 * cleans the text and, if it differs from that name, plays an ad before writing the new name to
 * the pet; cancel, or an unchanged name, closes without an ad. Results reach the caller through
 * clickEvent, which both Show(pet) and Hide clear, so it must be assigned after Show(pet).
 */
using UnityEngine; using System; using System.Collections.Generic; using System.Collections; using System.Text; using System.IO; using UnityEngine.UI;

public class PetsInputUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text contextText;
    private PetsInfo petsinfo;

    private InputField inputfield;
    public InputInfoBoxDelegate clickEvent;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        this.bgnode.color = bgcolor;
    }
    /// <summary>
    /// Must run before Show(pet). It caches the input field, labels buttons "0" and "1" with
    /// localized texts 10 and 11, and hides the dialog.
    /// </summary>
    public void Init()
    {
        Transform modeplane = this.transform.Find("plane");

        Transform inputNode = modeplane.Find("inputNode");
        this.inputfield = inputNode.Find("InputField").GetComponent<InputField>();

        Transform btnlist = modeplane.Find("btnlist");
        Text btn0text = btnlist.Find("0").Find("Text").GetComponent<Text>();
        btn0text.text = LgManager.GetLgById(10);
        Text btn1text = btnlist.Find("1").Find("Text").GetComponent<Text>();
        btn1text.text = LgManager.GetLgById(11);

        Hide();
    }

    public void Show()
    {
        this.transform.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();

        titleText.text = LgManager.GetLgById(572);
        contextText.text = LgManager.GetLgById(577);
    }

    public void Show(PetsInfo pet)
    {
        newnamestr = string.Empty;

        this.petsinfo = pet;
        clickEvent = null;

        this.inputfield.text = this.petsinfo.GetName();

        Show();
    }

    public void Hide()
    {
        this.transform.gameObject.SetActive(false);
        this.clickEvent = null;
    }

    void Start()
    {

    }

    /// <summary>
    /// The cleaned name waiting on the ad outcome; PlayAds_EditName writes it to the pet.
    /// </summary>
    string newnamestr = string.Empty;
    /// <summary>
    /// Replaces special characters first and then runs WordFilter with "*" as the replacement, so
    /// "Tom&lt;3" becomes "Tom-3" before filtering.
    /// </summary>
    private string GetNewStr(string inputStr)
    {
        inputStr = PetsInputUI.DelSpecialStr(inputStr);
        string newText = string.Empty;
        WordFilter.filter(inputStr, out newText, 2, false, false, "*");
        return newText;
    }
    public static string DelSpecialStr(string inputStr)
    {
        // Each of ' " & < > becomes "-"; every other character passes through unchanged.
        inputStr = inputStr.Replace("'", "-");
        inputStr = inputStr.Replace("\"", "-");
        inputStr = inputStr.Replace("&", "-");
        inputStr = inputStr.Replace("<", "-");
        inputStr = inputStr.Replace(">", "-");

        return inputStr;
    }
    public void BtnClickEvent(int nType)
    {
        // nType 1 cancels. On confirm, empty input is ignored and the dialog stays open; otherwise
        // the cleaned text, not the raw input, is compared with the pet's current name.
        if (nType == 1)
        {
            Hide();
            return;
        }


        if (nType == 0 && this.inputfield.text == string.Empty)
        {
            return;
        }

        this.newnamestr = GetNewStr(this.inputfield.text);
        string curName = this.petsinfo.GetName();
        if (String.Compare(this.newnamestr, curName) != 0)
        {
            PalyAdsInfo playAdsInfo = new PalyAdsInfo();
            playAdsInfo.palyAdsCallBack = PlayAds_EditName;

            AdsManager.Instance.PlayAds(playAdsInfo);
        }
        else
        {
            FinishEditName(1);
        }
    }

    public void PlayAds_EditName(PalyAdsInfo palyAdsInfo)
    {
        // Only a completed ad renames the pet; any other ad state leaves the name and the open
        // dialog as they were.
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            this.petsinfo.NameStr = this.newnamestr;
            FinishEditName(0);
        }
    }

    public void FinishEditName(int type)
    {

        // The type is 0 after a rename and 1 when the name was unchanged, and it is passed to the
        // callback with an empty string. A return of 0, or no callback at all, closes the dialog.
        int bRet = 0;
        if (clickEvent != null)
        {
            bRet = clickEvent(type, string.Empty);
        }

        if (bRet == 0)
        {
            this.Hide();
        }
    }








}
