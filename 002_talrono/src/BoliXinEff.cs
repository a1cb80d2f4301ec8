/*
 * Animates a fill gauge toward a target fraction. setNewPersentView sets the target, and each
 * Update eases the shown value toward it, moving the fill image and a marker with it; init hides
 * the flash effect and resets both values to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoliXinEff : MonoBehaviour
{
    public Image img;
    public RectTransform rect;

    public float curp;
    public float desp;
    public bool isAniming;
    public GameObject shanEff;
    public GameObject shuiEff1;
    public GameObject shuiEff2;

    public void init(float p)
    {
        shanEff.SetActive(false);

        desp = curp = 0;
        setPersent(p);
    }

    public void setNewPersentView(float p)
    {
        desp = p;

        if (p >= 0.7)
        {
            shanEff.SetActive(true);
        }
    }

    public void setPersent(float p)
    {
        // The marker height follows the fraction: p = 0 puts it at y = -65 and p = 1 at y = 60.
        rect.anchoredPosition = new Vector2(0, -65f + 125f * p);
        img.fillAmount = p;
    }

    void Update()
    {
        if (Mathf.Abs(desp - curp) > 0.01f)
        {
            // Covers a tenth of the remaining gap per frame: going from 0 to 1 gives 0.1, then
            // 0.19. Once within 0.01 of the target, the else branch snaps to the target.
            curp = Mathf.Lerp(curp, desp, 0.1f);
            setPersent(curp);
            isAniming = true;
        }
        else
        {
            if (desp != curp)
            {
                curp = desp;
                setPersent(curp);
                isAniming = true;
            }
            isAniming = false;
        }

        if (curp > 0 && !shuiEff1.activeSelf)
        {
            shuiEff1.SetActive(true);
            shuiEff2.SetActive(true);
        }
    }
}
