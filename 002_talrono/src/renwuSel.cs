/*
 * Caches the Image on Start and resizes it to its sprite's native size when onRenWuSel is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class renwuSel : MonoBehaviour {
    Image img;


    void Start() {
        img = GetComponent<Image>();

    }

    public void onRenWuSel() {
        img.SetNativeSize();
    }
}
