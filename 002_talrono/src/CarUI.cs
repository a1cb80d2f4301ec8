/*
 * Shows the race HUD: player name, icon and blood, a speed readout and bar, and the distance with
 * its rating from TollgateMGR.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarUI : MonoBehaviour {
    public CarEndWindow endwindow;
    public FightRoleInfo frinfo;
    public CarRun run;
    public Text speedtxt;
    public RectTransform speedrect;
    private int maxSpeedRect = 400;
    public Text walktxt;
    public ScoreTypeIMG scoretype;
    public void init(string name, int blood)
    {
        scoretype.set(UnLockType.locked);
        frinfo.init(name, DataManager.playerinfo.iconRes);
        frinfo.setBlood(blood, blood);
    }

    public void setSpeed(float speed)
    {
        // speed is a 0 to 1 fraction of CarRun.maxSpeed: 0.5 gives the text 150km/h and a bar 200
        // wide.
        speedtxt.text = ((int)(speed * CarRun.maxSpeed)).ToString() + "km/h";
        speedrect.sizeDelta = new Vector2(maxSpeedRect * speed, 302);
    }

    public void setWalkLen(int len)
    {
        walktxt.text = len.ToString() + "m";
        var s = TollgateMGR.saiCheScore(len, run.maxWalkLen);
        scoretype.set(TollgateMGR.calculateTollgateUnLockType(s));
    }
    
}
