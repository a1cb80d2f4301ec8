/*
 * Plain data holders: a page config with a played flag, a score and a float per tollgate type, and
 * an image path with a position and a shown flag.
 */
using UnityEngine;

public class pagetInfo
{

    public bool hasDogame;
    public tollgatePageConfig config;

    public pagetInfo(tollgatePageConfig c)
    {
        config = c;
    }
    

}

public class TollgateTypeScore
{
    public TollgateType tt;
    public float p =0;
    public int score;
    /// <summary>
    /// Being private, this constructor makes callers pass a TollgateType.
    /// </summary>
    private TollgateTypeScore()
    {
    }
    
    public TollgateTypeScore(TollgateType t)
    {

        tt = t;

    }


}
public class ShowIMGInfo
{

    public string resPath;

    public bool hasShow;

    public tollgateIMGpos p;

    public ShowIMGInfo(string resPath,tollgateIMGpos p)
    {

        this.resPath = resPath;

        this.hasShow = false;
        this.p = p;
    }

}
