/*
 * Notice of a relative's death. EndDay -1 keeps the event from ending by day. Update shows a box
 * with the kinship title, name and inherited money. The button's BoxClick marks the event done,
 * refreshes the game info and closes the box.
 */
using BigInteger2;

/// <summary>
/// 亲人去世
/// </summary>
public class RelativesDeathEvent : GameEvent
{
    public int targetPeoId;
    //继承的钱
    public BigInteger getmoney = new BigInteger(0);
    //1:配偶 2:子女 3:父母
    public int peotype;

    public RelativesDeathEvent() : base()
    {
        EndDay = -1;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo target = Game.GameDataManager.PeopleM.GetPeopleInfo(targetPeoId);

        // peotype 1 uses the spouse title for the player's sex, and 3 uses the parent title. 2 or
        // any other value falls back to child.
        ChengHuType chenghuType = ChengHuType.ChengHuType_zilv;
        if (peotype == 1)
        {
            chenghuType = PeopleInfoEnum.GetSpouseChengHu(self.Sex);
        }
        else if (peotype == 3)
        {
            chenghuType = PeopleInfoEnum.GetParentsChengHu(self, target);
        }

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = string.Empty;
        // The money goes in as a string, so MoneySplit can format a BigInteger of any size.
        info.des = string.Format(LgManager.GetEventDes(48), PeopleInfoEnum.GetChengHu(chenghuType), target.GetName(), GlobaleData.MoneySplit(getmoney.ToString()));
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info);
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return BOX_RET_RE.BOX_RET_Close;
    }
}
