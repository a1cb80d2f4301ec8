/*
 * Shows one colour variant of an effect. init stores the variant index and hides every colour and
 * projectile object. open, close, openQiu and closeQiu then toggle only the entry at that index,
 * so init must run first with an index valid for both arrays.
 */
using UnityEngine;

public class FightEffColor : MonoBehaviour
{
    public GameObject[] ColorObj;
    public GameObject[] shootQiu;
    public RectTransform rect;
    public int colorindex;

    public void init(int index)
    {
        colorindex = index;

        foreach (GameObject g in ColorObj)
        {
            g.SetActive(false);
        }
        foreach (GameObject g in shootQiu)
        {
            g.SetActive(false);
        }
    }

    public void open()
    {
        gameObject.SetActive(true);
        ColorObj[colorindex].SetActive(true);
    }

    public void close()
    {
        gameObject.SetActive(false);
        ColorObj[colorindex].SetActive(false);
    }

    public void openQiu()
    {
        shootQiu[colorindex].SetActive(true);
    }

    public void closeQiu()
    {
        shootQiu[colorindex].SetActive(false);
    }
}
