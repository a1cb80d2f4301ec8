/*
 * One cell of the monthly sign-in calendar. init builds a QiandaoData for one day number, hides
 * the cell when that day is outside the current month, and otherwise shows the day and its
 * configured reward and lights the claimed or claimable marker. It returns the day's state so the
 * window can count signed days and find the cell that can be signed today. create only stores an
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class QianDaoItem : MonoBehaviour {
	public GameObject ok;
	public GameObject selobj;
    public Text dayView;
    public CommodityView commodity;

    public int itemIndex;

    /// <summary>
    /// Stays null until init runs, and isEmpt checks only that. An out-of-month cell still holds a
    /// QiandaoData whose state is empt.
    /// </summary>
    public QiandaoData data;
    public void create( int index)
    {
        itemIndex = index;
    }

    public QDDayState init( int day )
    {
        // QiandaoData looks up config only for days that are not empt, so config is null on the
        // empt path, which returns before reading it.
        data = new QiandaoData(day);
        if ( data.dayState == QDDayState.empt )
        {
            hide();
            return QDDayState.empt;
        }

        dayView.text = day.ToString();
        MyPackData pd = new MyPackData( data.config.number , data.config.commodity  );
        commodity.init( pd );

        // These run after commodity.init, so the count label's position and size are whatever is
        // set here.
        commodity.number.rectTransform.anchoredPosition = new Vector2( -5 , -55.8f );
        commodity.number.rectTransform.sizeDelta = new Vector2( 100 , 30 );

        // Only these two states touch the markers. For canotQianDao, ok and selobj stay as they
        // were.
        if ( data.dayState == QDDayState.hasQianDao )
        {
            setHasQiandaoState();
        }else if (  data.dayState == QDDayState.canQianDao)
        {
            setCanQianDaoState();
        }

        return data.dayState;
    }
    
    /// <summary>
    /// Writing dayState as well lets OnQianDao's check see this cell as claimed, so a second press
    /// does nothing.
    /// </summary>
    public void setHasQiandaoState()
    {
        data.dayState = QDDayState.hasQianDao;
        ok.SetActive(true);
    }
    public void setCanQianDaoState()
    {  
        selobj.SetActive(true);
    }
    /// <summary>
    /// selobj is left as it is.
    /// </summary>
    public void hide()
    {
        commodity.gameObject.SetActive( false );
		ok.SetActive( false );
        dayView.gameObject.SetActive(false);
    }

    public bool  isEmpt()
    {
        if ( data == null)
        {
            return true;
        }
        return false;

    }
}
