/*
 * Shows a reusable modal dialog whose contents come from a PopBoxInfo value. Init caches the
 * buttons and the number controls once and hides the box. Show(PopBoxInfo) then copies the struct
 * and fills in the title, description, button labels, money line, close button and optional slider
 * before activating the box. That stored copy is the box's only state: UpdateDes, the slider
 * handler and the getters read and write it, not the caller's value. Button presses go through
 * BtnClickEvent, which lets the caller's onClickEvent decide whether the box closes.
 */
using UnityEngine;
using UnityEngine.UI;

public struct PopBoxInfo
{
    /// <summary>
    /// Shared button count. PopBox sizes its button array from it when the component is created,
    /// and Init looks up children named "0" up to one less than it, so changing it needs matching
    /// children in the hierarchy.
    /// </summary>
    public static int btnSize = 4;

    public string title;
    public string des;
    public string[] btnTitle;
    public PopBoxDelegate onClickEvent;
    public bool isShowMoney;
    public bool isShowClose;

    public bool IsShowNumBtn;
    public int curNum;
    public int minNum;
    public int maxNum;
    public PopBoxDelegate onNumClickEvent;

    public bool isReport;


    /// <summary>
    /// Builds a dialog description from a title alone. Every button label starts empty, so Show
    /// hides each button. Both callbacks are null, the slider range is 1 to 100 starting at 1,
    /// reporting is on, and the money line and close button are off.
    /// </summary>
    public PopBoxInfo(string _title)
    {
        this.title = _title;
        this.des = string.Empty;
        btnTitle = new string[btnSize];
        for (int i = 0; i < btnSize; i++)
        {
            this.btnTitle[i] = string.Empty;
        }

        onClickEvent = null;
        isShowMoney = false;
        IsShowNumBtn = false;

        this.minNum = 1;
        this.curNum = this.minNum;
        this.maxNum = 100;
        onNumClickEvent = null;

        this.isReport = true;
        this.isShowClose = false;
    }
}


public class PopBox : MonoBehaviour,IUIManager
{
    [SerializeField]
    private Text titletext;
    [SerializeField]
    private Text destext;
    [SerializeField]
    private Text moneyText;

    /// <summary>
    /// Filled by Init from the btnlist children named by index; Show pairs entry i with
    /// btnTitle[i].
    /// </summary>
    private Button[] funcBtn = new Button[PopBoxInfo.btnSize];

    private Transform numNode;
    private Text numText;
    private Slider numslider;

    private PopBoxInfo popBoxInfo;
    [SerializeField]
    private Button closebtn;

    [SerializeField]
    private Image bgnode;
    public void SetBgColor(Color bgcolor)
    {
        this.bgnode.color = bgcolor;

    }
    /// <summary>
    /// Must run before any Show. It resolves the plane/btnlist buttons and the plane/num node with
    /// its num text and slider, then hides the box so it starts closed.
    /// </summary>
    public void Init()
    {
        Transform modeplane = this.transform.Find("plane");

        Transform btnlist = modeplane.Find("btnlist");

        for (int i = 0; i < PopBoxInfo.btnSize; i++)
        {
            funcBtn[i] = btnlist.Find(i.ToString()).GetComponent<Button>();
        }

        this.numNode = modeplane.Find("num");
        this.numText = numNode.Find("num").GetComponent<Text>();
        this.numslider = numNode.Find("slider").GetComponent<Slider>();

        Hide();
    }

    /// <summary>
    /// The label always shows the stored popBoxInfo.des, so the description has to be stored first,
    /// as UpdateDes and Show do. The argument is only what gets reported when isReport is set.
    /// </summary>
    void UpdateDesText(string strDes)
    {
        this.destext.text = this.popBoxInfo.des;

        if (popBoxInfo.isReport)
        {
            Game.GameDataManager.AddReport(strDes, 0);
        }
    }
    public void UpdateDes(string strDes)
    {
        this.popBoxInfo.des = strDes;
        UpdateDesText(strDes);
    }

