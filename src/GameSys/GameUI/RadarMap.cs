/*
 * Draws a radar chart as a UGUI mesh: attrPoint spokes from the center, rings at 25, 50, 75 and
 * 100 percent of radius, and, for each added series, a filled polygon with an outline. AddDatas
 * and Clear change the stored series and mark the vertices dirty, so OnPopulateMesh rebuilds
 * everything from scratch. Lines become quads through SetVerts and GetRect; fills become
 * triangles. Both are collected in lists and pushed into the VertexHelper at the end of each
 * rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RadarMap : Graphic {

    [Header("坐标轴显示属性")]
    public float bglineWidth = 2;
    public float datalineWidth = 3;
    /// <summary>
    /// Each entry is one series, and only the x of each Vector2 is read, as the value for the spoke
    /// with the same index.
    /// </summary>
    List<Vector2[]> datas = new List<Vector2[]>();
    public Color axleColor = Color.white;

    [Space]
    [Header("背景线")]
    public Color bglineColor = Color.black;

    [Header("数据线")]
    public Color datelineColor = Color.blue;

    [Header("属性点")]
    public int attrPoint = 5;

    [Header("半径")]
    public int radius = 100;

    /// <summary>
    /// Scratch lists, cleared and refilled on each mesh rebuild.
    /// </summary>
    List<UIVertex> tTriangleList = new List<UIVertex>();
    List<UIVertex[]> tQuadList = new List<UIVertex[]>();
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();

        tTriangleList.Clear();
        tQuadList.Clear();

        DrawBgLine(vh);
        DrawDataLine(vh);

        // All fill triangles are added before any quad, so the background lines and outlines come
        // after the fills in the mesh.
        vh.AddUIVertexTriangleStream(tTriangleList);
        for (int i = 0; i  < tQuadList.Count; i++)
        {
            vh.AddUIVertexQuad(tQuadList[i]);
        }
    }


    /// <summary>
    /// 绘制背景坐标
    /// </summary>
    /// <param name="vh"></param>
    private  void DrawBgLine(VertexHelper vh)
    {
        // Spokes from the center to each point, at full width and color.
        for (int i = 0 ; i < attrPoint;i++)
        {
            UIVertex[] verts = new UIVertex[4];
            for (int j = 0; j < verts.Length; j++)
            {
                verts[j].color = bglineColor;
            }
            SetVerts(Vector2.zero, GetPosbyIndex(i), bglineWidth, verts);
            tQuadList.Add(verts);
        }
        // Inner rings at 25, 50 and 75 percent use half width; Color times 0.5 also halves alpha,
        // so they are fainter.
        for (int i = 0; i < attrPoint; i++)
        {
            UIVertex[] verts = new UIVertex[4];
            for (int j = 0; j < verts.Length; j++)
            {
                verts[j].color = bglineColor * 0.5f;
            }
            SetVerts(GetPosbyIndex(i) * 0.25f, GetPosbyIndex((i+1)% attrPoint) * 0.25f, bglineWidth * 0.5f, verts);
            tQuadList.Add(verts);
        }
        for (int i = 0; i < attrPoint; i++)
        {
            UIVertex[] verts = new UIVertex[4];
            for (int j = 0; j < verts.Length; j++)
            {
                verts[j].color = bglineColor * 0.5f;
            }
            SetVerts(GetPosbyIndex(i) * 0.5f, GetPosbyIndex((i + 1) % attrPoint) * 0.5f, bglineWidth * 0.5f, verts);
            tQuadList.Add(verts);
        }
        for (int i = 0; i < attrPoint; i++)
        {
            UIVertex[] verts = new UIVertex[4];
            for (int j = 0; j < verts.Length; j++)
            {
                verts[j].color = bglineColor * 0.5f;
            }
            SetVerts(GetPosbyIndex(i) * 0.75f, GetPosbyIndex((i + 1) % attrPoint) * 0.75f, bglineWidth * 0.5f, verts);
            tQuadList.Add(verts);
        }
        // The outer ring at full radius uses full width and color.
        for (int i = 0; i < attrPoint; i++)
        {
            UIVertex[] verts = new UIVertex[4];
            for (int j = 0; j < verts.Length; j++)
            {
                verts[j].color = bglineColor;
            }
            SetVerts(GetPosbyIndex(i), GetPosbyIndex((i + 1) % attrPoint), bglineWidth, verts);
            tQuadList.Add(verts);
        }
    }

    /// <summary>
    /// 绘制数据坐标
    /// </summary>
    /// <param name="vh"></param>
    private void DrawDataLine(VertexHelper vh)
    {

        // Each value is clamped to the range 0 to maxv and scales its spoke, e.g. with maxv 100, x
        // 150 gives rate 1, x 40 gives 0.4 and x -5 gives 0.
        int maxv = GlobaleData.PeoAttrMax();
        foreach (var data in datas)
        {

            Vector2[] posdatas = new Vector2[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                float v = data[i].x;
                v = Mathf.Max(0, v);
                v = Mathf.Min(maxv, v);
                float rate = v / maxv;
                posdatas[i] = GetPosbyIndex(i) * rate;
            }

            int count = posdatas.Length;

            // One array is reused for every triangle; UIVertex is a struct, so each Add copies the
            // values and later writes don't change what was added.
            UIVertex[] verts = new UIVertex[3];
            for (int i =0; i < count;i++)
            {
                Color dlinecolor = new Color(datelineColor.r, datelineColor.g, datelineColor.b, datelineColor.a * 0.95f);
                verts[0].color = dlinecolor;
                verts[1].color = dlinecolor;
                verts[2].color = dlinecolor;

                // A fan from the center to each pair of neighbouring points, wrapping the last
                // point back to the first.
                verts[0].position = Vector2.zero;
                verts[1].position = posdatas[(i+1)% count];
                verts[2].position = posdatas[i];
                tTriangleList.Add(verts[0]);
                tTriangleList.Add(verts[1]);
                tTriangleList.Add(verts[2]);
            }

            // The outline joins the same points with quads of width datalineWidth.
            for (int i = 0; i < count; i++)
            {
                UIVertex[] verts2 = new UIVertex[4];
                for (int j = 0; j < verts2.Length; j++)
                {
                    Color dlinecolor = new Color(datelineColor.r, datelineColor.g, datelineColor.b, datelineColor.a * 0.99f);
                    verts2[j].color = dlinecolor;
                }
                SetVerts(posdatas[i], posdatas[(i + 1) % count], datalineWidth, verts2);
                tQuadList.Add(verts2);
            }
        }
    }

    /// <summary>
    /// 获得索引的坐标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private Vector2 GetPosbyIndex(int index)
    {
        // Points go clockwise from straight up. With attrPoint 5 the step is 72 degrees, so index
        // 4 turns 360 degrees and lands at (0, radius), and index 0 turns 72 degrees.
        float angle = 360.0f / attrPoint;
        return Quaternion.Euler(0, 0, -angle * (index + 1)) * Vector3.up * radius;
    }


    /// <summary>
    /// Stores the corners as start+, start-, end-, end+, so the quad runs around its edge instead
    /// of crossing itself.
    /// </summary>
    private static void SetVerts(Vector2 _start, Vector2 _end, float _width, UIVertex[] _verts)
    {
        Vector2[] _rect = GetRect(_start, _end, _width);
        _verts[0].position = _rect[0];
        _verts[1].position = _rect[1];
        _verts[2].position = _rect[3];
        _verts[3].position = _rect[2];
    }

    /// <summary>
    /// 增加数据
    /// </summary>
    /// <param name="datas"></param>
    public void AddDatas(Vector2[] datas)
    {
        // Stores the array by reference, so edits to it appear on the next rebuild.
        this.datas.Add(datas);
        this.SetVerticesDirty();
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        datas.Clear();
        this.SetVerticesDirty();
    }
    public void Refresh()
    {
        // Unlike AddDatas and Clear, this also marks layout and material dirty.
        this.SetAllDirty();
    }
    /// <summary>
    /// 获得矩形向量
    /// </summary>
    /// <param name="_start">线段起点</param>
    /// <param name="_end">线段终点</param>
    /// <param name="_width">线宽</param>
    /// <returns></returns>
    public static Vector2[] GetRect(Vector2 _start, Vector2 _end, float _width)
    {
        // Each endpoint is pushed width to both sides, so the drawn line is 2 times width thick.
        Vector2[] _rect = new Vector2[4];
        Vector2 _rDir = GetHorizontalDir(_end - _start); //水平方向
        _rect[0] = _start + _rDir * _width;//左上角
        _rect[1] = _start - _rDir * _width;//左下角
        _rect[2] = _end + _rDir * _width;//右上角
        _rect[3] = _end - _rDir * _width;//右下角
        return _rect;
    }
    /// <summary>
    /// 获得水平方向
    /// </summary>
    /// <param name="_dir"></param>
    /// <returns></returns>
    private static Vector2 GetHorizontalDir(Vector2 _dir)
    {
        // Turns the direction 90 degrees clockwise and normalizes it, e.g. (0,10) gives (1,0).
        return new Vector2(_dir.y, -_dir.x).normalized;
    }


}
