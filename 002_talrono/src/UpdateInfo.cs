/*
 * Sorts resource entries into two lists: entries with order 255 go to updateList, and any other
 * order goes to delayUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpdateInfo
{
    public List<resfileInfo> updateList = new List<resfileInfo>();
    public List<resfileInfo> delayUpdate = new List<resfileInfo>();

    public void add(resfileInfo newfileinfo)
    {
        if (newfileinfo.order == 255)
        {
            this.updateList.Add(newfileinfo);
        }
        else
        {
            this.delayUpdate.Add(newfileinfo);
        }
    }
}
