/*
 * Toggles a child panel open and closed from a button, starting hidden. Closing passes Hide a
 * callback that deactivates the panel once hiding finishes, and opening activates the panel before
 * calling Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class RcTypeBtn : MonoBehaviour {
    public HideAllChildSlowly childhide;
    bool isShow;
    public Image img;
    void Start() {
        closeChild(-1);
    }
    public void onBtn() {
        if (isShow) {
            closeChild(-1);
        } else {
            OpneChild();
        }
    }
    public void OpneChild() {
        childhide.gameObject.SetActive(true);
        isShow = true;
        childhide.Show();
    }
    public void closeChild(int id) {
        isShow = false;
        childhide.Hide(() => {
            childhide.gameObject.SetActive(false);
        });
        // An id of -1 closes without touching the icon; any other id copies the sprite of
        // child/Button<id>, e.g. id 2 reads child/Button2, which must exist and carry an Image.
        if (id != -1) {
            img.sprite = transform.Find("child/Button" + id).GetComponent<Image>().sprite;
        }

    }
}
