/*
 * A popup for a titled message. Init looks up the title and context Text components under the
 * "plane" child and hides the panel, so it must run before either Show. The two-argument Show
 * fills in both texts and then makes the panel visible above its siblings.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text contextText;

    public void Init()
    {
        var planeTransform = transform.Find("plane");
        titleText = planeTransform.Find("title").GetComponent<Text>();
        contextText = planeTransform.Find("context").GetComponent<Text>();
        Hide();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);

        // Moving the panel to the last sibling draws it on top of the other UI under the same
        // parent.
        transform.SetAsLastSibling();

    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="title">为空默认  提示</param>
    /// <param name="context"></param>
    public void Show(string title, string context)
    {
        // Only an exact empty string gets the localized default title; a null title is assigned
        // unchanged.
        if(title == string.Empty)
        {
            title = LgManager.GetLgById(64);
        }
        titleText.text = title;
        contextText.text = context;
        Show();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void CloseClick()
    {
        Hide();
    }
}
