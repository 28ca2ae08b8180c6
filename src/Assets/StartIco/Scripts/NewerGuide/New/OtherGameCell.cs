/*
 * One entry in the other-games list: UpdateInfo writes gamename to its "name" child and loads its
 * icon sprite from Resources, and ClickEvent opens the link that matches the current platform.
 */
using UnityEngine; using System; using System.Collections.Generic; using System.Collections; using System.Text; using System.IO; using UnityEngine.UI;

public class OtherGameCell : MonoBehaviour
{
    private GameType gametype;



    public string gamename;
    public string iconfile;

    public string url_tap;
    public string url_haoyou;
    public string url_ios;

    public void UpdateInfo()
    {
        Text name = this.transform.Find("name").GetComponent<Text>();
        name.text = gamename;

        // The path is "othergame/" plus iconfile, so "icon-9" loads othergame/icon-9. A missing
        // resource yields a null sprite.
        string iconPath = string.Format("{0}{1}", "othergame/", iconfile);
        Sprite icon = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
        Image iconImage = this.transform.Find("icon").GetComponent<Image>();
        iconImage.sprite = icon;
    }



    public void ClickEvent()
    {
        MyPlatformType type = Game.Instance.PlatformType;
        string url = string.Empty;

        // Platform_Tap and Platform_4399 both use url_tap; a platform without a case leaves the
        // URL empty.
        switch (type)
        {
            case MyPlatformType.Platform_Tap:
                {
                    url = url_tap;
                }
                break;
            case MyPlatformType.Platform_Ios:
                {
                    url = url_ios;
                }
                break;
            case MyPlatformType.Platform_haouyou:
                {
                    url = url_haoyou;
                }
                break;
            case MyPlatformType.Platform_4399:
                {
                    url = url_tap;
                }
                break;
            default:
                break;
        }

        // An empty choice, whether from an unlisted platform or an empty field, falls back to
        // url_tap.
        if (url == string.Empty)
        {
            url = url_tap;
        }

        Application.OpenURL(url);
    }



}
