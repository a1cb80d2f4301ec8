/*
 * Monthly sign-in window. show lays the current month over a Monday-first grid of cells, lets each
 * cell work out its state, counts the signed days, and keeps the one claimable cell as taday.
 * OnQianDao claims that cell: it marks the cell, records the day in DataManager.qianDaoList, sends
 * reqQiandao, adds the reward to the pack and shows it. qianDaoDayCount drives three chest buttons
 * at 9, 18 and 27 days and two progress bars. The onGetJiangLi handlers claim the chests with cmd
 * 1 to 3 and config keys 32 to 34. preset rebuilds the 7 by 6 grid from the item template.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using talrono.evderex;

public class QianDaoWindow : MonoBehaviour , IPresetInspectorBtn
{
    public GameObject item;
    public Transform bg;
    public Text datetxt;
    public Text qiandaoDays;
    public Image dayPersent9;
    public Image dayPersent18;
    public BaoXiangBtn[] baoXiangBtns;
    public QianDaoItem[] items;
    public Button qiandaobtn;
    public GameObject qiandaobtnEff;

    /// <summary>
    /// The cell whose state was canQianDao at the last show. It is null when no cell matched.
    /// </summary>
    private QianDaoItem taday;
    /// <summary>
    /// Grid column of the 1st of the month, where 0 is Monday and 6 is Sunday.
    /// </summary>
    private int firstDayStartIndex=0;
    /// <summary>
    /// Signed days this month, counted in show and then incremented by OnQianDao.
    /// </summary>
    private int qianDaoDayCount = 0;

    public void show()
    {
        gameObject.SetActive( true);
        taday = null;
        {
           
            DateTime dt = DateTime.Now;

            DateTime firstDayOfMonth = new DateTime( dt.Year , dt.Month , 1 );
            // DayOfWeek numbers Sunday as 0 and Monday as 1. Subtracting 1 makes the grid
            // Monday-first, and Sunday wraps to the last column. For example, a month that starts
            // on Wednesday (3) gets index 2.
            if ( firstDayOfMonth.DayOfWeek == DayOfWeek.Sunday)
            {
                firstDayStartIndex = 6;
            }
            else 
            {
                firstDayStartIndex =(int)(firstDayOfMonth.DayOfWeek) -1;
            } 
      
            datetxt.text = dt.Year.ToString() + "年" + dt.Month + "月" ;

            qiandaobtn.interactable = false;
            qiandaobtnEff.SetActive( false );

            // Counts the cells that report hasQianDao.
            int ijk = 0;
            for (int i = 0; i <items.Length; i++)
            {
                // With firstDayStartIndex 2, cells 0 and 1 get days -1 and 0, and cell 2 gets day
                // 1. Out-of-range days come back empt and are hidden, as are cells past the
                // month's last day. The 42 cells cover the largest case of 6 leading cells plus 31
                // days.
                int realDay = i - firstDayStartIndex + 1;
                QDDayState st = items[i].init( realDay ) ;
                if ( st == QDDayState.hasQianDao )
                {
                    ijk++;
                }
                // DayData's time windows run from 05:10 on a day to 05:00 the next day, so they
                // never overlap and at most one cell matches. taday stays null when none does,
                // such as between 05:00 and 05:10.
                if ( st == QDDayState.canQianDao)
                {
                    qiandaobtn.interactable = true;
                    qiandaobtnEff.SetActive( true );
                    taday = items[i];
                }
            }

            qianDaoDayCount = ijk;
            qiandaoDays.text = ijk.ToString();
        }
      

        resetBaoXiang();
        setAwardProcess();

        // When ydct exists and hasShow is set, its parent object is turned off while this window
        // opens.
        if ( Main.self.ydct != null && Main.self.ydct.hasShow )
        {
            Main.self.ydct.transform.parent.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// dayPersent9 fills over days 9 to 18 and dayPersent18 over days 18 to 27. At 13 days the
    /// first bar is (13-9)/9 ≈ 0.44 and the second is 0. At 22 days the first is 1 and the second
    /// is 4/9 ≈ 0.44. Below 9 days both are 0.
    /// </summary>
    private void setAwardProcess()
    {
        var day = qianDaoDayCount;
        if ( day >= 9)
        {
            if ( day<18)
            {
                dayPersent9.fillAmount = (day - 9) / 9.0f;
                dayPersent18.fillAmount = 0;
            }else
            {
                dayPersent9.fillAmount = 1;
                if (day <27 )
                {
                    dayPersent18.fillAmount = ( day -18)/9.0f;
                }else
                {
                    dayPersent18.fillAmount = 1;
                }
               
            }
        }else
        {
            dayPersent9.fillAmount = 0;
            dayPersent18.fillAmount = 0;
        }
    }
    

    /// <summary>
    /// Each of the three chests is disabled below its threshold (9, 18, 27). At or above it, the
    /// chest shows claimed or claimable from DataManager.baoXiangLingquState at the same index.
    /// Both arrays need at least three entries.
    /// </summary>
    private void resetBaoXiang()
    {

        if (qianDaoDayCount >= 9 )
        {
            if ( DataManager.baoXiangLingquState[ 0] )
            {
                baoXiangBtns[ 0].setHasLingqu();
            }else
            {
                baoXiangBtns[ 0].setCanLingqu();
            }
        }else
        {
            baoXiangBtns[ 0].setDisable();
        }

        if (qianDaoDayCount >= 18)
        {
            if (DataManager.baoXiangLingquState[1])
            {
                baoXiangBtns[1].setHasLingqu();
            }
            else
            {
                baoXiangBtns[1].setCanLingqu();
            }
        }
        else
        {
            baoXiangBtns[1].setDisable();
        }

        if (qianDaoDayCount >= 27)
        {
            if (DataManager.baoXiangLingquState[2])
            {
                baoXiangBtns[2].setHasLingqu();
            }
            else
            {
                baoXiangBtns[2].setCanLingqu();
            }
        }
        else
        {
            baoXiangBtns[2].setDisable();
        }
    }
    public void hide()
    {
        gameObject.SetActive( false);
   }

    public void onCloseBtn()
    {
        hide();
    }


    /// <summary>
    /// Tests the calendar day of DateTime.Now, not the 05:10 to 05:00 window that getCurDayState
    /// uses.
    /// </summary>
    public bool hasDoQianDao()
    {
        if (  DataManager.qianDaoList.Contains( DateTime.Now.Day) )
        {
            return true;
        }
        return false;
    }
    
    public void OnQianDao()
    {
        // The button is made interactable only when show found a claimable cell, which is what
        // sets taday.
        if ( taday.data.dayState == QDDayState.canQianDao )
        {
            taday.setHasQiandaoState();
            // This call sees the count before the increment. The call after the increment sees the
            // new count, so reaching 9, 18 or 27 unlocks that chest at once.
            resetBaoXiang();
            qiandaobtn.interactable = false;

            qiandaobtnEff.SetActive( false );
            qianDaoDayCount++;
            qiandaoDays.text = qianDaoDayCount.ToString();
            // Recording the signed cell's day (its config key) lets getCurDayState report it as
            // claimed without a reload; before 05:10 that cell is yesterday's, not DateTime.Now.Day.
            DataManager.qianDaoList.Add( taday.data.config.key );
            resetBaoXiang();
            Main.self.mainpage.QDHD.enabled = false;

            Music.PlayAudioOnce( "ms/lingqu" , 0.1f);

            // The request carries an empty CommonCMD. The reward below is added locally right
            // after the send, without waiting on a reply.
            Net2.sendMSG(talrono.evderex.eCommand.reqQiandao, new CommonCMD());

            MyPackData mpd =  Main.self.pack.addCommodity( taday.data.config.commodity , taday.data.config.number);
            // Overwritten with the configured number, so the popup shows this claim's amount
            // whatever addCommodity put in the field.
            mpd.commodityNumber = taday.data.config.number;
            Main.self.popui.huoqutishi.show( new MyPackData[] { mpd } );
        }
    }
    /// <summary>
    /// Clears every child of bg, walking backward because destroying a child shifts the indices of
    /// those after it. It then places 42 copies of item at 100-unit steps. itemIndex = i + j*7
    /// numbers the cells row by row, matching show's column arithmetic. For example, i=2 and j=1
    /// give index 9 at (200, -100).
    /// </summary>
    public void preset()
    {
        for ( int k = bg.childCount - 1; k >= 0; k--)
        {
            Transform tt = bg.GetChild( k );
            if ( tt != bg.transform)
            {
                DestroyImmediate( tt.gameObject);
            }
        }

        items =  new QianDaoItem[ 7 * 6];
        Vector3 startPos = item.transform.position;
        for (int i=0;i < 7;i++)
        {
            for (int j = 0; j < 6; j++)
            {
                GameObject go = GameObject.Instantiate( item );
                go.SetActive( true);
                go.transform.SetParent( bg , false);
                RectTransform goTrans = (RectTransform)go.transform;
                goTrans.anchoredPosition = new Vector2( i * 100 , -j* 100 );

                QianDaoItem qd = go.GetComponent<QianDaoItem>();
                qd.itemIndex = i + j * 7;
                items[ qd.itemIndex] = qd;
            }
        }
    }

    

    /// <summary>
    /// Claims the first chest (the 9-day threshold in resetBaoXiang). It sends cmd 1, marks
    /// baoXiangLingquState[0] as claimed, and grants the reward from config key 32.
    /// </summary>
    public void onGetJiangLi5()
    {
        CommonCMD cmd = new CommonCMD();
        cmd.cmd = 1;

        Net2.sendMSG(eCommand.reqQDBaoXiang, cmd);
        baoXiangBtns[ 0].setLingquAnim();
        DataManager.baoXiangLingquState[ 0] = true;
        qiandaoConfig con = qiandaoConfigLoader.GetConfig( 32 , true);

        MyPackData mpd = Main.self.pack.addCommodity( con.commodity , con.number );

        Main.self.popui.huoqutishi.show( new MyPackData[] { mpd } );
        Music.PlayAudioOnce("ms/lingqu" , 0.1f);

    }
    /// <summary>
    /// Second chest (18 days): cmd 2, state index 1, config key 33.
    /// </summary>
    public void onGetJiangLi15()
    {
        CommonCMD cmd = new CommonCMD();
        cmd.cmd = 2;

        Net2.sendMSG(eCommand.reqQDBaoXiang, cmd);
        baoXiangBtns[1].setLingquAnim();
        DataManager.baoXiangLingquState[1] = true;

        qiandaoConfig con = qiandaoConfigLoader.GetConfig( 33 , true );
        MyPackData mpd = Main.self.pack.addCommodity( con.commodity , con.number );

        Main.self.popui.huoqutishi.show( new MyPackData[] { mpd } );
        Music.PlayAudioOnce("ms/lingqu" , 0.1f);
    }
    /// <summary>
    /// Third chest (27 days): cmd 3, state index 2, config key 34.
    /// </summary>
    public void onGetJiangLi25()
    {
        CommonCMD cmd = new CommonCMD();
        cmd.cmd = 3;

        Net2.sendMSG(eCommand.reqQDBaoXiang, cmd);
        baoXiangBtns[2].setLingquAnim();
        DataManager.baoXiangLingquState[2] = true;

        qiandaoConfig con = qiandaoConfigLoader.GetConfig( 34 , true );
        MyPackData mpd = Main.self.pack.addCommodity( con.commodity , con.number );

        Main.self.popui.huoqutishi.show( new MyPackData[] { mpd } );
        Music.PlayAudioOnce("ms/lingqu" , 0.1f);
    }
    
}
