/*
 * A code-entry panel: Init caches the key text and input field and hides the panel. BtnClickEvent
 * checks the typed code against the key index from ChengJiuM. On success it stores the code, hides
 * the function UI's remove node, refreshes the game and closes; on failure it shows an error and
 * stays open.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveadsUI : MonoBehaviour,IUIManager 
{
    private Text keyText;
    private InputField inputfield;
    [SerializeField]
    private Image bgnode;
    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }
    public void Init()
    {
        Transform tmpNode = transform.Find("plane").transform;
        keyText = tmpNode.Find("key").GetComponent<Text>();

        Transform inputNode = tmpNode.Find("inputNode").transform;
        inputfield = inputNode.Find("InputField").GetComponent<InputField>();

        Transform btnListNode = tmpNode.Find("btnlist").transform;


        this.Hide();

    }

    void UdpateInfo()
    {
        keyText.text = string.Empty;
    }

    public void Show()
    {}

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }
    void Start()
    {
    }

    /// <summary>
    /// Any button other than 0 just closes; button 0 with an empty field does nothing.
    /// </summary>
    public void BtnClickEvent(int nType)
    {
        if (nType != 0)
        {
            this.Hide();
            return;
        }

        if (nType == 0)
        {
            if (inputfield.text == string.Empty)
            {
                return;
            }
        }
        int nState = 0;
        int tmpID = Game.GameDataManager.ChengJiuM.GetKeyIndex();
        string str = inputfield.text;
        bool tmpbool = GlobaleData.IsVaildCDK(tmpID, str);
        if (tmpbool)
        {
            Game.GameDataManager.ChengJiuM.UpdateCDKey(str);
            Game.Instance.LogTextUI.Show("激活成功！", LogType.LogType_good);

            Game.Instance.FuncUI.IsShowRemoveNode = false;
            Game.Instance.UpdateInfo();
        }
        else
        {
            nState = -1;
            Game.Instance.LogTextUI.Show("激活码错误！", LogType.LogType_error);
        }

        // nState stays 0 only after a valid code, so a wrong code leaves the panel open for
        // another try.
        if (nState == 0)
        {
            this.Hide();
        }
    }

}
