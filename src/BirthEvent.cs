/*
 * Shows a one-button pop-up once the event runs and marks the event done when that button is
 * clicked. Update reads the date of BeginDay and the player's info, then calls the base update. It
 * fills an event text with that date, five random numbers and the player's name, and registers
 * BoxClick as the click handler.
 */
using UnityEngine;

public class BirthEvent : GameEvent
{
	public BirthEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_bornevent;
    }

    public BirthEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_bornevent;
    }

    public override bool  Update(int day)
    {
        // The date comes from BeginDay, not from the day argument, so the text always shows the
        // event's scheduled date.
        TimeInfo timeInfo = GlobaleData.GetTimeInfo(BeginDay);
        PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();

        base.Update(day);

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = LgManager.GetLgById(34);

        // Event text 7 is the default, and text 8 is used when the player's Sex is false; both get
        // the same format arguments in the same order.
        int eventdes = 7;
        string dateStr = string.Format(LgManager.GetLgById(20), timeInfo.month, timeInfo.day);
        // Unity's integer Random.Range excludes its upper bound, so these values run 0–23, 1–59,
        // 1–59, 4–7 and 1–8.
        int wake_update_time = UnityEngine.Random.Range(0, 24);
        int getup_time = UnityEngine.Random.Range(1, 60);
        int eatbreakfast_time = UnityEngine.Random.Range(1, 60);
        int dosomethingele_hour = UnityEngine.Random.Range(4, 8);
        int dosomethingele_min = UnityEngine.Random.Range(1, 9);

        if (selfInfo.Sex == false)
        {
            eventdes = 8;
        }

        info.des = string.Format(LgManager.GetEventDes(eventdes), 
            dateStr, 
            wake_update_time, 
            getup_time, 
            eatbreakfast_time,
            dosomethingele_hour,
            dosomethingele_min,
            selfInfo.GetName()
            );
        info.onClickEvent += this.BoxClick;
        info.isReport = false;
        Game.Instance.PopBox.Show(info);

        return true;
    }

    /// <summary>
    /// Any button finishes the event, because the type argument is ignored.
    /// </summary>
    protected int BoxClick(int type)
    {
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }


}
