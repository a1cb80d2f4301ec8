using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a notice whose body is a picture (GongGaoItem.popres) instead of text.
/// </summary>
public class IMGWindow : MonoBehaviour
{
    public Image img;

    /// <summary>
    /// The picture stays hidden until it has loaded, so the previous notice's picture is not shown.
    /// </summary>
    public void show(string res)
    {
        gameObject.SetActive(true);
        img.enabled = false;
        ResExtern.setIMG(img, res, () =>
        {
            img.enabled = true;
        });
    }
}
