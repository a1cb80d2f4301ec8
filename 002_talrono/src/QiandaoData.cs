/*
 * Pairs a day's sign-in state from DayData with its reward config, looking the config up only for
 * in-month days.
 */
#region 每日配置


public class QiandaoData
{
    public qiandaoConfig config;
    public QDDayState dayState;
    public QiandaoData( int day)
    {
        dayState = DayData.getCurDayState( day );
        
        if ( dayState != QDDayState.empt )
        {
            config = qiandaoConfigLoader.GetConfig( day , true );
        }
    }

}
#endregion
