/*
 * Keeps a three-slot team: ris holds each slot's RoleInfo, and rect1 to rect3 hold the card object
 * parented under each slot. trySetTo places a PackElement card into a slot chosen by pos or by
 * mouse position, after rejecting roles with isYueHui or roles already present. setAll copies
 * matching cards out of a Pack into slots by key, and checkYuehui removes slotted roles that have
 * since gone isYueHui.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

[System.Serializable]
public class fightSite
{
    public RectTransform rect1;
    public RectTransform rect2;
    public RectTransform rect3;

    /// <summary>
    /// Index 0, 1 and 2 correspond to rect1, rect2 and rect3; a null entry means the slot is empty.
    /// </summary>
    public RoleInfo[] ris = new RoleInfo[3];

    /// <summary>
    /// Compares by reference, not by role key.
    /// </summary>
    bool checkContain(RoleInfo ri)
    {
        for (int i = 0; i < ris.Length; i++)
        {
            if (ris[i] == ri)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Destroys the slot's first child only when ris records a role there. DestroyImmediate removes
    /// it at once, before the new card is parented in.
    /// </summary>
    private void clearSlot(int index, RectTransform rect)
    {
        if (ris[index] != null && rect.childCount > 0)
        {
            GameObject.DestroyImmediate(rect.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Scans every pack cell and, for each of rolekeys[0] to rolekeys[2] that matches the cell's
    /// role, clones the card, copies its data, centres its anchors and pivot, and places it in that
    /// slot by explicit index. Cloning leaves the pack's own card in place. rolekeys needs at least
    /// three elements.
    /// </summary>
    public void setAll(Pack p, int[] rolekeys)
    {
        PackElement[,] ps = p.elements;
        int rowLen = ps.GetLength(0);
        int colLen = ps.GetLength(1);

        for (int row = 0; row < rowLen; row++)
        {
            for (int col = 0; col < colLen; col++)
            {
                PackElement pe = ps[row, col];

                RoleInfo ri = (pe as PackElement_Card).getRoleInfo();
                if (ri != null)
                {
                    if (ri.config.key == rolekeys[0])
                    {
                        GameObject go = GameObject.Instantiate(pe.gameObject);

                        go.GetComponent<PackElement>().data = pe.data;
                        RectTransform rec = go.GetComponent<RectTransform>();
                        rec.anchorMin = new Vector2(0.5f, 0.5f);
                        rec.anchorMax = new Vector2(0.5f, 0.5f);
                        rec.pivot = new Vector2(0.5f, 0.5f);

                        trySetTo(go.GetComponent<PackElement>(), 0);
                    }
                    if (ri.config.key == rolekeys[1])
                    {
                        GameObject go = GameObject.Instantiate(pe.gameObject);

                        go.GetComponent<PackElement>().data = pe.data;
                        RectTransform rec = go.GetComponent<RectTransform>();
                        rec.anchorMin = new Vector2(0.5f, 0.5f);
                        rec.anchorMax = new Vector2(0.5f, 0.5f);
                        rec.pivot = new Vector2(0.5f, 0.5f);

                        trySetTo(go.GetComponent<PackElement>(), 1);
                    }
                    if (ri.config.key == rolekeys[2])
                    {
                        GameObject go = GameObject.Instantiate(pe.gameObject);

                        go.GetComponent<PackElement>().data = pe.data;
                        RectTransform rec = go.GetComponent<RectTransform>();
                        rec.anchorMin = new Vector2(0.5f, 0.5f);
                        rec.anchorMax = new Vector2(0.5f, 0.5f);
                        rec.pivot = new Vector2(0.5f, 0.5f);

                        trySetTo(go.GetComponent<PackElement>(), 2);
                    }
                }
            }//for col
        }//for row
    }

    /// <summary>
    /// Any slotted role that is now isYueHui is cleared from ris, and its card under the matching
    /// rect is destroyed; Destroy takes effect later in the frame rather than immediately.
    /// </summary>
    public void checkYuehui()
    {
        for (int i = 0; i < ris.Length; i++)
        {
            if (ris[i] != null)
            {
                if (ris[i].isYueHui())
                {
                    onRemove(i);

                    switch (i)
                    {
                        case 0:
                            GameObject.Destroy(this.rect1.GetChild(0).gameObject);
                            break;
                        case 1:
                            GameObject.Destroy(this.rect2.GetChild(0).gameObject);
                            break;
                        case 2:
                            GameObject.Destroy(this.rect3.GetChild(0).gameObject);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A pos of -1 picks the slot whose rect contains Input.mousePosition, with rect1, rect2 and
    /// rect3 tested in that order; any other pos picks that slot directly. Returns true only when
    /// the card was placed.
    /// </summary>
    public bool trySetTo(PackElement pe, int pos = -1)
    {
        if ((pos == -1 && RectTransformUtility.RectangleContainsScreenPoint(rect1, Input.mousePosition)) || pos == 0)
        {
            RoleInfo selcri = (pe as PackElement_Card).getRoleInfo();

            //判断是否是约会中
            if (selcri.isYueHui())
            {
                PopWindow.showString("被约出去玩了人不在……", 1.2f);
                return false;
            }
            //判断卡牌是否已经存在，存在则直接返回
            if (checkContain(selcri))
            {
                PopWindow.showString("卡牌已存在", 1);
                return false;
            }

            // The old card is cleared before ris is overwritten, because clearSlot checks ris to
            // decide whether to destroy anything. The card is then parented, named by its role key
            // and centred.
            clearSlot(0, rect1);
            ris[0] = selcri;
            pe.transform.SetParent(rect1, false);
            pe.transform.name = selcri.config.key.ToString();
            RectTransform rec = pe.GetComponent<RectTransform>();
            rec.anchoredPosition3D = Vector3.zero;
            rec.anchorMin = new Vector2(0.5f, 0.5f);
            rec.anchorMax = new Vector2(0.5f, 0.5f);
            // The attached DragAndDestory gets onRemove with the slot index, so the card's handler
            // can clear this slot's ris entry.
            DragAndDestory dd = pe.gameObject.AddComponent<DragAndDestory>();
            dd.ondestory = onRemove;
            dd.destoryparam = 0;

            return true;
        }
        if ((pos == -1 && RectTransformUtility.RectangleContainsScreenPoint(rect2, Input.mousePosition)) || pos == 1)
        {
            RoleInfo selcri = (pe as PackElement_Card).getRoleInfo();

            //判断是否是约会中
            if (selcri.isYueHui())
            {
                PopWindow.showString("被约出去玩了人不在……", 1.2f);
                return false;
            }
            //判断卡牌是否已经存在，存在则直接返回
            if (checkContain(selcri))
            {
                PopWindow.showString("卡牌已存在", 1);
                return false;
            }

            // Same placement steps as slot 0, for rect2 and index 1.
            clearSlot(1, rect2);
            ris[1] = selcri;
            RectTransform rec = pe.GetComponent<RectTransform>();
            pe.transform.SetParent(rect2, false);
            pe.transform.name = selcri.config.key.ToString();
            rec.anchoredPosition3D = Vector3.zero;
            rec.anchorMin = new Vector2(0.5f, 0.5f);
            rec.anchorMax = new Vector2(0.5f, 0.5f);
            DragAndDestory dd = pe.gameObject.AddComponent<DragAndDestory>();
            dd.ondestory = onRemove;
            dd.destoryparam = 1;

            return true;
        }
        if (RectTransformUtility.RectangleContainsScreenPoint(rect3, Input.mousePosition) || pos == 2)
        {
            RoleInfo selcri = (pe as PackElement_Card).getRoleInfo();

            //判断是否是约会中
            if (selcri.isYueHui())
            {
                PopWindow.showString("被约出去玩了人不在……", 1.2f);
                return false;
            }
            //判断卡牌是否已经存在，存在则直接返回
            if (checkContain(selcri))
            {
                PopWindow.showString("卡牌已存在", 1);
                return false;
            }

            // Same placement steps as slot 0, for rect3 and index 2.
            clearSlot(2, rect3);
            ris[2] = selcri;
            pe.transform.SetParent(rect3, false);
            pe.transform.name = selcri.config.key.ToString();
            RectTransform rec = pe.GetComponent<RectTransform>();
            rec.anchoredPosition3D = Vector3.zero;
            rec.anchorMin = new Vector2(0.5f, 0.5f);
            rec.anchorMax = new Vector2(0.5f, 0.5f);
            DragAndDestory dd = pe.gameObject.AddComponent<DragAndDestory>();
            dd.ondestory = onRemove;
            dd.destoryparam = 2;

            return true;
        }

        return false;
    }

    /// <summary>
    /// obj is the boxed slot index stored in destoryparam; unboxing it with a cast to int requires
    /// that it was stored as an int.
    /// </summary>
    void onRemove(object obj)
    {
        int index = (int)obj;
        ris[index] = null;
    }
}
