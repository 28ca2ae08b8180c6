/*
 * Lets the player stake a percentage of their own deposit on an even-odds roll. DuBoClick opens a
 * number box running from 1 to 100 and starting at 10. StakeChange redraws the stake text as the
 * number changes. On confirm, DuBoBoxClick recomputes the stake from the box's current number and
 * adds or subtracts it. It then logs and reports the result and refreshes the deposit line.
 */
using UnityEngine;
using UnityEngine.UI;
using BigInteger2;

/// <summary>
/// 赌博界面：押上存款的一部分，输赢各半
/// </summary>
public class DuBoUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text desText;

    [SerializeField]
    private Image bgnode;

    public void SetBgColor(Color bgcolor)
    {
        bgnode.color = bgcolor;
    }

    public void Init()
    {
        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();

        UpdateInfo();

        titleText.text = Game.Instance.IsEnglish() ? "Casino" : "赌场";
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    void UpdateInfo()
    {
        BigInteger deposit = Game.GameDataManager.FamilyM.GetSelfDeposit();
        desText.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(deposit.ToString()));
    }

    // 押注的金额 (存款的百分比)
    BigInteger GetStake(int rate)
    {
        BigInteger deposit = Game.GameDataManager.FamilyM.GetSelfDeposit();
        // Multiplying before dividing keeps precision: a deposit of 1234 at rate 10 gives 12340 /
        // 100 = 123.
        return (deposit * rate) / 100;
    }

    string GetStakeDes(int rate)
    {
        string format = Game.Instance.IsEnglish() ? "Stake {0}% of the deposit: {1}" : "押上存款的{0}%：{1}";
        return string.Format(format, rate, GlobaleData.MoneySplit(GetStake(rate).ToString()));
    }

    public void DuBoClick()
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        if (!familyM.IsCanClick(true))
        {
            return;
        }
        // A deposit of at least 1 is required to open the box, and tips is true.
        if (!familyM.SelfDespotIsEnough(1, true))
        {
            return;
        }

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = titleText.text;
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.btnTitle[1] = LgManager.GetLgById(11);
        info.isReport = false;
        info.isShowClose = false;
        info.IsShowNumBtn = true;
        info.minNum = 1;
        info.maxNum = 100;
        info.curNum = 10;
        // The description is built from the starting number so that the opening text matches the
        // default stake.
        info.des = GetStakeDes(info.curNum);
        info.onClickEvent = DuBoBoxClick;
        info.onNumClickEvent = StakeChange;
        Game.Instance.PopBox.Show(info);
    }

    public int StakeChange(int rate)
    {
        Game.Instance.PopBox.UpdateDes(GetStakeDes(rate));
        return 0;
    }

    public int DuBoBoxClick(int type)
    {
        if (type != 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        FamilyManager familyM = Game.GameDataManager.FamilyM;
        // The stake is worked out again from the deposit at confirm time rather than taken from
        // the text shown.
        BigInteger stake = GetStake(Game.Instance.PopBox.GetCurNum());
        // A small deposit can round to a zero stake: 5 at 10% gives 50 / 100 = 0, so the box
        // closes with no bet.
        if (stake <= 0)
        {
            return BOX_RET_RE.BOX_RET_Close;
        }

        string content;
        // Unity's integer Random.Range excludes the maximum, so 50 of the 100 values, 0 to 49,
        // win.
        if (Random.Range(0, 100) < 50)
        {
            familyM.AddSelfMoney(stake, BillType.BillType_othershouru);
            content = titleText.text + string.Format(LgManager.GetLgById(350), GlobaleData.MoneySplit(stake.ToString()));
            Game.Instance.LogTextUI.Show(content, LogType.LogType_good);
        }
        else
        {
            // A loss is billed as BillType_dailylife, while a win is billed as
            // BillType_othershouru.
            familyM.AddSelfMoney(-stake, BillType.BillType_dailylife);
            content = titleText.text + string.Format(LgManager.GetLgById(351), GlobaleData.MoneySplit(stake.ToString()));
            Game.Instance.LogTextUI.Show(content, LogType.LogType_error);
        }
        Game.GameDataManager.AddReport(content);
        UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
