/*
 * Keeps a stamina and deposit bar up to date from Game.GameDataManager.FamilyM. Show activates the
 * bar and fills it once, and Unity then calls Update every frame while it is active, which refills
 * it. UpdateInfo leaves both texts as they were while FamilyM has no self info.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 子界面上方的浮动信息条（体力 存款）
/// </summary>
public class FlyUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text tilitext;          // 体力
    [SerializeField]
    private Text moneytext;         // 存款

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

    // 浮动条在自己的画布上，不改变界面层级
    public void Show()
    {
        transform.gameObject.SetActive(true);
        UpdateInfo();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    // 每帧刷新: 每个操作之后都显示现在的体力和存款
    void Update()
    {
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        if (familyM.SelfInfo == null)
        {
            return;
        }
        tilitext.text = string.Format("{0} {1}", LgManager.GetLgById(28), familyM.GetTiLi());
        moneytext.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(familyM.GetSelfDeposit().ToString()));
    }
}
