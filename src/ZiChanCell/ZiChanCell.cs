/*
 * One asset entry button. Its owner sets IsGet, KeyIndex and Title, then UpdateInfo copies them
 * onto the child "get" marker's visibility and the "Text" label. ClickEvent passes the cell itself
 * to onClickCallBack.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void MyClickCellDelegate(ZiChanCell cell);
public class ZiChanCell : MonoBehaviour
{

    //get show
    public bool IsGet { get; set; }

    //keyIndex
    public int KeyIndex { get; set; }

    //标题
    public string Title { get; set; }

    public MyClickCellDelegate onClickCallBack;

    public void UpdateInfo()
    {
        var getTransform = this.transform.Find("get");
        getTransform.gameObject.SetActive(IsGet);

        var text = this.transform.Find("Text").GetComponent<Text>();
        text.text = Title;
    }

    /// <summary>
    /// Passing the cell itself lets one handler serve every cell and read KeyIndex to tell them
    /// apart.
    /// </summary>
    public void ClickEvent()
    {
        if(onClickCallBack != null)
        {
            onClickCallBack(this);
        }
        Debug.Log("click zhichancell");
    }
}
