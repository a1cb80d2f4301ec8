using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a notice whose body is a picture (GongGaoItem.popres) instead of text.
/// </summary>
public class IMGWindow : MonoBehaviour
{
    public Image img;

    public void show(string res)
    {
        gameObject.SetActive(true);
        img.setIMG(res);
    }
}
