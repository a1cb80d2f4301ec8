/*
 * Draws a row of star images: the first n are lit with typestar[0] and the rest hidden, while each
 * starBg slot gets a background sprite picked by the CharmType. typestar needs at least five
 * sprites, since UR reads index 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardStarView : MonoBehaviour {

    //起始星级有2星，那么光要赋值
    public Image[] starimgs;
    public Image[] starBg;
    public Sprite[] typestar;

    public void setStar(int n, CharmType t)
    {
        // i is 1-based so it compares directly with n: with three images and n = 2, images 0 and 1
        // light and image 2 hides.
        for (int i = 1; i < starimgs.Length+1; i++)
        {
            //如果i小于等于n点亮,显示起始星级
            if (i <= n)
            {
                starimgs[i - 1].sprite = typestar[0];
                starimgs[i - 1].enabled = true;
            }
            else
            {
                starimgs[i - 1].enabled = false;
            }

            // starBg may be empty; when it is not, it must be at least as long as starimgs.
            if (starBg.Length!=0)
            {
                setTypebg(starBg[i-1],t);
            }
        }

    }

    private void  setTypebg(Image img, CharmType t)
    {
        //设置角色类别可进化品质
        switch (t)
        {
            case CharmType.none:
                for (int i = 0; i < starimgs.Length; i++)
                {
                    img.sprite = typestar[1];
                }
                break;
            case CharmType.N:
                for (int i = 0; i < starimgs.Length; i++)
                {
                    img.sprite = typestar[1];
                }

                break;
            case CharmType.R:
                for (int i = 0; i < starimgs.Length; i++)
                {
                    img.sprite = typestar[2];
                }
                break;
            case CharmType.SR:
                for (int i = 0; i < starimgs.Length; i++)
                {
                    img.sprite = typestar[3];
                }
                break;
            case CharmType.UR:

                for (int i = 0; i < starimgs.Length; i++)
                {
                    img.sprite = typestar[4];
                }
                break;

        }
    }
}
