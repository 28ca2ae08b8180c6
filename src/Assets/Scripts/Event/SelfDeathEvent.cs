/// <summary>
/// 玩家死亡
/// </summary>
public class SelfDeathEvent : GameEvent
{
    public SelfDeathEvent() : base()
    {
        // -1 keeps the event pending until BoxClick sets IsDone.
        EndDay = -1;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = string.Empty;
        // The message takes the player's name and age.
        info.des = string.Format(LgManager.GetEventDes(4), self.GetName(), self.Age());
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info);
        return true;
    }

    //进入生平界面
    protected int BoxClick(int type)
    {
        // Marks the event done and refreshes the info before the life-summary screen opens.
        IsDone = true;
        Game.Instance.UpdateInfo();
        Game.Instance.DeathUI.Show();
        return BOX_RET_RE.BOX_RET_Close;
    }
}
