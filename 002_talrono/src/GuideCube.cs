/*
 * Shows a step-by-step highlight overlay. Four dark panels (top, bottom, left, right) surround a
 * clear center rectangle, and a click finishes the step. show reads a stored layout string for a
 * key from DataManager.yindaodb and parses it with CubeData.deser. It then places the center from
 * a named scene RectTransform or from stored coordinates, fills in the text, the optional image
 * and the wbtxt panel, and calls reset to size the panels around the center. Update watches mouse
 * input and calls ClickAC, which runs the callback passed to show or closes the overlay. btnSave,
 * whose button appears only in the editor, writes the current layout back under the same key.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Globalization;

public class CubeTransparent : MonoBehaviour {
    public RectTransform top;
    public RectTransform bottom;
    public RectTransform left;
    public RectTransform right;
    public RectTransform center;
    public Image topimg;
    public Image bottomimg;
    public Image leftimg;
    public Image rightimg;
    public Image targetIMG;
    public Image ydIMG;
    public Text txt;
    public Text wbtxt;
    /// <summary>
    /// Set to 1 on a mouse press and checked on release. Only show resets it to 0.
    /// </summary>
    public int clickState = 0;
    public bool stopInput = false;
    public string key;
    public Action endac;

    public bool isDoubleBtn;
    public bool isDownBtn;
    public bool anyPointDown;
    public bool hasShow = false;
    public string lightRectPath;

    
	void Start () {
        // The center image is made fully transparent so the highlighted area shows through.
        center.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        if (Application.isEditor) {
            this.transform.parent.Find("save").gameObject.SetActive(true);
        } else {
            this.transform.parent.Find("save").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sizes the four panels so they frame the center, treating center's position as an offset from
    /// the middle of an area of yd's size. Example: yd 800x600, center at (100,50), size 200x100.
    /// topEnd = -50+300-50 = 200 and bottomEnd = 50+300-50 = 300. The left width is 100+400-100 =
    /// 400 and the right width is -100+400-100 = 200. The side panels are 600-200-300 = 100 high.
    /// </summary>
    [ContextMenu("reset")]
    public void reset() {

        Vector2 tmpSize = Main.self.yd.transform.GetComponent<RectTransform>().sizeDelta;
        float sizeLeft =tmpSize.x/2;
        float sizeTop = tmpSize.y / 2;

        float topEnd = -center.anchoredPosition.y + sizeTop - center.sizeDelta.y / 2;
        float bottomEnd = center.anchoredPosition.y + sizeTop - center.sizeDelta.y / 2;

        top.sizeDelta = new Vector2(top.sizeDelta.x, topEnd);
        // The bottom panel keeps the top panel's width.
        bottom.sizeDelta = new Vector2(top.sizeDelta.x, bottomEnd);

        left.sizeDelta = new Vector2(center.anchoredPosition.x + sizeLeft - center.sizeDelta.x / 2, tmpSize.y - topEnd - bottomEnd);
        left.anchoredPosition = new Vector2(0, bottomEnd);

        right.sizeDelta = new Vector2(-center.anchoredPosition.x + sizeLeft - center.sizeDelta.x / 2, tmpSize.y - topEnd - bottomEnd);
        right.anchoredPosition = new Vector2(0, bottomEnd);
    }

    public void show(string key,Action ac = null) {
        UnityEngine.Debug.Log("showYD:" + key);
        this.key = key;
        endac = ac;
        // Every mode flag is cleared so that settings from the previous step do not carry over.
        // Callers change them after show returns.
        isDoubleBtn = false;
        isDownBtn = false;
        stopInput = false;
        clickState = 0;

        targetIMG.raycastTarget = false;
        // Reactivates the panels that setFree hides.
        if (!left.gameObject.activeSelf) {
            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);
            top.gameObject.SetActive(true);
            bottom.gameObject.SetActive(true);
        }
        topimg.raycastTarget = true;
        leftimg.raycastTarget = true;
        rightimg.raycastTarget = true;
        bottomimg.raycastTarget = true;
        // The image stays hidden until its sprite has loaded in the callback below.
        ydIMG.enabled = false;
        txt.text = string.Empty;
        anyPointDown = false;
        hasShow = true;

        // A null value means no layout is stored for this key; the panels and center then keep
        // their previous settings.
        string value = DataManager.yindaodb.get(key);
        this.transform.parent.gameObject.SetActive(true);
        if (value != null) {
            CubeData obj = CubeData.deser(value);
            topimg.color = new Color(0, 0, 0, obj.backAlpha);
            leftimg.color = new Color(0, 0, 0, obj.backAlpha);
            rightimg.color = new Color(0, 0, 0, obj.backAlpha);
            bottomimg.color = new Color(0, 0, 0, obj.backAlpha);
            
            // When a lightbg path is stored, the center copies that scene object's width and
            // height. Its position is the target rect's center, shifted down by half of yd's
            // height, then converted through RectCast into this object's space.
            if(obj.lightbg != null && obj.lightbg != string.Empty) {
                Debug.Log(obj.lightbg);
                RectTransform rect = (RectTransform)GameObject.Find(obj.lightbg).transform;

                Vector2 tmpSize = Main.self.yd.transform.GetComponent<RectTransform>().sizeDelta;

                Rect rt = rect.rect;
                Vector2 tmpPos = new Vector2(rt.x+rt.width/2,-tmpSize.y/2 + rt.y + rt.height/2);
                Vector2 tmpSize1 = new Vector2(rt.width,rt.height);

                Vector2 tmpPos1;
                RectCast.rectAnchorPosToAnother(rect, tmpPos, (RectTransform)transform, Main.self.cam, out tmpPos1);
                center.anchoredPosition = tmpPos1;
                center.sizeDelta = tmpSize1;
            } else {
                center.sizeDelta = obj.centerSize;
                this.center.anchoredPosition = obj.centerPos;
            }
                     

            if (obj.txt != null && obj.txt != string.Empty) {
                txt.text = obj.txt;
                this.txt.rectTransform.anchoredPosition = obj.txtPos;
                this.txt.rectTransform.sizeDelta = obj.txtSize;
            }
            if (obj.hasIMG) {
                this.ydIMG.rectTransform.anchoredPosition = obj.imgpos;
                // btnSave records the image only while ydIMG.enabled is true, so an image whose
                // load has not finished is not saved.
                ResExtern.setIMG(ydIMG, "yd/" + obj.imgres, () => {
                    ydIMG.enabled = true;
                    ydIMG.SetNativeSize();
                });
            }
            if(obj.wbtxt != null && obj.wbtxt!=string.Empty) {
                wbtxt.transform.parent.gameObject.SetActive(true);
                wbtxt.text = obj.wbtxt;
            } else {
                wbtxt.transform.parent.gameObject.SetActive(false);
            }
            // Runs last because the panel sizes depend on the center that was just set.
            this.reset();
        } else {
            CubeData obj = new CubeData();
            obj.centerPos = new Vector2(100, 100);
            obj.centerSize = new Vector2(50, 20);
            obj.txt = null;
        }
    }

    /// <summary>
    /// Coroutine form of show. It yields a WaitSingal that the end callback signals. showset runs
    /// after show has reset the flags, so it can apply modes such as setFree or setBtnModelDown.
    /// Because an end callback is always passed, ClickAC never closes the overlay itself here.
    /// </summary>
    public IEnumerator show2(string key,Action showset=null) {
        WaitSingal ws = new WaitSingal();
        show(key, () => {
            ws.stopWait();
        });
        if (showset != null) {
            showset.Invoke();
        }
        yield return ws;
    }

    public void setBtnModelDoubleClick() {
        isDoubleBtn = true;
    }

    public void setBtnModelDown() {
        isDownBtn = true;
    }

    public void setBackRayFalse() {
        this.topimg.raycastTarget=false;
        this.leftimg.raycastTarget = false;
        this.rightimg.raycastTarget = false;
        this.bottomimg.raycastTarget = false;
    }

    public void setBackWhite() {
        this.leftimg.color = new Color(0, 0, 0, 0);
        this.rightimg.color = new Color(0, 0, 0, 0);
        this.topimg.color = new Color(0, 0, 0, 0);
        this.bottomimg.color = new Color(0, 0, 0, 0);
    }

    public void setAnyPointDown() {
        anyPointDown = true;
    }

    public void setTxt(string txt) {
        this.txt.text = txt;
    }

    /// <summary>
    /// Lets the center image catch raycasts, blocking clicks to whatever sits under the highlight.
    /// </summary>
    public void setCenterStopRay() {
        this.targetIMG.raycastTarget = true;
    }

    public void setCenterCrossRay() {       
        this.targetIMG.raycastTarget = false;
    }

    /// <summary>
    /// Moves this object, which is the rectangle Update tests clicks against, to the target's
    /// screen position converted into the parent's local space.
    /// </summary>
    public void setCenterPos(RectTransform rect) {
        Vector2 globalPos = RectTransformUtility.WorldToScreenPoint(Main.self.cam, rect.position);
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform.parent, globalPos, Main.self.cam, out localPos);
        ((RectTransform)this.transform).anchoredPosition = localPos;
        this.reset();
    }

    public void setStopInput() {
        stopInput = true;
    }

    public void cancelStopInput() {
        stopInput = false;
    }

    /// <summary>
    /// Hides the four panels and switches to any-click mode, so a click anywhere ends the step.
    /// </summary>
    public void setFree() {
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        top.gameObject.SetActive(false);
        bottom.gameObject.SetActive(false);
        setAnyPointDown();
    }

    public void setWaitAC() {
        stopInput = true;
    }

    
    /// <summary>
    /// Builds a CubeData from the current on-screen layout and saves it under key.
    /// </summary>
    public void btnSave() {
        CubeData obj = new CubeData();
        obj.centerPos = center.anchoredPosition;
        obj.centerSize = center.sizeDelta;
        obj.txtPos = this.txt.rectTransform.anchoredPosition;
        obj.txtSize = this.txt.rectTransform.sizeDelta;
        obj.txt = txt.text;
        if (ydIMG.enabled) {
            obj.hasIMG = true;
            obj.imgres = ydIMG.sprite.name;
            obj.imgpos = this.ydIMG.rectTransform.anchoredPosition;
        } else {
            obj.hasIMG = false;
        }
        // wbtxt is stored only when it has text and its panel is shown; otherwise it stays null
        // and ser leaves it out.
        if(wbtxt.text!=string.Empty && wbtxt.transform.parent.gameObject.activeSelf) {
            obj.wbtxt = wbtxt.text;
        }
        // show gives all four panels the same alpha, so the left panel's alpha stands for all of
        // them.
        obj.backAlpha = leftimg.color.a;
        obj.lightbg = lightRectPath;
        this.reset();
        DataManager.yindaodb.set(key, obj.ser());
        DataManager.yindaodb.save();
    }

    /// <summary>
    /// When a callback was given, the overlay stays open and the callback runs through
    /// FuncTask.doOnceAfter. Without a callback the overlay closes.
    /// </summary>
    public void ClickAC() {
        if (endac != null) {
            FuncTask.doOnceAfter(0, () => {
                endac();
            });
            return;
        } else {
            this.close();
        }
    }

    public void close() {
        hasShow = false;
        this.transform.parent.gameObject.SetActive(false);
    }

	void Update () {
        // While stopInput is set, no click can finish the step.
        if (stopInput) {
            return;
        }
        // In any-click mode, a press anywhere followed by a release on a later frame fires
        // ClickAC. The return stops the rectangle test below from firing a second time in the same
        // frame.
        if (anyPointDown) {
            if (Input.GetMouseButtonDown(0)) {
                clickState = 1;
            }
            if (clickState == 1&&Input.GetMouseButtonUp(0)) {
                ClickAC();
                return;
            }
        }
        RectTransform tmpRect = (RectTransform)this.transform;
        // In the other modes the pointer must be inside this object's rectangle. isDownBtn fires
        // on the press. The default mode needs a press inside and then a release inside.
        if (RectTransformUtility.RectangleContainsScreenPoint(tmpRect, Input.mousePosition, Main.self.cam)) {
            if (isDownBtn) {
                if (Input.GetMouseButtonDown(0)) {
                    ClickAC();
                }
            }
            else if (isDoubleBtn) {
                UnityEngine.Debug.LogError("isDoubleBtn");
            } else {
                if (Input.GetMouseButtonDown(0)) {
                    clickState = 1;
                }
                if (clickState == 1 && Input.GetMouseButtonUp(0)) {
                    ClickAC();
                }
            }
               
        }
    }
}

/// <summary>
/// Stored layout for one overlay step. ser turns it into named entries and deser reads them back.
/// </summary>
public class CubeData : ISerObj{
    public Vector2 centerSize;
    public Vector2 centerPos;
    public Vector2 txtPos;
    public Vector2 txtSize;
    public string txt;
    public bool hasIMG;
    public Vector2 imgpos;
    public string imgres;
    public string wbtxt;
    public float backAlpha;
    public string lightbg;

    /// <summary>
    /// Numbers use the invariant culture with three decimals, so the decimal point is always '.'
    /// and cannot clash with the comma separator. Example: size (200,100) and position (10.5,-20)
    /// give "200.000,100.000,10.500,-20.000".
    /// </summary>
    public string ser() {
        string result = string.Empty;
        string centerStr = centerSize.x.ToString("f3", CultureInfo.InvariantCulture)+",";
        centerStr += centerSize.y.ToString("f3", CultureInfo.InvariantCulture)+",";
        centerStr += centerPos.x.ToString("f3", CultureInfo.InvariantCulture)+",";
        centerStr += centerPos.y.ToString("f3", CultureInfo.InvariantCulture);
        result = strEX.addNameValue(result, "center",centerStr);
        if(txt!=null && txt != string.Empty) {
            centerStr = txtPos.x.ToString("f3", CultureInfo.InvariantCulture) + ",";
            centerStr += txtPos.y.ToString("f3", CultureInfo.InvariantCulture) + ",";
            centerStr += txtSize.x.ToString("f3", CultureInfo.InvariantCulture) + ",";
            centerStr += txtSize.y.ToString("f3", CultureInfo.InvariantCulture) + ",";
            // txt is written last in the comma list, so deser's Split keeps all of its text
            // after the fourth comma.
            centerStr += txt;
            result = strEX.addNameValue(result, "txt", centerStr);
        }
        // The img entry holds position x, position y and then imgres.
        if (hasIMG) {
            centerStr = imgpos.x.ToString("f3", CultureInfo.InvariantCulture) + ",";
            centerStr += imgpos.y.ToString("f3", CultureInfo.InvariantCulture) + ",";
            centerStr += imgres;
            result = strEX.addNameValue(result, "img", centerStr);
        }
        if (wbtxt != null && wbtxt != string.Empty) {
            centerStr = wbtxt;
            result = strEX.addNameValue(result, "wb", centerStr);
        }
        result = strEX.addNameValue(result, "backAlpha", backAlpha.ToString(CultureInfo.InvariantCulture));
        // lightbg is always written, even when it is null.
        result = strEX.addNameValue(result, "lightbg", lightbg);
        return result;
    }

    public static CubeData deser(string str) {
        CubeData obj = new CubeData();
        string[] valueSplit = null;
        string tmpStr = strEX.getNameValue(str, "center:");
        if (tmpStr!=null) {
            // The center entry is read back in the order ser writes it: size x, size y, position
            // x, position y.
            valueSplit = tmpStr.Split(',');
            obj.centerSize.x = Convert.ToSingle(valueSplit[0], CultureInfo.InvariantCulture);
            obj.centerSize.y = Convert.ToSingle(valueSplit[1], CultureInfo.InvariantCulture);
            obj.centerPos.x = Convert.ToSingle(valueSplit[2], CultureInfo.InvariantCulture);
            obj.centerPos.y = Convert.ToSingle(valueSplit[3], CultureInfo.InvariantCulture);
        }
        else {
            // A missing center entry leaves a zero-sized center at the origin.
            obj.centerPos = Vector2.zero;
            obj.centerSize = Vector2.zero;
        }
        tmpStr = strEX.getNameValue(str, "txt:");
        if (tmpStr != null) {
            // A limit of 5 keeps any commas inside the text itself in the last element.
            valueSplit = tmpStr.Split(new char[] { ',' }, 5);
            obj.txtPos.x = Convert.ToSingle(valueSplit[0], CultureInfo.InvariantCulture);
            obj.txtPos.y = Convert.ToSingle(valueSplit[1], CultureInfo.InvariantCulture);
            obj.txtSize.x = Convert.ToSingle(valueSplit[2], CultureInfo.InvariantCulture);
            obj.txtSize.y = Convert.ToSingle(valueSplit[3], CultureInfo.InvariantCulture);
            obj.txt = valueSplit[4];
        }
        tmpStr = strEX.getNameValue(str, "img:");
        if (tmpStr!=null) {
            // hasIMG is true only when an img entry exists.
            obj.hasIMG = true;
            valueSplit = tmpStr.Split(',');
            obj.imgpos.x = Convert.ToSingle(valueSplit[0], CultureInfo.InvariantCulture);
            obj.imgpos.y = Convert.ToSingle(valueSplit[1], CultureInfo.InvariantCulture);
            obj.imgres = valueSplit[2];
        }
        tmpStr = strEX.getNameValue(str, "wb:");
        if (tmpStr!=null) {
            UnityEngine.Debug.Log(tmpStr);
            obj.wbtxt = tmpStr;
        }
        tmpStr = strEX.getNameValue(str, "backAlpha:");
        if (tmpStr!=null) {
            obj.backAlpha = Convert.ToSingle(tmpStr, CultureInfo.InvariantCulture);
        } else {
            // Used as the panel alpha when no backAlpha entry was stored.
            obj.backAlpha = 179f / 255f;
        }
        tmpStr = strEX.getNameValue(str, "lightbg:");
        // Null when the entry is absent; show then falls back to the stored centerPos and
        // centerSize.
        obj.lightbg = tmpStr;

        return obj;
    }
}
