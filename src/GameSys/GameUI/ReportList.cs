/*
 * Shows the report texts from GetReportStr in a scroll view that creates cells only for visible
 * lines. InintData measures every text with the prefab and stores each line's top y in posyList,
 * then sizes the content. On every scroll event, UpdateScroView hides all pooled cells and
 * reassigns them to the lines in the visible window. Init must run before UpdateReport, and
 * posyList must be rebuilt whenever the report list changes, since both lists are indexed
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReportList  : MonoBehaviour
{
    ScrollRect scroview;
    RectTransform _scroviewRect;
    RectTransform _contentRect;
    private float totalHeight;

    [SerializeField]
    private Text celltextPrefab;
    private RectTransform celltextPrefabRect;
    int spaceY = 25;
    List<float> posyList = new List<float>();

    List<Text> cellList = new List<Text>();
    /// <summary>
    /// Rebuilds positions, sets the vertical normalized position to 0, which is the bottom, then
    /// redraws for the new content position.
    /// </summary>
    public void UpdateReport()
    {
      this.InintData();
        scroview.normalizedPosition = new Vector2(0, 0);
        this.OnScrollRectValueChange(Vector2.zero);

    }

    public void Init()
    {
        scroview = transform.GetComponent<ScrollRect>();
        //绑定滚动事件
        scroview.onValueChanged.AddListener(OnScrollRectValueChange);
        _scroviewRect = scroview.GetComponent<RectTransform>();
        _contentRect = scroview.content.GetComponent<RectTransform>();
        celltextPrefabRect = celltextPrefab.GetComponent<RectTransform>();
    }

    void HideAllCell()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
               cellList[i] .gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reuses the first inactive cell; since UpdateScroView hides all cells first, the pool only
    /// grows when more lines are visible than cells exist.
    /// </summary>
    Text GetCell()
    {
        Text tmpText = null;

        for (int i = 0; i < cellList.Count; i++)
        {
            if (!cellList[i].gameObject.activeSelf)
            {
                tmpText = cellList[i];
                return tmpText;
            }
        }
        tmpText = Object.Instantiate(celltextPrefab);
        tmpText.transform.SetParent(scroview.content.transform);

        RectTransform rectTransform = tmpText.GetComponent<RectTransform>();
        rectTransform.localScale = new Vector3(1, 1, 1);
        cellList.Add(tmpText);
        tmpText.gameObject.SetActive(true);
        return tmpText;
    }

     /// <summary>
     /// Lines stack downward from -10 with 25 between them, e.g. heights 30 and 40 give tops -10
     /// and -65, and a content height of 130. An empty list gives 0, which is raised to the
     /// viewport height.
     /// </summary>
     int  InintData()
    {
        List<ShowTextInfo> tmpList = Game.GameDataManager.GetReportStr();
        posyList.Clear();
        int total = tmpList.Count;
        totalHeight = 0;
        int tmpCount = tmpList.Count;

       float tmpstarty = 0;
        for (int i = 0; i < tmpCount; i++)
        {
            celltextPrefab.text = tmpList[i].showtext;
            LayoutRebuilder.ForceRebuildLayoutImmediate(celltextPrefabRect);
            float h = celltextPrefab.preferredHeight;

            
            if (i == 0)
            {
                float starty = -10;
                posyList.Add(starty);
                 tmpstarty = starty - h - spaceY;
            }
            else
            {
                posyList.Add(tmpstarty);
                tmpstarty = tmpstarty - h - spaceY;
            }
        }
        totalHeight = -tmpstarty;


        totalHeight = Mathf.Max(totalHeight, _scroviewRect .rect.height);
        _contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, totalHeight);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_contentRect);


        return total;
    }

    void OnScrollRectValueChange(Vector2 vect)
    {

        // Ignores the argument and reads the content's anchored y, so calls with Vector2.zero
        // still draw the current scroll position.
        float y = _contentRect.anchoredPosition.y;
        UpdateScroView(y);
    }

    public void UpdateScroView(float y)
    {
        this.HideAllCell();
        // A content y of 70 means the window spans -70 down to -70 minus the viewport height.
        float tmpVisibleStarty = -y;
        float tmpVisibleEndy = tmpVisibleStarty - _scroviewRect.rect.height;

        List<ShowTextInfo> tmpList = Game.GameDataManager.GetReportStr();
     
        int tmpCount = tmpList.Count;

        int index1 = 0;
        // Finds the first line whose top is at or below the window top and steps back one, so a
        // partly visible line above is drawn too; if none qualifies, drawing starts at 0.
        for (int i = 0; i < tmpCount; i++)
        {
            float tmpy = posyList[i];

            //超出下边界
            if (tmpVisibleStarty < tmpy)
            {
                continue;
            }
            else
            {
                index1 = i - 1;
                break;
            }
        }

        // Keeps the start index in range, including the -1 from stepping back at index 0.
        index1 = Mathf.Min(index1, tmpCount - 1);
        index1 = Mathf.Max(index1, 0);
        float tmpx = 10;
        // Stops at the first line whose top is below the window bottom, since later lines sit even
        // lower.
        for (int i = index1; i < tmpCount; i++)
        {
      

            float tmpy =posyList[i];
            //超出上边界
            if (tmpy < tmpVisibleEndy)
            {
                break;
            }

            Text cell = GetCell();
            cell.text = tmpList[i].showtext;
            HandleText(cell, tmpList[i].style);
            RectTransform rectTransform = cell.GetComponent<RectTransform>();
            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
            cell.gameObject.SetActive(true);

            rectTransform.anchoredPosition = new Vector2(tmpx, tmpy);
        }
    }

    void  HandleText(Text text, int style)
    {
        // Style 0 gets normal dark gray text; any other style gets bold, slightly darker text.
        if (style == 0)
        {
            text.color =  new Color(54/ 255f, 54/ 255f, 54/ 255f, 255/255f);
            text.fontStyle = FontStyle.Normal;
        }
        else
        {
            text.color = new Color(44/ 255f, 44 / 255f, 44/ 255f, 255/255f);
            text.fontStyle = FontStyle.Bold;
        }
    }



}
