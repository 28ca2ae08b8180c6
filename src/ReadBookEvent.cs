/// <summary>
/// Shows one of two pop-ups depending on public fields read in Update, on days for which GetWhatDay
/// is nonzero. When isbiye is false, it shows a settlement box with addlearnvalue and addattrstr.
/// When isbiye is true, it shows a box built from schooltype. Either box's handler marks the event
/// done.
/// </summary>
public class ReadBookEvent : GameEvent
{
    public ReadBookEvent(int beginTime) : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_dushu;
    }

    public ReadBookEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_dushu;
    }

    /// <summary>
    /// addlearnvalue is shown as "+N" after text 119, and addattrstr follows the bracketed part of
    /// the settlement line.
    /// </summary>
    public int addlearnvalue;
    public string addattrstr = string.Empty;
    public bool isbiye;
    public SchoolType schooltype;


    public override bool Update(int day)
    {
        base.Update(day);
        //判断读书时间和结束日期
        int whatday = GetWhatDay(day);
        if (whatday == 0)
        {
            return false;
        }
        if (isbiye == false)
        {
            string str = string.Format("{0} +{1}", LgManager.GetLgById(119), addlearnvalue);
            PopBoxInfo info = new PopBoxInfo(string.Empty);
            info.btnTitle[0] = LgManager.GetLgById(145);
            info.title = LgManager.GetLgById(144);
            info.isReport = false;
            info.des = string.Format("{0}\n({1}){2}", LgManager.GetLgById(143), str, addattrstr);//结算激励值
            info.onClickEvent = SchoolMonthSettlementBoxClick;
            Game.Instance.PopBox.Show(info);
        }
        else if (isbiye == true)
        {
            // The title text id is 23 plus the enum value, so a schooltype valued 2 uses text 25.
            // Text 28 is used for every type except School_daxue, which uses 29.
            int eventtitleid = 23+(int) schooltype;//读书毕业 宣布
            int eventdesid = 28;//小学毕业
            if (schooltype == SchoolType.School_daxue)
            {
                eventdesid = 29;//大学毕业
            }
            PopBoxInfo info = new PopBoxInfo(string.Empty);
            info.btnTitle[0] = LgManager.GetLgById(75);
            info.title = string.Format("{0}:{1}",PeopleInfoEnum.GetSchoolType(schooltype),LgManager.GetLgById(75));
            info.des = string.Format("{0}\n\n{1}", LgManager.GetEventDes(eventtitleid), LgManager.GetEventDes(eventdesid));
            info.onClickEvent = BoxClick;
            Game.Instance.PopBox.Show(info);
        }
        else
        {
            IsDone = true;
            return false;
        }


        return true;
    }
    /// <summary>
    /// 点击读书结算
    /// </summary>
    /// <returns></returns>
    protected int SchoolMonthSettlementBoxClick(int type)
    {
        Game.Instance.UpdateInfo();
        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }

    protected int BoxClick(int type)
    {
        // The info refresh happens only for type 0, but any type finishes the event.
        if (type == 0)
        {
            Game.Instance.UpdateInfo();
        }

        IsDone = true;
        return BOX_RET_RE.BOX_RET_Close;
    }
}
