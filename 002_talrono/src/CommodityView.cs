/*
 * Displays one commodity in the UI from a commodityConfig, or from a pack entry that wraps one
 * with a count. It fills the name text, picks a name color and a type badge from the config's type
 * code, and loads the icon image. The icon and the count stay hidden until the icon image is set,
 * and then both are shown together. Helper methods move the name's parent container, switch to an
 * alternate name layout, recolor the count and hide the object. The isScore flag freezes the
 * name's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodityView : MonoBehaviour {

    public Sprite[] typesps;
    public Image typeimg;
    public Text number;
    public Text name;
    public Image nameBG;
    public Image icon;
    public commodityConfig config;
    public bool isScore = false;

    /// <summary>
    /// Fills the view from the wrapped config first, because init(commodityConfig) blanks the count
    /// text. The count is written afterwards with an "x" prefix, so a commodityNumber of 5 shows as
    /// "x5".
    /// </summary>
    public void init(MyPackData d) {        
        init(d.config);
        number.text = "x" + d.commodityNumber.ToString();
    }
    /// <summary>
    /// Shortens names longer than four characters to their first three plus "...": "ABCDE" becomes
    /// "ABC...", while a four-character name is returned unchanged.
    /// </summary>
    public static string formatCommodityName(string str) {
        if (str.Length > 4) {
            return str.Substring(0, 3) + "...";
        }
        return str;
    }
    public void init(commodityConfig c) {
        if (c == null) {
            Debug.LogError("commodityview init error!");
        }
        gameObject.SetActive(true);     
        config = c;
        // 设置名字
        number.text = string.Empty;
        if (name != null) {
			if (isScore == false)
				name.rectTransform.anchoredPosition = Vector2.zero;
            name.text = formatCommodityName(c.name);
            switch (c.type) {
                case "L0":
                    name.color = Color.white;
                    break;
                case "L40":
                    name.color = new Color(32 / 255f, 144 / 255f, 1);
                    break;
                case "L60":
                    name.color = new Color(209 / 255f, 103 / 255f, 1);
                    break;
                case "L80":
                    name.color = new Color(255 / 255f, 100 / 255f, 0);
                    break;
                // For type SP the color comes from charmtype instead, with N, R, SR and UR reusing
                // the colors of L0, L40, L60 and L80. An unlisted type or charmtype leaves the
                // current color.
                case "SP":
                    switch (c.charmtype) {
                        case "N":
                            name.color = Color.white;
                            break;
                        case "R":
                            name.color = new Color(32 / 255f, 144 / 255f, 1);
                            break;
                        case "SR":
                            name.color = new Color(209 / 255f, 103 / 255f, 1);
                            break;
                        case "UR":
                            name.color = new Color(255 / 255f, 100 / 255f, 0);
                            break;
                    }
                    break;
            }
        }
        
        setNameUpOrdown(false);
        //设置类型
        typeimg.enabled = true;
        // Badges are picked by position in typesps, which must hold at least four sprites ordered
        // L0, L40, L60, L80; any other type hides the badge.
        switch (c.type) {
            case "L0":
                typeimg.sprite = typesps[0];
                break;
            case "L40":
                typeimg.sprite = typesps[1];
                break;
            case "L60":
                typeimg.sprite = typesps[2];
                break;
            case "L80":
                typeimg.sprite = typesps[3];
                break;
            default:
                typeimg.enabled = false;
                break;
        }
        // Icon and count are hidden here and shown only inside the callback passed to
        // ResExtern.setIMG, so both appear once the image is set. For type PF the icon path uses
        // the role config's ename instead of iconres.
        icon.gameObject.SetActive(false);
        number.gameObject.SetActive(false);
        string iconPath = "icon/" + config.iconres;
        if (config.type == "PF") {            
            string spRolename = roleConfigLoader.GetConfig(ConfigExtern.getPifuRoleKey(c)).ename;
            iconPath = "icon/"+ spRolename;
        }
        ResExtern.setIMG(icon, iconPath, () => {
            icon.preserveAspect = true;
            icon.rectTransform.anchoredPosition = Vector2.zero;
            icon.gameObject.SetActive(true);
            number.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Maps L0 to L80 onto entries 4 to 7 of the shared Main.self.commonIcon.sps, not this view's
    /// typesps; any other type returns null.
    /// </summary>
    public static Sprite getCommodityTypeSPS(string type) {
        switch (type) {
            case "L0":
                return Main.self.commonIcon.sps[4];
            case "L40":
                return Main.self.commonIcon.sps[5];
            case "L60":
                return Main.self.commonIcon.sps[6];
            case "L80":
                return Main.self.commonIcon.sps[7];
        }
        return null;
    }


    [ContextMenu("setNameUp")]
    void setNameUpMenu() {
        setNameUpOrdown(true);
    }
    [ContextMenu("setNameDown")]
    void setNameDownMenu() {
        setNameUpOrdown(false);
    }

    /// <summary>
    /// Alternate name layout: moves the name's parent to y 93.8 and hides the name background. It
    /// keeps names of up to seven characters, so an eight-character name shows its first six plus
    /// "...".
    /// </summary>
    public void setTaobaoName() {        
        name.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,93.8f);
        nameBG.enabled = false;
        if (config.name.Length > 7) {
            name.text = config.name.Substring(0, 6) + "...";
        } else {
            name.text = config.name;
        }
    }
    /// <summary>
    /// Puts the name's parent at y 70 or y -70, and does nothing for score views or when the name
    /// or its parent is missing.
    /// </summary>
    public void setNameUpOrdown(bool isUP) {
        if (isScore)
            return;
        if (isUP) {
            if (name == null || name.transform.parent == null)
                return;
            name.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 70);
        } else {
            if (name == null || name.transform.parent == null)
                return;        
            name.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -70);
        }
    }
    public void setNumberBright(bool isBrgiht) {
        if (isBrgiht) {
            number.color = new Color(1,1,1,1);
        } else {
            number.color = new Color(0, 0, 0,1);
        }
    }
    public void hide() {
        gameObject.SetActive(false);
    }
}
