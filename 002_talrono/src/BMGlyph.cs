using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Structure used by Glyph.
/// </summary>

[System.Serializable]
public class BMGlyph
{
    public int index;
    public int x;
    public int y;
    public int width;
    public int height;
    public int offsetX;
    public int offsetY;
    public int advance;
    public int channel;

    /// <summary>
    /// Kerning entries are in sets of 2: character first, kerning second.
    /// </summary>

    public List<int> kerning;

    /// <summary>
    /// Retrieves the amount of kerning for the specified character.
    /// </summary>

    public int GetKerning(int previousChar)
    {
        // A previousChar of 0 means there is no preceding character, so there is no kerning.
        if (kerning != null && previousChar != 0)
        {
            // Even indices hold character codes and odd indices hold amounts. The first matching
            // pair wins.
            for (int i = 0, imax = kerning.Count; i < imax; i += 2)
                if (kerning[i] == previousChar)
                    return kerning[i + 1];
        }
        return 0;
    }

    /// <summary>
    /// Set the kerning value for the specified character.
    /// </summary>

    public void SetKerning(int previousChar, int amount)
    {
        // The list is created only when needed, so glyphs without kerning keep null.
        if (kerning == null) kerning = new List<int>();

        for (int i = 0; i < kerning.Count; i += 2)
        {
            // Overwrites an existing entry, so each character stays in the list at most once.
            if (kerning[i] == previousChar)
            {
                kerning[i + 1] = amount;
                return;
            }
        }

        kerning.Add(previousChar);
        kerning.Add(amount);
    }

    /// <summary>
    /// Trim the glyph by the specified margins.
    /// </summary>

    public void Trim(int xMin, int yMin, int xMax, int yMax)
    {
        // The far edges are taken before the near edges move, so the right and bottom clips use
        // the original extent.
        int x1 = x + width;
        int y1 = y + height;

        if (x < xMin)
        {
            int neg = xMin - x;
            x += neg;
            width -= neg;
            // The offset grows by the trimmed amount, so the remaining pixels keep their draw
            // position. For example, x 2 and xMin 5 give x 5, width −3 and offsetX +3.
            offsetX += neg;
        }

        if (y < yMin)
        {
            int neg = yMin - y;
            y += neg;
            height -= neg;
            offsetY += neg;
        }

        if (x1 > xMax) width -= x1 - xMax;
        if (y1 > yMax) height -= y1 - yMax;
    }
}
