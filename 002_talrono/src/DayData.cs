using System;
using System.Linq;
using UnityEngine;

#region 某天签到状态
public static class DayData
{
    public static QDDayState getCurDayState( int itemDay)
    {
        DateTime dt = DateTime.Now;
        // The month length is taken on each call, so a game left running into the next month
        // checks that month's days.
        int dayCount = DateTime.DaysInMonth( dt.Year , dt.Month );
        if (itemDay <= 0 || itemDay > dayCount)
        {
            return QDDayState.empt;
        }
        // Claimed is checked before the time window, so a claimed day never shows as claimable.
        if (DataManager.qianDaoList.Contains( itemDay) )
        {
            return QDDayState.hasQianDao;
        }
        // Claimable strictly between 05:10 that day and 05:00 the next, e.g. day 6 from 05:10 on
        // the 6th to 05:00 on the 7th.
        DateTime current = new DateTime( dt.Year , dt.Month , itemDay , 05 , 10 , 0 );
        DateTime selected = new DateTime( dt.Year , dt.Month , itemDay, 05 , 00 , 0 );
        selected = selected.AddDays( 1 );

        if (itemDay == 6 )
        {
            Debug.Log( current );
            Debug.Log( selected );
        }
        if (dt < selected && dt > current)
        {
            return QDDayState.canQianDao;
        }
       
        return QDDayState.canotQianDao ;
    }
}
#endregion
