/*
 * Wraps a mail item with a sort key and a test for reward-less messages.
 */
using UnityEngine;
using talrono.evderex;

public class XiaoXi
{
    public YouJianItem itemData;
    public XiaoXi(YouJianItem i)
    {
        itemData = i;
    }

    public int getOrder()
    {
        int r = 0;
        if (!itemData.hasLingqu)
        {
            r = 1000;
        }
        else
        {
            r = 0;
        }

        // Unclaimed mail gets 1000 added; e.g. unclaimed on month 3, day 5 gives 1000 + 95 = 1095,
        // the same mail claimed gives 95.
        r += itemData.date.month * 30 + itemData.date.day;
        return r;
    }

    public bool isFightMSG()
    {
        // No awards, or a first award with a count of zero or less, counts as a fight message.
        if (itemData.awards.Count == 0)
        {
            return true;
        }
        if (itemData.awards[0].number <= 0)
        {
            return true;
        }
        return false;
    }
}
