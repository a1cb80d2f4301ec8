/*
 * Builds and recycles two scrolling grids of obstacle blocks, five rows by three columns each,
 * under decorateParent0 and decorateParent1, plus one decoration layer per grid. create() must run
 * first: it rebuilds both grids from templateBlock and collects the decoration images, after which
 * updateCollider and disableAllCollider only switch existing blocks on or off. updateCollider
 * opens one gap column per row, and the gap moves at most one column from one row to the next. The
 * last gap column is kept in perrandom, so the next grid continues the path from where the
 * previous one ended. moveDepPos0 and moveDepPos1 randomly hide part of each grid's decoration
 * images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class BlockManager {
    public RectTransform decorateParent0;
    public RectTransform decorateParent1;
    /// <summary>
    /// Indexed [row, column], with row 0 to line-1 going up the grid and column 0 to 2 going left
    /// to right; entries are filled by create() and stay null before it runs.
    /// </summary>
    public RectTransform[,] blocks0 = new RectTransform[5,3];
    public RectTransform[,] blocks1 = new RectTransform[5, 3];
    public GameObject templateBlock;

    public RectTransform dep0;
    public RectTransform dep1;
    public Image[] decorate0;
    public Image[] decorate1;
    public const int line = 5;
    /// <summary>
    /// Vertical distance between rows, so a grid's rows sit at y = 0 up to 4 * 450 = 1800 inside
    /// its parent.
    /// </summary>
    public const int lineinterval = 450;

    /// <summary>
    /// Gap column (0, 1 or 2) of the last row laid out by updateCollider; both grids share it.
    /// </summary>
    private int perrandom;

    public void create()
    {
        // Random.Range with int bounds excludes the upper bound, so the first gap column is 0, 1
        // or 2.
        perrandom = UnityEngine.Random.Range(0,3);
        // Object.Destroy is deferred until the end of the frame, so childCount and the GetChild
        // indices stay stable while this loop runs; dep0 is skipped so the decoration layer
        // survives the rebuild.
        for (int a=0; a<decorateParent0.childCount;a++)
        {
            if (decorateParent0.GetChild(a) != dep0)
            {
                UnityEngine.Object.Destroy(decorateParent0.GetChild(a).gameObject);
            }
        }

        for (int a=0; a<line;a++)
        {
            for (int b=0;b<3;b++)
            {
                GameObject o = UnityEngine.Object.Instantiate(templateBlock);
                o.SetActive(true);
                RectTransform rect = o.GetComponent<RectTransform>();
                rect.SetParent(decorateParent0, false);
                // Columns sit at x = 66, 256 and 448, and row a sits at y = a * lineinterval, e.g.
                // row 3 at 1350.
                switch (b)
                {
                    case 0:
                        rect.anchoredPosition = new Vector2(66, a * lineinterval);
                        break;
                    case 1:
                        rect.anchoredPosition = new Vector2(256, a * lineinterval);
                        break;
                    case 2:
                        rect.anchoredPosition = new Vector2(448, a * lineinterval);
                        break;
                }
                
                blocks0[a,b] = rect;
            }
        }


        for (int a = 0; a < decorateParent1.childCount; a++)
        {
            if (decorateParent1.GetChild(a) != dep1)
            {
                UnityEngine.Object.Destroy(decorateParent1.GetChild(a).gameObject);
            }
        }

        for (int a = 0; a < line; a++)
        {
            for (int b = 0; b < 3; b++)
            {
                GameObject o = UnityEngine.Object.Instantiate(templateBlock);
                o.SetActive(true);
                RectTransform rect = o.GetComponent<RectTransform>();
                rect.SetParent(decorateParent1, false);
                switch (b)
                {
                    case 0:
                        rect.anchoredPosition = new Vector2(66, a * lineinterval);
                        break;
                    case 1:
                        rect.anchoredPosition = new Vector2(256, a * lineinterval);
                        break;
                    case 2:
                        rect.anchoredPosition = new Vector2(448, a * lineinterval);
                        break;
                }

                blocks1[a, b] = rect;
            }
        }

        // The decoration layer is attached to its grid and reset to the parent's origin, so it
        // scrolls together with the blocks.
        dep0.SetParent(decorateParent0);

        dep0.anchoredPosition = Vector2.zero;

        dep1.SetParent(decorateParent1);
        dep1.anchoredPosition = Vector2.zero;

        // GetComponentsInChildren also returns an Image on dep0 itself but skips inactive
        // children; moveDepPos0 and moveDepPos1 toggle exactly these arrays.
        decorate0 = dep0.GetComponentsInChildren<Image>();
        decorate1 = dep1.GetComponentsInChildren<Image>();
    }

    public void moveDepPos0()
    {
        // Does nothing until create() has filled the decoration arrays.
        if (decorate0==null)
        {
            return;
        }
        // This local shadows the field, so the stored gap column is left untouched. The threshold
        // is 0 to 49, each image draws 1 to 99 and is hidden when its draw is below the threshold:
        // with 30, draws 1 to 29 hide it, about 29 in 99 images, and thresholds 0 or 1 hide none.
        // Every image is set one way or the other, so earlier hiding never carries over.
        int perrandom = UnityEngine.Random.Range(0, 50);
        for (int a=0; a<decorate0.Length;a++)
        {
            if (UnityEngine.Random.Range(1, 100)<perrandom)
            {
                decorate0[a].enabled = false;
            }
            else
            {
                decorate0[a].enabled = true;
            }
        }
    }

    public void moveDepPos1()
    {
        if (decorate0 == null)
        {
            return;
        }
        // Same hiding rule as moveDepPos0, applied to the second grid's decoration images.
        int perrandom = UnityEngine.Random.Range(0, 50);
        for (int a = 0; a < decorate1.Length; a++)
        {
            if (UnityEngine.Random.Range(1, 100) < perrandom)
            {
                decorate1[a].enabled = false;
            }
            else
            {
                decorate1[a].enabled = true;
            }
        }
    }


	/// <summary>
	/// Hides every block of both grids; the null checks let it run before create() has built them.
	/// </summary>
	public void disableAllCollider()
    {
        for (int a = 0; a < line; a++)
        {
            for (int b = 0; b < 3; b++)
            {
                if (blocks0[a, b] != null)
                {
                    blocks0[a, b].gameObject.SetActive(false);
                }
            }
        }
        for (int a = 0; a < line; a++)
        {
            for (int b = 0; b < 3; b++)
            {
                if (blocks1[a, b] != null)
                {
                    blocks1[a, b].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that lays out one row per frame. rec selects the grid by reference:
    /// decorateParent0 picks blocks0 and anything else picks blocks1. lv 0 hides every block, lv 1
    /// hides the gap column and the same column in the row below, and lv 2 hides only the gap
    /// column; all other blocks are shown.
    /// </summary>
    public IEnumerator updateCollider(RectTransform rec,int lv)
    {
        // Nothing to update until create() has built the grids.
        if(blocks0[0,0]==null)
        {
            yield break;
        }

        RectTransform[,] blocks;
        if (rec == decorateParent0)
        {
            blocks = blocks0;
        }
        else
        {
            blocks = blocks1;
        }

        // Each row's gap is drawn from the previous row's: after 0 it is 0 or 1, after 1 it is 0,
        // 1 or 2, and after 2 it is 1 or 2, so neighbouring gaps are never two columns apart. For
        // example, perrandom 2 gives row 0 a gap of 1 or 2, and if it is 1, row 1 may use any
        // column.
        int prer = perrandom;
        for (int a = 0; a < line; a++)
        {

            int r;
            int r1;
            if (prer == 0)
            {
                r = UnityEngine.Random.Range(0, 2);
                prer = r;

                if (r==0)
                {
                    r1 = 1;
                }
                else
                {
                    r1 = r;
                }
            }
            else if (prer == 1)
            {
                r = UnityEngine.Random.Range(0, 3);
                prer = r;
                if (r == 1)
                {
                    if (UnityEngine.Random.Range(0, 1)==0)
                    {
                        r1 = 0;
                    }
                    else
                    {
                        r1 = 2;
                    }
                }
                else
                {
                    r1 = r;
                }
            }
            else
            {
                r = UnityEngine.Random.Range(1, 3);
                prer = r;
                if (r==1)
                {
                    r1 = 2;
                }
                else
                {
                    r1 = r;
                }
            }

            if (lv!=1)
            {
                r1 = r;
            }

            for (int b=0; b<3; b++)
            {
                if (r == b||lv==0)
                {
                    blocks[a, b].gameObject.SetActive(false);

                    // With lv 1, the row below loses the same column as well, making the gap two
                    // rows tall; below row 0 lies row 4 of the other grid, because the two grids
                    // follow one another.
                    if (lv==1)
                    {
                        if (a - 1 == -1)
                        {
                            if (rec == decorateParent0)
                            {
                                blocks1[4, b].gameObject.SetActive(false);
                            }
                            else
                            {
                                blocks0[4, b].gameObject.SetActive(false);
                            }
                        }
                        else
                        {

                            blocks[a - 1, b].gameObject.SetActive(false);
                        }
                    }

                    
                }
                else
                {
                    blocks[a, b].gameObject.SetActive(true);
                }
            }
            // Yielding once per row spreads the work over five frames.
            yield return null;
        }

        // Stores the final gap column so the next call, on either grid, starts from it.
        perrandom = prer;
    }
}
