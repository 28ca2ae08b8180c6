/*
 * Lays out a family tree with one column per generation returned by GetJiaZuList. People are
 * stacked vertically and centred on row 0, and each person is linked to the node named by
 * TempTreeFrontID. UpdateInfo computes and caches every head position and line endpoint, then
 * sizes the scroll content through UIScrollViewNode and registers itself there. The scroll view
 * then calls UpdateByView, which hides all pooled heads and lines and redraws only those whose
 * positions fall inside the visible window. Heads and lines come from pools that reuse inactive
 * objects, and DelAllData destroys both pools.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Diagnostics;

//绘制节点
public class DrawHeadNode {
    //用于切换视野的时候再重新绘制
    public PeopleInfo peoInfo;
    /// <summary>
    /// UpdateByView sets this to the pooled card currently showing the person; it is null until
    /// first drawn and is not cleared when hidden.
    /// </summary>
    public HeadNode headnode;
    public Vector2 pos;
}

//绘制连接线
public class DrawLineNode {
    /// <summary>
    /// UpdateInfo leaves this null. pos1 is the linked node's right edge and pos2 this person's
    /// left edge, in tree-root coordinates.
    /// </summary>
    public RectTransform linenode;
    public Vector2 pos1;
    public Vector2 pos2;
}

public class JiaZuTree : MonoBehaviour {
    [SerializeField] private Transform linerootNode;
    [SerializeField] private Transform headrootNode;
    [SerializeField] private HeadNode headNodePrefab;
    [SerializeField] private RectTransform linePrefab;
    [SerializeField] private UIScrollViewNode scroviewnode;

    //------
    public int jiazuage; //开局家族年龄
    public int totallayernum; //家族代数
    public int totalpeonum; //家族中的人数

    [SerializeField] private Slider scaleSlider;
    [SerializeField] private Text sliderValue;

    //缓存绘图
    private Dictionary<int, DrawHeadNode> tempDrawHeadNodePosMap = new Dictionary<int, DrawHeadNode>();
    private List<DrawLineNode> tempLineNodePosList = new List<DrawLineNode>();
    private List<HeadNode> headnodelist = new List<HeadNode>();
    private List<RectTransform> linelist = new List<RectTransform>();

    /// <summary>
    /// With the spacings below, these give a grid pitch of 230 px per column and 210 px per row.
    /// </summary>
    private int headw = 130;
    private int headh = 170;

    private int rowSpace = 40; //行距
    private int colSpace = 100; //列距


    public void Init() {


    }

    /// <summary>
    /// Returns the first inactive pooled card, or instantiates a new one under headrootNode at
    /// scale 1. The caller must activate it, otherwise the next call returns the same card.
    /// </summary>
    private HeadNode GetHeadNode() {
        HeadNode headnode = null;
        for (int i = 0; i < headnodelist.Count; i++) {
            if (!headnodelist[i].gameObject.activeSelf) {
                headnode = headnodelist[i];
                return headnode;
            }
        }
        headnode = Instantiate<HeadNode>(headNodePrefab);
        headnode.transform.SetParent(headrootNode);
        headnode.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        headnodelist.Add(headnode);
        return headnode;
    }

    /// <summary>
    /// Same pooling as for heads, but new lines start inactive, so DrawLine must activate a line
    /// before the next GetLine or the same line would come back.
    /// </summary>
    private RectTransform GetLine() {

        RectTransform line = null;
        for (int i = 0; i < linelist.Count; i++) {
            if (!linelist[i].gameObject.activeSelf) {
                line = linelist[i];
                return line;
            }
        }
        line = Instantiate<RectTransform>(linePrefab);
        line.SetParent(linerootNode);
        line.localScale = new Vector3(1, 1, 1);
        line.gameObject.SetActive(false);

        linelist.Add(line);

        return line;
    }

    //获取在哪个位置画
    private Vector2 GetPos(float row, float col) {
        // Column maps to x and row to negative y; for example, row 1.5 and column 2 give (460,
        // -315).
        return new Vector2(col * (headw + colSpace), -row * (headh + rowSpace));
    }

    //缩放
    public void OnSliderValueChange(float value) {
        scroviewnode.ScaleView(scaleSlider.value);
    }
     
    //画线 
    private RectTransform DrawLine(Vector2 pos0, Vector2 pos1) {
        // The line sits at the midpoint with height equal to the segment length and width 3,
        // rotated so its long axis follows the segment. For pos0 (0,0) and pos1 (100,-100), dx and
        // dy are both 100, atan gives 45 degrees, and the sign stays positive because pos0 is not
        // lower.
        Vector2 pos = (pos0 + pos1) / 2f;
        float sqrX = Mathf.Abs(pos1.x - pos0.x);
        float sqrY = Mathf.Abs(pos1.y - pos0.y);
        float length = Mathf.Sqrt(sqrX * sqrX + sqrY * sqrY);
        RectTransform line = GetLine();

        line.gameObject.SetActive(true);
        Vector3 angle = line.localEulerAngles;
        // The int cast treats any vertical gap under 1 px as horizontal and rotates the line to
        // lie flat.
        if ((int)sqrY == 0) {
            angle.z = 90;
        } else {
            float tanX = Mathf.Atan(sqrX / sqrY); //返回弧度
            int num = 1;
            if (pos0.y < pos1.y)
                num = -1;
            angle.z = num * tanX * Mathf.Rad2Deg;
        }
        line.localEulerAngles = angle;
        line.anchoredPosition = pos;
        line.sizeDelta = new Vector2(3, length);
        return line;
    }

    //画头像节点
    private HeadNode DrawHeadNode(PeopleInfo info, Vector2 pos) {
        // The card is activated before UpdateInfo, which hides it again if info is null.
        HeadNode head = GetHeadNode();
        head.transform.gameObject.SetActive(true);
        RectTransform headrect = head.GetComponent<RectTransform>();
        headrect.anchoredPosition = pos;
        head.UpdateInfo(info, true);
        return head;
    }

    //重新监督一遍
    public void UpdateInfo() {
        // Destroying both pools here means UpdateByView instantiates fresh objects on the next
        // draw.
        DelAllData();

        Stopwatch watch = new Stopwatch();
        watch.Start();
        //start

        List<CellDataInfo> cellInfoList = new List<CellDataInfo>();
        // Each entry is cast to JiaZuCellInfo below and becomes one column, indexed by its
        // position in the list.
        Game.GameDataManager.GetJiaZuList(ref cellInfoList);

        watch.Stop();
        UnityEngine.Debug.Log(string.Format("生成家族树 时间: {0} ms", watch.ElapsedMilliseconds));

        Stopwatch rawDrawWhole = new Stopwatch();
        rawDrawWhole.Start();
        float maxX = 0; // 右边的x
        float minX = 0; //左边的x
        float maxY = 0; //最大高度
        float minY = 0; //最小高度
        totalpeonum = 0;
        jiazuage = 0;

        for (int i = 0; i < cellInfoList.Count; i++) {
            JiaZuCellInfo jizucell = (JiaZuCellInfo)cellInfoList[i];
            List<PeopleInfo> peolist = new List<PeopleInfo>();
            jizucell.GetPeopleList(ref peolist);


            if (jiazuage == 0 && 0 < peolist.Count) {
                int birthday = peolist[0].DateOfBirth;
                int diffday = Game.GameDataManager.Day - birthday;
                jiazuage = GlobaleData.GetTimeInfo(diffday).year;
            }

            //绘制家族
            int num = peolist.Count;
            // num people are centred on row 0. Three people give rows -1, 0 and 1; four give
            // -2+0.5, so -1.5, -0.5, 0.5 and 1.5.
            int row = -(num / 2);
            float startRow = row;
            if (num % 2 == 0) {
                startRow += 0.5f;
            }
            float row_1 = startRow; //人员节点行
            for (int j = 0; j < peolist.Count; j++) {
                PeopleInfo info = peolist[j];

                Vector2 pos = GetPos(row_1, i);
                row_1++;
                totalpeonum++;

                DrawHeadNode headnode = new DrawHeadNode();
                headnode.peoInfo = info;
                headnode.headnode = null;
                headnode.pos = pos;
                // Dictionary.Add throws if the same PeoPleID appears twice across generations.
                tempDrawHeadNodePosMap.Add(info.PeoPleID, headnode);

                // x is at least 0 because columns start at 0, so minX keeps its starting 0.
                if (maxX < pos.x)
                    maxX = pos.x;
                if (maxY < pos.y)
                    maxY = pos.y;
                if (pos.y < minY)
                    minY = pos.y;
            }
        }
        totallayernum = cellInfoList.Count;

        foreach (KeyValuePair<int, DrawHeadNode> pair in tempDrawHeadNodePosMap) {

            DrawHeadNode selfnode = pair.Value;

            // A value of 0, or an id not in this layout, draws no line for this person.
            int fatherid = pair.Value.peoInfo.TempTreeFrontID;
            DrawHeadNode headnode = null;
            if (fatherid != 0 && tempDrawHeadNodePosMap.TryGetValue(fatherid, out headnode)) {

                //绘制线条
                Vector2 pos1 = headnode.pos + new Vector2(headw * 0.5f, 0);
                Vector2 pos2 = selfnode.pos - new Vector2(headw * 0.5f, 0);

                //绘制连接线
                DrawLineNode linenode = new DrawLineNode();
                linenode.linenode = null;
                linenode.pos1 = pos1;
                linenode.pos2 = pos2;
                tempLineNodePosList.Add(linenode);
            }
        }

        //结束
        float headwide = headw;
        float headheight = headh;

        // The content gets two card sizes of margin beyond the extents and is never smaller than
        // the viewport; three columns give maxX 460 and a width of 460+260=720.
        float viewW = Mathf.Abs(maxX - minX) + 2 * headwide;
        float viewH = Mathf.Abs(maxY - minY) + 2 * headheight;

        Vector2 moreviewpos = scroviewnode.GetViewSize();

        viewW = Mathf.Max(viewW, moreviewpos.x);
        viewH = Mathf.Max(viewH, moreviewpos.y);
        UnityEngine.Debug.LogFormat("view w ={0} , h={1}", viewW, viewH);

        // The tree root sits one card width in from the left and halfway down the content, so row
        // 0 lines up with the vertical centre.
        Vector2 startpos2 = new Vector2(headwide, -viewH * 0.5f);

        //默认显示大小
        float factor = 1f;
        // Zoom is reset to 1 before UpdateShow, because UpdateByView divides scroll offsets by the
        // slider value.
        scaleSlider.value = factor;
        scroviewnode.ScaleView(factor);

        scroviewnode.jiazutree = this;
        // UpdateShow ends by calling back into UpdateByView, so the first visible slice is drawn
        // here.
        scroviewnode.UpdateShow(startpos2, viewW, viewH);

        rawDrawWhole.Stop();
        UnityEngine.Debug.Log(string.Format("绘制整个家族数 时间: {0} ms", rawDrawWhole.ElapsedMilliseconds));
    }

    //用于在切换视野的时候再重新绘制
    public Vector2 UpdateByView(Vector2 contentpos) {
        // The culling window is sized for the smallest zoom: the viewport is divided by the slider
        // minimum, so a 1000 px viewport at 0.5 spans 2000 px of tree. The window is then widened
        // by one pitch and shifted by the content offset divided by the current scale.
        Vector2 viewsize = scroviewnode.GetViewSize();
        float minvalue = scaleSlider.minValue;
        Vector2 maxview = viewsize / minvalue;

        UnityEngine.Debug.LogFormat("maxview = w*h ={0}*{1}", maxview.x, maxview.y);
        int hw = (int)(maxview.x / (headw + colSpace)) + 1; //横着最多的家族 数
        int hh = (int)(maxview.y / (headh + rowSpace)) + 1; //树高
        int num = hw * hh; //最多的显示个数

        // Everything is hidden first, then pooled objects are reused in dictionary order, so after
        // a scroll a card may show a different person.
        HideHeadNode();
        HideLineNode();

        float moveX = contentpos.x;
        float moveY = contentpos.y;
        float viewW1 = -(colSpace + headw);
        float viewW2 = viewW1 + maxview.x + (colSpace + headw);
        float viewh = maxview.y * 0.5f + (rowSpace + headh);
        float viewH1 = -viewh;

        float scale = scaleSlider.value;
        viewW1 = viewW1 - moveX / scale;
        viewW2 = viewW2 - moveX / scale;
        viewh = viewh - moveY / scale;
        viewH1 = viewH1 - moveY / scale;

        int index = 0;
        foreach (KeyValuePair<int, DrawHeadNode> pair in tempDrawHeadNodePosMap) {

            DrawHeadNode headnode = pair.Value;
            Vector2 pos = headnode.pos;
            if (viewW1 <= pos.x && pos.x <= viewW2 && viewH1 <= pos.y && pos.y <= viewh) {
                HeadNode head = this.DrawHeadNode(headnode.peoInfo, pos);//绘制节点    
                headnode.headnode = head;
                index++;
            }
        }

        int linenum = 0;
        for (int i = 0; i < tempLineNodePosList.Count; i++) {

            DrawLineNode drawline = tempLineNodePosList[i];
            Vector2 pos1 = drawline.pos1;
            Vector2 pos2 = drawline.pos2;

            // A line is drawn when either endpoint lies inside the window.
            if ((viewW1 <= pos1.x && pos1.x <= viewW2 && viewH1 <= pos1.y && pos1.y <= viewh) ||
                (viewW1 <= pos2.x && pos2.x <= viewW2 && viewH1 <= pos2.y && pos2.y <= viewh)) {
                this.DrawLine(pos1, pos2);
                linenum++;
            }
        }

        UnityEngine.Debug.Log(string.Format("总共头像数量 = {0} , 显示个数={1} ,(头像池数量：{2})", tempDrawHeadNodePosMap.Count, index, headnodelist.Count));
        UnityEngine.Debug.Log(string.Format("总共线条数量 = {0} , 显示条数={1},(线条池数量：{2})", tempLineNodePosList.Count, linenum, linelist.Count));

        // Always returns zero; UIScrollViewNode ignores the result.
        return new Vector2(0, 0);
    }

    private void HideHeadNode() {
        for (int i = 0; i < headnodelist.Count; i++) {
            headnodelist[i].gameObject.SetActive(false);
        }
    }

    private void HideLineNode() {
        for (int i = 0; i < linelist.Count; i++) {
            linelist[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the cached layout and destroys every pooled object, then empties the pool lists so
    /// that GetHeadNode and GetLine instantiate anew.
    /// </summary>
    private void DelAllData() {

        tempDrawHeadNodePosMap.Clear();
        tempLineNodePosList.Clear();

        for (int i = 0; i < headnodelist.Count; i++) {
            headnodelist[i].gameObject.SetActive(false);
            Destroy(headnodelist[i].gameObject);
            Destroy(headnodelist[i]);
        }
        headnodelist.Clear();

        for (int i = 0; i < linelist.Count; i++) {
            linelist[i].gameObject.SetActive(false);
            Destroy(linelist[i].gameObject);
            Destroy(linelist[i]);
        }
        linelist.Clear();
    }

    public void ClearData() {
        DelAllData();
    }

}
