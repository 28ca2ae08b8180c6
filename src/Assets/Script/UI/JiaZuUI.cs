/*
 * Displays a family tree panel. Init prepares the tree child and hides the panel. Show refreshes
 * the tree and fills a summary line from the tree's age, layer count and people count. Hide clears
 * the tree's data, so each Show rebuilds it from scratch.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiaZuUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titletext;
    [SerializeField]
    private Text destext;
    [SerializeField]
    private Text numText;
    private JiaZuCellInfo selDateInfo;

    [SerializeField]
    private JiaZuTree jiazutreenode;
    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        jiazutreenode.Init();
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo(true);

        titletext.text = LgManager.GetLgById(537);
        destext.text = LgManager.GetLgById(538);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        jiazutreenode.ClearData();
    }

    private void UpdateInfo(bool b)
    {
        // The tree must be refreshed first, because jiazuage, totallayernum and totalpeonum are
        // read from it right after.
        jiazutreenode.UpdateInfo();

        int age = jiazutreenode.jiazuage;
        int totalLayer = jiazutreenode.totallayernum;
        int totalPeoNum = jiazutreenode.totalpeonum;

        // The text for id 453 receives age, layers and people as arguments {0}, {1} and {2}.
        numText.text = string.Format(LgManager.GetLgById(453), age, totalLayer, totalPeoNum);
    }

    public void BackClick()
    {
        // Refreshes the main game display before the panel closes.
        Game.Instance.UpdateInfo();
        Hide();
    }
}
