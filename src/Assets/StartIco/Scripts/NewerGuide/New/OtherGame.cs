/*
 * Builds a set of cells advertising other games, one for each GameType value from GameType_kjxxl
 * up to but not including GameType_count. InitInfo creates the cells only once. Each cell is
 * instantiated from cellPrefab, given its label, icon file and three links by BuilderGameCell,
 * parented under this object and then asked to draw itself. Opening a link is left to
 * OtherGameCell.ClickEvent.
 */
using UnityEngine; using System; using System.Collections.Generic; using System.Collections; using System.Text; using System.IO; using UnityEngine.UI;

public class OtherGame : MonoBehaviour
{
    [SerializeField]
    private OtherGameCell cellPrefab;

    /// <summary>
    /// Holds the created cells; a non-empty list is what marks the set as built.
    /// </summary>
    private List<OtherGameCell> cellList = new List<OtherGameCell>();
    public void InitInfo()
    {
        // Returns early after the first build, so repeated calls do not add duplicate cells.
        if (0 < cellList.Count)
        {
            return;
        }

        // Steps through the enum by integer value, so every value in the range gets a cell. A
        // value with no case in BuilderGameCell still gets one, with the text fields it copied
        // from the prefab.
        for (GameType gameType = GameType.GameType_kjxxl; gameType < GameType.GameType_count; gameType++)
        {
            AddCell(gameType);
        }
    }


    private void AddCell(GameType type)
    {
        OtherGameCell cell = GameObject.Instantiate<OtherGameCell>(this.cellPrefab);
        // The fields are filled before UpdateInfo runs because UpdateInfo reads gamename and
        // iconfile to set the label and the sprite.
        this.BuilderGameCell(type, cell);
        cell.transform.SetParent(this.transform);
        // SetParent keeps the world transform by default, which can change local scale under a
        // scaled canvas. Resetting the scale to 1 afterwards gives each cell the prefab's size.
        cell.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        cell.UpdateInfo();

        cellList.Add(cell);
    }

    /// <summary>
    /// Fills a cell's descriptive fields from its game type. gamename is the label and iconfile is
    /// a sprite name under the othergame Resources folder. url_tap, url_haoyou and url_ios are the
    /// per-platform links that OtherGameCell.ClickEvent chooses between.
    /// </summary>
    public void BuilderGameCell(GameType type, OtherGameCell cell)
    {
        switch (type)
        {
            // Each case sets the same five fields. An icon name must match a sprite under
            // Resources/othergame or the cell's image gets no sprite, and an empty link field
            // makes ClickEvent fall back to url_tap.
            case GameType.GameType_kjxxl:
                {
                    cell.gamename = "空间想象力";
                    cell.iconfile = "icon";

                    cell.url_tap = "https://www.taptap.com/app/185818";
                    cell.url_haoyou = "https://www.3839.com/a/120631.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1483143971";
                }
                break;
            case GameType.GameType_kjxxl2:
                {
                    cell.gamename = "空间想象力2";
                    cell.iconfile = "icon";

                    cell.url_tap = "https://www.taptap.com/app/189854";
                    cell.url_haoyou = "https://www.3839.com/a/122338.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1510085311";
                }
                break;

            case GameType.GameType_yibixiao:
                {
                    cell.gamename = "一笔消";
                    cell.iconfile = "icon-9";

                    cell.url_tap = "https://www.taptap.com/app/195702";
                    cell.url_haoyou = "https://www.3839.com/a/125000.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1524013286";
                }
                break;
            case GameType.GameType_litijihe6:
                {
                    cell.gamename = "立体几何6";
                    cell.iconfile = "icon-8";

                    cell.url_tap = "https://www.taptap.com/app/185877";
                    cell.url_haoyou = "https://m.3839.com/a/120674.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1499655537";
                }
                break;
            case GameType.GameType_lifangqishi:
                {
                    cell.gamename = "立方骑士";
                    cell.iconfile = "icon-7";

                    cell.url_tap = "https://www.taptap.com/app/192597";
                    cell.url_haoyou = "https://www.3839.com/a/123477.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1517143992";
                }
                break;
            case GameType.GameType_heibaidiedai:
                {
                    cell.gamename = "黑白迭代";
                    cell.iconfile = "icon-6";

                    cell.url_tap = "https://www.taptap.com/app/193118";
                    cell.url_haoyou = "https://www.3839.com/a/123697.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1518265080";
                }
                break;
            case GameType.GameType_liusemipan:
                {
                    cell.gamename = "六色谜盘";
                    cell.iconfile = "icon-5";

                    cell.url_tap = "https://www.taptap.com/app/193639";
                    cell.url_haoyou = "https://www.3839.com/a/123936.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1519249302";
                }
                break;
            case GameType.GameType_renshengzhilu:
                {
                    cell.gamename = "人生之路";
                    cell.iconfile = "icon-4";

                    cell.url_tap = "https://www.taptap.com/app/196326";
                    cell.url_haoyou = "https://www.3839.com/a/125302.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1526041439";
                }
                break;
            case GameType.GameType_fanhkuaiguiwei:
                {
                    cell.gamename = "方块归位";
                    cell.iconfile = "icon-10";

                    cell.url_tap = "https://www.taptap.com/app/193118";
                    cell.url_haoyou = "https://www.3839.com/a/125804.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1527898938";
                }
                break;
            case GameType.GameType_zhixingyingjkiu:
                {
                    cell.gamename = "智行营救";
                    cell.iconfile = "icon-3";

                    cell.url_tap = "https://www.taptap.com/app/195941";
                    cell.url_haoyou = "https://www.3839.com/a/125078.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1525074281";
                }
                break;
            case GameType.GameType_shuzimiti:
                {
                    cell.gamename = "数字谜题";
                    cell.iconfile = "icon-2";

                    cell.url_tap = "https://www.taptap.com/app/188998";
                    cell.url_haoyou = "https://www.3839.com/a/121948.htm";
                    cell.url_ios = "https://apps.apple.com/cn/app/id1507406166";
                }
                break;
            // Types without a case leave the cell untouched; this includes GameType_count, which
            // the loop never reaches.
            default:
                break;
        }

        
        
    }

}
