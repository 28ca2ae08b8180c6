/*
 * Handles the player's own birthday. Update computes a cash gift from the player's deposit, or
 * from age when the deposit is too small, and shows a notice dated from the player's birth info.
 * On birthdays at ages 5, 10, 15 and so on, it also rolls a random attribute bonus and offers the
 * cash and bonus for watching an ad. BoxClick either ends the event or starts the ad, and
 * PlayAds_Get pays out only when the ad finishes. The money and list fields carry the reward from
 * Update to that callback.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
public class SelfBirthday : GameEvent
{
    bool isplayads = false;

    public SelfBirthday(int beginTime)
        : base(beginTime)
    {
        this.EndDay = -1;
        this.EventType = GameEventType.event_selfBirthday;
    }
    public SelfBirthday()
    {
        this.EndDay = -1;
        this.EventType = GameEventType.event_selfBirthday;
    }
    /// <summary>
    /// Gift amount worked out in Update and paid only in PlayAds_Get.
    /// </summary>
    private BigInteger2.BigInteger money = 0;
    /// <summary>
    /// Attribute bonuses rolled in Update and applied in PlayAds_Get; cleared before each roll.
    /// </summary>
    private System.Collections.Generic.List<PeoAttrInfo> list = new System.Collections.Generic.List<PeoAttrInfo>();
    public override bool  Update(int day)
    {
        base.Update(day);

        FamilyManager familyM = Game.GameDataManager.FamilyM;
        BigInteger2.BigInteger selfDeposit = familyM.GetSelfDeposit();
        PeopleInfo selfInfo = familyM.SelfInfo;
        TimeInfo birthInfo = selfInfo.GetBirthInfo();
        // A thirteenth of the deposit, rounded down to hundreds: a deposit of 130,550 gives
        // 10,042, then 10,000.
        money = selfDeposit / 13;
        money = (money / 100) * 100;
        // Any deposit below 1,300, including a negative one, rounds to zero here. At age 20 this
        // fallback draws from Range(21000, 42000), giving 21,000 to 41,999 before rounding down to
        // hundreds.
        if (money <= 0)
        {
            int nowAge = selfInfo.Age();
            int minMoney = (nowAge + 1) * 1000;
            int maxMoney = (nowAge + 1) * 2000;
            money = UnityEngine.Random.Range(minMoney, maxMoney);
            money = (money / 100) * 100;
        }

        // The 1,000,000 cap applies to both the deposit-based and the age-based amount.
        long maxGold = 1000000;
        if (maxGold < money)
        {
            money = maxGold;
        }

        PopBoxInfo popBoxInfo = new PopBoxInfo(string.Empty);
        popBoxInfo.title = LgManager.GetLgById(41);
        string str = string.Format(LgManager.GetLgById(20), birthInfo.month, birthInfo.day);
        int age = selfInfo.Age();
        // Only ages that are multiples of five, from 5 upward, get the ad offer.
        if (5 <= age && age % 5 == 0)
        {
            isplayads = true;
           
        }

        list.Clear();
        if (isplayads)
        {
            popBoxInfo.isShowClose = true;
            int attrIndex = UnityEngine.Random.Range(0, (int)PeoAttr.PeoAttr_count);
            // Any index below PeoAttr_count can be picked. Integer Range(1, 3) makes the bonus 1
            // or 2.
            PeoAttrInfo peoAttrInfo = new PeoAttrInfo((PeoAttr)attrIndex, UnityEngine.Random.Range(1, 3));
            list.Add(peoAttrInfo);
            string attrChangeStr = PeopleInfoEnum.PeoAttrChange(list, 0);

            popBoxInfo.btnTitle[0] = LgManager.GetLgById(421);
            popBoxInfo.des = string.Format(LgManager.GetEventDes(11), str, GlobaleData.MoneySplit(money.ToString())) + attrChangeStr;

        }
        else
        {
            // Without the ad offer, the notice shows only the date and nothing is granted, even
            // though money was computed.
            popBoxInfo.btnTitle[0] = LgManager.GetLgById(10);
            popBoxInfo.isShowClose = false;
            popBoxInfo.des = string.Format(LgManager.GetEventDes(47), str);
        }

        popBoxInfo.onClickEvent = this.BoxClick;
        Game.Instance.PopBox.Show(popBoxInfo, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        // A type of -1, or any click when no ad is offered, ends the event with no reward.
        if (type == -1 || !isplayads)
        {
            this.IsDone = true;
            Game.Instance.UpdateInfo();
            return BOX_RET_RE.BOX_RET_Close;
        }

        PalyAdsInfo palyAdsInfo = new PalyAdsInfo();
        palyAdsInfo.palyAdsCallBack = PlayAds_Get;
        AdsManager.Instance.PlayAds(palyAdsInfo);

        // The box stays up while the ad plays, and PlayAds_Get decides the outcome.
        return BOX_RET_RE.BOX_RET_NOClose;
    }

    public void PlayAds_Get(PalyAdsInfo palyAdsInfo)
    {
        // Any other ad state leaves IsDone false, hides nothing and grants neither money nor
        // attributes.
        if (palyAdsInfo.adsState == AdsState.AdsState_playOk)
        {
            this.IsDone = true;
            Game.Instance.PopBox.Hide();
            FamilyManager familyM = Game.GameDataManager.FamilyM;
            familyM.AddSelfMoney(money, BillType.BillType_othershouru);
            PeopleInfo selfInfo = familyM.SelfInfo;
            selfInfo.AddPeoAttr(list);
            Game.Instance.UpdateInfo();
        }
    }

}