    void UpdateNum()
    {
        // Shows the slider value as a percentage; for example, curNum 40 gives "40%".
        this.numText.text = this.popBoxInfo.curNum.ToString() + "%";
    }
    public string GetCurDes()
    {
        return popBoxInfo.des;
    }
    public int GetCurNum()
    {
        return popBoxInfo.curNum;
    }

    public bool IsShowIng()
    {
        return this.transform.gameObject.activeSelf;
    }


    public void Show()
    {
        // Activates the box and makes it the last sibling so it draws above its siblings in the
        // UI.
        this.transform.gameObject.SetActive(true);

        this.transform.SetAsLastSibling();
    }

    public void Hide()
    {
        this.transform.gameObject.SetActive(false);
    }

    public void BtnClickEvent(int nType)
    {
        // With no callback the result stays BOX_RET_Close, so the box always closes. A callback
        // that returns any other value keeps it open.
        int bRet = BOX_RET_RE.BOX_RET_Close;
        if (this.popBoxInfo.onClickEvent != null)
        {
            bRet = this.popBoxInfo.onClickEvent(nType);
        }

        if (bRet == BOX_RET_RE.BOX_RET_Close)
        {
            this.Hide();
        }

    }

    /// <summary>
    /// Replaces the stored info wholesale, which drops the previous dialog's callbacks. A null or
    /// empty title falls back to localized text 16. info.btnTitle must hold at least btnSize
    /// entries; a null or empty entry hides that button, so a box built from PopBoxInfo(title)
    /// alone shows no buttons.
    /// </summary>
    public void Show(PopBoxInfo info,int v = 0)
    {
        if (info.title == string.Empty || info.title == null)
        {
            info.title = LgManager.GetLgById(16);
        }
        this.popBoxInfo = info;

        
        titletext.text = info.title;
        UpdateDesText(info.des);
        

        for (int i = 0; i < PopBoxInfo.btnSize; i++)
        {
            Button btn = funcBtn[i];

            Text btntext = btn.transform.Find("Text").GetComponent<Text>();

            if (info.btnTitle[i] == string.Empty || info.btnTitle[i] == null)
            {
                btn.gameObject.SetActive(false);
            }
            else
            {
                btn.gameObject.SetActive(true);

                btntext.text = info.btnTitle[i];
            }
        }


        this.moneyText.gameObject.SetActive(info.isShowMoney);
        if (info.isShowMoney)
        {
            // The money line is localized text 13 formatted with localized text 14 and an empty
            // string as its two arguments.
            string str = LgManager.GetLgById(13);
            this.moneyText.text = string.Format(str, LgManager.GetLgById(14), string.Empty);
        }

        this.closebtn.gameObject.SetActive(info.isShowClose);

        this.numNode.gameObject.SetActive(info.IsShowNumBtn);
        if (info.IsShowNumBtn)
        {
            // The bounds are set before the value because Slider clamps its value to the current
            // range; otherwise curNum could be cut to the previous dialog's limits.
            this.numslider.minValue = this.popBoxInfo.minNum;
            this.numslider.maxValue = this.popBoxInfo.maxNum;
            this.numslider.value = this.popBoxInfo.curNum;
            UpdateNum();
        }
        


        Show();

    }

    /// <summary>
    /// Reads the slider itself rather than the argument and truncates toward zero (37.9 becomes
    /// 37). It then refreshes the label and passes the whole number to onNumClickEvent when one is
    /// set.
    /// </summary>
    public void OnSliderValueChange(float value)
    {
        this.popBoxInfo.curNum = (int)numslider.value;
        UpdateNum();

        if (this.popBoxInfo.onNumClickEvent != null)
        {
            this.popBoxInfo.onNumClickEvent(this.popBoxInfo.curNum);
        }
    }
}
