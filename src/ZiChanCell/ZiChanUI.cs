/*
 * An asset collection screen with two sections, cars and shatan. Init builds one ZiChanCell per
 * item, using GlobaleData for the counts and LgManager for the names, and places each under its
 * section's Panel. Clicking a cell stores the type, index and item info, then opens a PopBox with
 * the price. ZiChanClick reads that stored state when a box button is pressed. Show refreshes each
 * cell's owned flag and each section's owned-count header.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZiChanUI : MonoBehaviour,IUIManager
{
    private Text carInfoText;
    private ZiChanCell[] carlist;
    private Text shaTanInfoText;
    private ZiChanCell[] shatanlist;

    [SerializeField]
    Transform listContent;

    [SerializeField]
    ZiChanCell zichancellPrefab;

    public void Init()
    {
        var car = listContent.Find("car");
        carInfoText = car.Find("text").GetComponent<Text>();
        var content = car.Find("Panel");
        int size = GlobaleData.GetCarSize();
        carlist = new ZiChanCell[size];
        for(int i = 0;i < size; i++)
        {
            // The loop index becomes KeyIndex, which later indexes both LgManager and
            // GameDataManager lookups for that item.
            int realIndex = i;
            var cinfo = LgManager.GetCarInfo(realIndex);
            var cell = Instantiate(zichancellPrefab);
            cell.KeyIndex = realIndex;
            cell.Title = cinfo.name;
            cell.IsGet = false;
            cell.transform.SetParent(content.transform);
            // SetParent keeps the world transform by adjusting localScale, so the scale is reset
            // to 1 to take the parent's scale.
            cell.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
            cell.onClickCallBack = CarCLick;
            carlist[i] = cell;
        }

        var shatan = listContent.Find("shatan");
        shaTanInfoText = shatan.Find("text").GetComponent<Text>();
        var shatanContent = shatan.Find("Panel");
        int shatanSize = GlobaleData.GetShaTanSize();
        shatanlist = new ZiChanCell[shatanSize];
        for(int i = 0;i < shatanSize; i++)
        {
            int realIndex = i;
            var chaninfo = LgManager.GetShaTaninfo(realIndex);

            var cell = Instantiate(zichancellPrefab);
            cell.KeyIndex = realIndex;
            cell.Title = chaninfo.name;
            cell.IsGet = false;
            cell.transform.SetParent(shatanContent.transform);
            cell.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            cell.onClickCallBack = ShanTanCLick;
            shatanlist[i] = cell;
        }
        Hide();

    }

    /// <summary>
    /// Type 0 marks a car and 1 marks shatan; ZiChanCellClick saves this into curZiChanType for
    /// ZiChanClick.
    /// </summary>
    public void CarCLick(ZiChanCell cell)
    {
        ZiChanCellClick(0, cell);
    }

    public void ShanTanCLick(ZiChanCell cell)
    {
        ZiChanCellClick(1,cell);
    }

    /// <summary>
    /// These fields are set by ZiChanCellClick and read by ZiChanClick, so they are valid only
    /// after a cell has been clicked.
    /// </summary>
    int curclickIndex;
    private CarCell curCarInfo;
    private ShaTanCell curShaTanInfo;

    private void ZiChanCellClick(int type,ZiChanCell cell)
    {
        string title = string.Empty;
        string des = string.Empty;

        string priceStr = string.Empty;
        bool isget = false;

        curZiChanType = type;

        if (type == 0)
        {
            var info = LgManager.GetCarInfo(cell.KeyIndex);
            curCarInfo = info;
            title = info.name;
            priceStr = LgManager.GetLgById(595) + ":" + GlobaleData.MoneySplit(info.Price()) + " (" + GlobaleData.MoneySplit(info.Price().ToString()) + ")";
            des = info.des + "\n>>>" + priceStr + "<<<";
            isget = Game.GameDataManager.IsGetCar(cell.KeyIndex);
        }
        else
        {
            var info = LgManager.GetShaTaninfo(cell.KeyIndex);
            curShaTanInfo = info;
            title = info.name;
            priceStr = LgManager.GetLgById(595) + ":" +GlobaleData.MoneySplit(info.Price()) + " (" + GlobaleData.MoneySplit(info.Price().ToString()) + ")";
            des = info.des + "\n>>>" + priceStr + "<<<";
            isget = Game.GameDataManager.IsGetShaTan(cell.KeyIndex);
        }

        curclickIndex = cell.KeyIndex;

        var popinfo = new PopBoxInfo(string.Empty);
        popinfo.title = title;
        popinfo.des = des;
        // An owned item gets a single-button box; an unowned one gets a different button label and
        // also a close button.
        if (isget)
        {
            popinfo.btnTitle[0] = LgManager.GetLgById(258);
        }
        else
        {
            popinfo.btnTitle[0] = LgManager.GetLgById(596);
            popinfo.isShowClose = true;
        }
        popinfo.isShowMoney = true;
        popinfo.isReport = false;
        popinfo.onClickEvent = ZiChanClick;
        Game.Instance.PopBox.Show(popinfo);
    }

    private int curZiChanType = 0;
    /// <summary>
    /// Callback from the PopBox. -1 closes. Ownership is read again here, so a change made while
    /// the box was open counts. An owned item closes on button 0. Every other case shows a
    /// localized error through LogTextUI and keeps the box open; for example, an unowned car with
    /// button 0 gives isget false and reaches that path.
    /// </summary>
    public int ZiChanClick(int type)
    {
        if(type == -1)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        bool isget = false;

        if (curZiChanType == 0)
        {
            isget = Game.GameDataManager.IsGetCar(curclickIndex);
        }
        else
        {
            isget = Game.GameDataManager.IsGetShaTan(curclickIndex);
        }

        if (isget && type == 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        long price = 0;
        int curStep = 500;
        string title = string.Empty;
        if (curZiChanType == 0)
        {
            price = curCarInfo.Price();
            curStep = 500;
            title = curCarInfo.name;
        }
        else
        {
            price = curShaTanInfo.Price();
            curStep = 1000;
            title = curShaTanInfo.name;
        }

        Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);



        return BOX_RET_RE.BOX_RET_NOClose;

    }

    /// <summary>
    /// Refreshing on each open shows any ownership changes made since the last time.
    /// </summary>
    public void Show()
    {
        this.gameObject.SetActive(true);

        transform.SetAsLastSibling();
        UpdateInfo();
    }


    public void UpdateInfo()
    {
        UpdateCarInfo();
        UpdateShatanInfo();
    }

    void UpdateCarInfo()
    {
        int tsize = Game.GameDataManager.GetTotalCarSize();
        // The owned total from GameDataManager and the section's cell count are the two format
        // arguments.
        carInfoText.text = string.Format(LgManager.GetLgById(597),tsize,carlist.Length);
        for (int i = 0; i < carlist.Length; i++)
        {
            // Index i matches the KeyIndex given in Init, so ownership lines up with the right
            // cell.
            carlist[i].IsGet = Game.GameDataManager.IsGetCar(i);
            carlist[i].UpdateInfo();
        }
    }

    void UpdateShatanInfo()
    {
        int tsize = Game.GameDataManager.GetTotalShaTanSize();
        shaTanInfoText.text = string.Format(LgManager.GetLgById(256), tsize, shatanlist.Length);
        for (int i = 0; i < shatanlist.Length; i++)
        {
            shatanlist[i].IsGet = Game.GameDataManager.IsGetShaTan(i);
            shatanlist[i].UpdateInfo();
        }
    }

    /// <summary>
    /// Only type 0 opens DuBoUI; any other value does nothing.
    /// </summary>
    public void DuBoClick(int type)
    {
        if (type == 0)
        {
            Game.Instance.DuBoUI.Show();
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
