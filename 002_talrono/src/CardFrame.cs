/*
 * Fills a role card from a RoleInfo: level, name with its pinjie suffix, a background chosen by
 * hasHecheng, an attribute icon, stars and the role image. init must run first, since
 * destoryRoleIcon and loadRoleIcon act on the stored ri, and hasInit turns true only once the
 * image callback fires.
 */
using UnityEngine;
using UnityEngine.UI;
public class CardFrame : MonoBehaviour
{

    public Text lvtxt;
    public Text nametxt;
    public IMGListShow typeimg;
    public Image bgimg;
    public Image roleimg;

    public Sprite[] typeSprite;
    public Sprite[] bgSprite;
    //添加星级显示
    public CardStarView star;
    public RoleInfo ri;
    public Material graymat;

    public bool hasInit=false;

    public void init(RoleInfo ri)
    {
        this.ri = ri;
        lvtxt.text = ri.lv.ToString();
        nametxt.text = ri.config.name.ToString();
        //设置背景
        if (!ri.hasHecheng())
        {
            bgimg.sprite = bgSprite[0];
        }
        else
        {

            // Subtracting 2 maps the charm type onto bgSprite; slot 0 is what roles failing
            // hasHecheng get.
            int i = (int)ri.getcharmtype-2;

            bgimg.sprite = bgSprite[i];
        }


        //暴击 0，攻击 1，速度 2，血量 3进行切换
        switch (ri.config.attrType)
        {
            case "暴":
                typeimg.setSPS(0);
                nametxt.text =ri.config.name+"+"+ ri.pinjie;
                break;
            case "攻":
                typeimg.setSPS(1);
                nametxt.text = ri.config.name + "+" + ri.pinjie;
                break;
            case "速":
                typeimg.setSPS(2);
                nametxt.text = ri.config.name + "+" + ri.pinjie;
                break;
            case "血":
                typeimg.setSPS(3);
                nametxt.text = ri.config.name + "+" + ri.pinjie;
                break;
            default:
                Debug.LogError("错误的属性类型：" + ri.config.name);
                break;
        }

        star.setStar(ri.roleStar, ConfigExtern.getMaxCharmT(ri.config));



        // Clears a gray material left by setGray before the image is set again.
        roleimg.material = null;

        ri.setSelCardFrameIMG
            (roleimg,()=> 
        {
            hasInit = true;
        }
        );
    }
    //销毁图片
    public void destoryRoleIcon()
    {

        if (ri !=null)
        {
            ri.destorySelCardFrame();
        }

    }
    //加载图片
    public void loadRoleIcon()
    {
        if (ri!=null)
        {
            ri.setSelCardFrameIMG(roleimg,null);
        }

    }
    public void setGray()
    {
        roleimg.material = graymat;


    }
}
